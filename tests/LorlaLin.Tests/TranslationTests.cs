/*
 * Checks that the translation service turns known message ids into English sentences with the
 * given values inserted, and returns unknown ids unchanged with each supplied value appended after
 * them.
 */
using LorlaLin;
using Xunit;

namespace LorlaLinTests
{
    public class TranslationTests
    {
        [Fact]
        public void KnownIdsAreTranslatedAndUnknownIdsKeptWithTheirValues()
        {
            var service = new MessageTranslationService();

            Assert.Equal("Meshing was stopped by user.", service.FormatString("Meshing_Stopped_By_User"));
            Assert.Equal("ID_NoSuchMessage", service.FormatString("ID_NoSuchMessage"));

            Assert.Equal("3 bodies deleted.", service.FormatStringInsert("BodiesDeleted", "3"));
            // With one value the fallback label is plain "Value", while the two- and three-value
            // forms number their labels.
            Assert.Equal("ID_NoSuchMessage - Value: 3", service.FormatStringInsert("ID_NoSuchMessage", "3"));

            Assert.Equal("Meshing completed on 2 bodies in 1.50 seconds.",
                service.FormatStringInsert2("MeshingCompletedOnBodies", "2", "1.50"));
            Assert.Equal("ID_NoSuchMessage - Value1: a - Value2: b", service.FormatStringInsert2("ID_NoSuchMessage", "a", "b"));

            // This template uses only two of the three values, so "unused" never appears in the
            // result.
            Assert.Equal("Mesh removed from 4 faces in 0.25 seconds.",
                service.FormatStringInsert3("RemovedFacesFromMesh", "4", "0.25", "unused"));
            Assert.Equal("ID_NoSuchMessage - Value1: a - Value2: b - Value3: c",
                service.FormatStringInsert3("ID_NoSuchMessage", "a", "b", "c"));
        }
    }
}
