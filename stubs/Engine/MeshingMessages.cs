// Stand-in for the Ansys meshing engine (COM interop): message infos and message translation. Not the real engine.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ansys.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// Severity of a message the meshing engine records. Two spellings exist for the same values.
    /// </summary>
    public enum MessageSeverity
    {
        Info = 0,
        Warning = 1,
        Error = 2,
        Debug = 3,
        Busy = 4,
        Information = Info,
        mSev_Inform = Info,
        mSev_Warning = Warning,
        mSev_Error = Error,
        mSev_Data = Debug
    }

    /// <summary>
    /// A message the meshing engine recorded: a message id (translated by the plug-in), a severity and the
    /// reference ids of the topologies it concerns, held in unmanaged memory as the COM struct does.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MeshingMessageInfo
    {
        public string _MessageId;
        public MessageSeverity _MessageSeverity;
        public uint _ObjRefId;
        public uint _NumRefIds;
        public IntPtr _RefIdList;

        /// <summary>
        /// Makes a message info whose reference id list is copied into freshly allocated unmanaged memory.
        /// Release it with FreeRefIds.
        /// </summary>
        public static MeshingMessageInfo Create(string messageId, MessageSeverity severity, uint objRefId, ICollection<uint> refIds)
        {
            MeshingMessageInfo info = new MeshingMessageInfo
            {
                _MessageId = messageId,
                _MessageSeverity = severity,
                _ObjRefId = objRefId,
                _NumRefIds = 0,
                _RefIdList = IntPtr.Zero
            };
            if (refIds != null && refIds.Count > 0)
            {
                int[] ids = new int[refIds.Count];
                int i = 0;
                foreach (uint id in refIds)
                {
                    ids[i++] = (int)id;
                }
                info._RefIdList = Marshal.AllocHGlobal(sizeof(int) * ids.Length);
                Marshal.Copy(ids, 0, info._RefIdList, ids.Length);
                info._NumRefIds = (uint)ids.Length;
            }
            return info;
        }

        /// <summary>
        /// The reference ids, read back from the unmanaged list.
        /// </summary>
        public uint[] GetRefIds()
        {
            if (_NumRefIds == 0 || _RefIdList == IntPtr.Zero)
            {
                return new uint[0];
            }
            int[] ids = new int[_NumRefIds];
            Marshal.Copy(_RefIdList, ids, 0, (int)_NumRefIds);
            uint[] result = new uint[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                result[i] = (uint)ids[i];
            }
            return result;
        }

        /// <summary>
        /// Releases the unmanaged reference id list.
        /// </summary>
        public void FreeRefIds()
        {
            if (_RefIdList != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_RefIdList);
                _RefIdList = IntPtr.Zero;
                _NumRefIds = 0;
            }
        }
    }

    /// <summary>
    /// Translates the message ids the engine writes (the plug-in implements it).
    /// </summary>
    public interface IMeshMessageTranslationService
    {
        string FormatString(string stringId);
        string FormatStringInsert(string stringId, string insertString);
    }
}
