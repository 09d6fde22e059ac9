/*
 * Turns message ids from the meshing libraries into display text from the assembly's resource
 * strings, filling in up to three insert values through string.Format.
 */
using Ansys.Common.Interop.AnsMeshingDriver;
using LorlaLin.Properties;

namespace LorlaLin
{
    public class MessageTranslationService : IMeshMessageTranslationService
    {
        // This method needs to be implmented in order to produce correctly translated strings for all messager that come from underlying Hydra libraries.
        public string FormatString(string stringId)
        {
            // When no resource text exists for the id, the id itself is returned so that something
            // readable still shows.
            string s = Resources.ResourceManager.GetString(stringId);
            return !string.IsNullOrEmpty(s) ? s : stringId;
        }

        public string FormatStringInsert(string stringId, string insertString)
        {
            string s = Resources.ResourceManager.GetString(stringId);
            // A missing resource falls back to the id followed by the labelled insert value; for
            // example, id X with insert 5 gives "X - Value: 5". A resource with more placeholders
            // than supplied inserts makes string.Format throw FormatException.
            return string.IsNullOrEmpty(s) ? stringId + " - Value: " + insertString : string.Format(s, insertString);
        }

        public string FormatStringInsert2(string stringId, string insertString1, string insertString2)
        {
            string s = Resources.ResourceManager.GetString(stringId);
            return string.IsNullOrEmpty(s) ? stringId + " - Value1: " + insertString1 + " - Value2: " + insertString2 : string.Format(s, insertString1, insertString2);
        }

        public string FormatStringInsert3(string stringId, string insertString1, string insertString2, string insertString3)
        {
            string s = Resources.ResourceManager.GetString(stringId);
            return string.IsNullOrEmpty(s) ? stringId + " - Value1: " + insertString1 + " - Value2: " + insertString2 + " - Value3: " + insertString3 : string.Format(s, insertString1, insertString2, insertString3);
        }
    }
}
