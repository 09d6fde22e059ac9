// Stand-in for the Ansys meshing engine (COM interop): meshing state engine and meshing state (per reference flags). Not the real engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ansys.Common.Interop.AnsCoreObjects;
using Ansys.Common.Interop.AnsysBRep;
using Ansys.Common.Interop.DSPartMgr;

namespace Ansys.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// Meshing process state of a reference or of the configuration.
    /// </summary>
    public enum _MeshingProcessState
    {
        eMeshingStateNone = 0,
        eMeshingStateNeedsMeshed = 1,
        eMeshingStateMeshed = 2,
        eMeshingStateFailed = 3,
        eMeshingStateDirty = 4,
        eMeshingStateSuppressed = 5,
        eMeshingStateDefeatured = 6,
        eMeshingStateInactive = 7,
        eActiveMeshingStateNeedsMeshed = 8,
        eActiveMeshingStateUpdated = 9
    }

    /// <summary>
    /// What a Refresh brings up to date.
    /// </summary>
    public enum UpdateStateType
    {
        UpdateState = 0,
        UpdateTopologyTree = 1
    }

    /// <summary>
    /// The identity of a meshing configuration.
    /// </summary>
    public struct _MeshingContext
    {
        public uint _ConfigId;
        public uint _MeshId;
    }

    public interface IMeshingState
    {
        bool isReferenceInitialized(uint refId);
        bool isMeshed(uint refId);
        bool isFailed(uint refId);
        bool isDirty(uint refId);
        bool isActive(uint refId);
        bool isSuppressed(uint refId);
        bool isDefeatured(uint refId);
        bool hasMeshData(uint refId);

        void InitializeReference(uint refId, uint partId);
        void DeleteReference(uint refId);
        void SetMeshed(uint refId);
        void SetDirty(uint refId, bool dirty);
        void SetNeedsMeshed(uint refId);
        void SetSuppressed(uint refId);
        void SetUnSuppressed(uint refId);
        void SetActive(uint refId, bool active);
        void SetNeedsConnected(uint refId);

        void Refresh(UpdateStateType state);
        _MeshingProcessState GetActiveConfigurationState();
        _MeshingProcessState GetConfigurationState();
        void GetReferencesWithState(uint partId, _MeshingProcessState state, IAnsUINTColl refIds, uint topoType);
        void LogMeshingStateInfo();

        uint GetNumberofMessageInfo();
        MeshingMessageInfo GetMessageInfoByIndex(uint index);
        void ClearMessageInfo();
    }

    public interface IMeshingStateEngine
    {
        IPmPartMgr PmPartMgr { get; set; }

        void InitializeMeshingState(_MeshingContext context);
        IMeshingState GetMeshingState(_MeshingContext context);
        void SetConfigurationToNeedsMeshed(uint configId);
        void SetReferenceListToDirty(IAnsUINTColl refIds, bool dirty);
        void SetReferenceListToNeedsMeshed(IAnsUINTColl refIds);
        void DeleteReferenceList(IAnsUINTColl refIds);
        void Clear();
        void SaveToFile(string fileName);
        void LoadFromFile(string fileName, IAnsUINTColl partIds, IPmPartMgr pmPartMgr);
    }

    /// <summary>
    /// The flags the state keeps for one reference id.
    /// </summary>
    public class ReferenceState
    {
        public uint PartId;
        public bool Active = true;
        public bool Meshed;
        public bool Failed;
        public bool Dirty;
        public bool Modified;
        public bool Suppressed;
        public bool Defeatured;
        public bool NeedsConnected;
        public bool HasMeshData;

        public ReferenceState Copy()
        {
            return (ReferenceState)MemberwiseClone();
        }

        public int ToBits()
        {
            return (Active ? 1 : 0) | (Meshed ? 2 : 0) | (Failed ? 4 : 0) | (Dirty ? 8 : 0) | (Modified ? 16 : 0) |
                   (Suppressed ? 32 : 0) | (Defeatured ? 64 : 0) | (NeedsConnected ? 128 : 0) | (HasMeshData ? 256 : 0);
        }

        public static ReferenceState FromBits(uint partId, int bits)
        {
            return new ReferenceState
            {
                PartId = partId,
                Active = (bits & 1) != 0,
                Meshed = (bits & 2) != 0,
                Failed = (bits & 4) != 0,
                Dirty = (bits & 8) != 0,
                Modified = (bits & 16) != 0,
                Suppressed = (bits & 32) != 0,
                Defeatured = (bits & 64) != 0,
                NeedsConnected = (bits & 128) != 0,
                HasMeshData = (bits & 256) != 0
            };
        }
    }

    /// <summary>
    /// The meshing state of one configuration: flags per reference id (parts, bodies, faces, edges, vertices),
    /// the configuration state and the messages the driver recorded.
    /// </summary>
    public class MeshingState : IMeshingState
    {
        private Dictionary<uint, ReferenceState> _refs = new Dictionary<uint, ReferenceState>();
        private HashSet<uint> _deleted = new HashSet<uint>();
        private readonly List<MeshingMessageInfo> _messages = new List<MeshingMessageInfo>();
        private _MeshingProcessState _configState = _MeshingProcessState.eActiveMeshingStateNeedsMeshed;

        public MeshingState(_MeshingContext context)
        {
            Context = context;
            LogDirectory = Path.GetTempPath();
        }

        public _MeshingContext Context { get; private set; }

        /// <summary>
        /// The part manager used to find the body owning a face, edge or vertex.
        /// </summary>
        public PmPartMgr PartManager { get; set; }

        /// <summary>
        /// Where LogMeshingStateInfo writes its file.
        /// </summary>
        public string LogDirectory { get; set; }

        public IDictionary<uint, ReferenceState> References
        {
            get { return _refs; }
        }

        public _MeshingProcessState ConfigurationState
        {
            get { return _configState; }
            set { _configState = value; }
        }

        private ReferenceState Get(uint refId)
        {
            ReferenceState state;
            return _refs.TryGetValue(refId, out state) ? state : null;
        }

        private ReferenceState GetOrInit(uint refId)
        {
            ReferenceState state = Get(refId);
            if (state == null)
            {
                state = new ReferenceState { PartId = FindPartId(refId) };
                _refs[refId] = state;
                _deleted.Remove(refId);
            }
            return state;
        }

        private uint FindPartId(uint refId)
        {
            PmPart part;
            ABrSurfaceBody body;
            ABrTopoKind kind;
            int index;
            if (PartManager != null && PartManager.TryFindTopology(refId, out part, out body, out kind, out index))
            {
                return part.Id;
            }
            return 0;
        }

        /// <summary>
        /// The body owning a face, edge or vertex (the id itself for a body; 0 when unknown or a part).
        /// </summary>
        public uint OwnerBody(uint refId)
        {
            PmPart part;
            ABrSurfaceBody body;
            ABrTopoKind kind;
            int index;
            if (PartManager != null && PartManager.TryFindTopology(refId, out part, out body, out kind, out index) && body != null)
            {
                return body.Id;
            }
            return 0;
        }

        public ABrTopoKind KindOf(uint refId)
        {
            PmPart part;
            ABrSurfaceBody body;
            ABrTopoKind kind;
            int index;
            if (PartManager != null && PartManager.TryFindTopology(refId, out part, out body, out kind, out index))
            {
                return kind;
            }
            return ABrTopoKind.None;
        }

        public bool isReferenceInitialized(uint refId)
        {
            return _refs.ContainsKey(refId);
        }

        public bool isMeshed(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.Meshed;
        }

        public bool isFailed(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.Failed;
        }

        public bool isDirty(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.Dirty;
        }

        public bool isActive(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.Active;
        }

        public bool isSuppressed(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.Suppressed;
        }

        public bool isDefeatured(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.Defeatured;
        }

        public bool hasMeshData(uint refId)
        {
            ReferenceState state = Get(refId);
            return state != null && state.HasMeshData;
        }

        /// <summary>
        /// True if the body should be meshed by the next run: active, not suppressed, and not meshed and not failed,
        /// or failed and dirty.
        /// </summary>
        public bool NeedsMeshing(uint bodyRefId)
        {
            ReferenceState state = Get(bodyRefId);
            if (state == null || !state.Active || state.Suppressed || state.Meshed)
            {
                return false;
            }
            return !state.Failed || state.Dirty;
        }

        public void InitializeReference(uint refId, uint partId)
        {
            ReferenceState state = GetOrInit(refId);
            if (partId != 0)
            {
                state.PartId = partId;
            }
        }

        public void DeleteReference(uint refId)
        {
            List<uint> toRemove = new List<uint> { refId };
            ReferenceState state = Get(refId);
            bool isPart = KindOf(refId) == ABrTopoKind.Part || (state != null && state.PartId == refId);
            if (isPart)
            {
                toRemove.AddRange(_refs.Where(pair => pair.Value.PartId == refId).Select(pair => pair.Key));
            }
            foreach (uint id in toRemove)
            {
                if (_refs.Remove(id))
                {
                    _deleted.Add(id);
                }
            }
        }

        /// <summary>
        /// Marks a reference deleted: it loses its mesh and is no longer active.
        /// </summary>
        public void MarkDeleted(uint refId)
        {
            ReferenceState state = Get(refId);
            if (state == null)
            {
                return;
            }
            state.Meshed = false;
            state.HasMeshData = false;
            state.Active = false;
            _refs.Remove(refId);
            _deleted.Add(refId);
            _configState = _MeshingProcessState.eActiveMeshingStateNeedsMeshed;
        }

        public void SetMeshed(uint refId)
        {
            ReferenceState state = GetOrInit(refId);
            state.Meshed = true;
            state.Failed = false;
            state.Dirty = false;
            state.Modified = false;
            state.HasMeshData = true;
        }

        public void SetFailed(uint refId)
        {
            ReferenceState state = GetOrInit(refId);
            state.Meshed = false;
            state.Failed = true;
            state.Dirty = false;
            state.Modified = false;
        }

        public void SetDefeatured(uint refId, bool defeatured)
        {
            GetOrInit(refId).Defeatured = defeatured;
        }

        public void SetHasMeshData(uint refId, bool hasMesh)
        {
            GetOrInit(refId).HasMeshData = hasMesh;
        }

        /// <summary>
        /// Sets a reference dirty (its mesh is out of date and it needs meshing again); a dirty face, edge or
        /// vertex makes its body dirty too.
        /// </summary>
        public void SetDirty(uint refId, bool dirty)
        {
            ReferenceState state = GetOrInit(refId);
            state.Dirty = dirty;
            if (!dirty)
            {
                return;
            }
            state.Modified = true;
            state.Meshed = false;
            _configState = _MeshingProcessState.eActiveMeshingStateNeedsMeshed;
            uint body = OwnerBody(refId);
            if (body != 0 && body != refId && _refs.ContainsKey(body))
            {
                SetDirty(body, true);
            }
            UnmeshPart(state.PartId, refId);
        }

        /// <summary>
        /// A part whose body, face, edge or vertex needs meshing is no longer meshed.
        /// </summary>
        private void UnmeshPart(uint partId, uint refId)
        {
            ReferenceState part;
            if (partId != 0 && partId != refId && _refs.TryGetValue(partId, out part))
            {
                part.Meshed = false;
            }
        }

        public void SetNeedsMeshed(uint refId)
        {
            ReferenceState state = GetOrInit(refId);
            state.Meshed = false;
            state.Failed = false;
            state.Dirty = false;
            state.Active = true;
            _configState = _MeshingProcessState.eActiveMeshingStateNeedsMeshed;
            uint body = OwnerBody(refId);
            if (body != 0 && body != refId && _refs.ContainsKey(body))
            {
                SetNeedsMeshed(body);
            }
            UnmeshPart(state.PartId, refId);
        }

        public void SetSuppressed(uint refId)
        {
            GetOrInit(refId).Suppressed = true;
        }

        public void SetUnSuppressed(uint refId)
        {
            ReferenceState state = GetOrInit(refId);
            state.Suppressed = false;
            if (!state.Meshed)
            {
                _configState = _MeshingProcessState.eActiveMeshingStateNeedsMeshed;
            }
        }

        public void SetActive(uint refId, bool active)
        {
            GetOrInit(refId).Active = active;
        }

        public void SetNeedsConnected(uint refId)
        {
            GetOrInit(refId).NeedsConnected = true;
        }

        /// <summary>
        /// Sets every reference of the configuration to need meshing.
        /// </summary>
        public void SetAllNeedsMeshed()
        {
            foreach (ReferenceState state in _refs.Values)
            {
                state.Meshed = false;
                state.Failed = false;
                state.Dirty = state.HasMeshData;
            }
            _configState = _MeshingProcessState.eActiveMeshingStateNeedsMeshed;
        }

        public void Refresh(UpdateStateType state)
        {
            if (state == UpdateStateType.UpdateTopologyTree && PartManager != null)
            {
                // drop references whose topology left the part manager
                foreach (uint id in _refs.Keys.ToList())
                {
                    if (KindOf(id) == ABrTopoKind.None)
                    {
                        _refs.Remove(id);
                        _deleted.Add(id);
                    }
                }
            }
            _configState = AnyBodyNeedsMeshing()
                               ? _MeshingProcessState.eActiveMeshingStateNeedsMeshed
                               : _MeshingProcessState.eActiveMeshingStateUpdated;
        }

        private bool AnyBodyNeedsMeshing()
        {
            foreach (KeyValuePair<uint, ReferenceState> pair in _refs)
            {
                ABrTopoKind kind = KindOf(pair.Key);
                if ((kind == ABrTopoKind.Body || (kind == ABrTopoKind.None && PartManager == null)) && NeedsMeshing(pair.Key))
                {
                    return true;
                }
            }
            return false;
        }

        public _MeshingProcessState GetActiveConfigurationState()
        {
            return AnyBodyNeedsMeshing()
                       ? _MeshingProcessState.eActiveMeshingStateNeedsMeshed
                       : _MeshingProcessState.eActiveMeshingStateUpdated;
        }

        public _MeshingProcessState GetConfigurationState()
        {
            return _configState;
        }

        /// <summary>
        /// Collects the references of a part that are in a state. topoType is the host's topology type number:
        /// 0 any, 1 or 6 body, 2 face, 3 edge, 4 vertex, 7 part.
        /// </summary>
        public void GetReferencesWithState(uint partId, _MeshingProcessState state, IAnsUINTColl refIds, uint topoType)
        {
            foreach (KeyValuePair<uint, ReferenceState> pair in _refs.OrderBy(p => p.Key))
            {
                if (pair.Value.PartId != partId || !MatchesType(pair.Key, topoType) || !HasState(pair.Value, state))
                {
                    continue;
                }
                refIds.Add(pair.Key);
            }
        }

        private bool MatchesType(uint refId, uint topoType)
        {
            if (topoType == 0)
            {
                return true;
            }
            ABrTopoKind kind = KindOf(refId);
            switch (topoType)
            {
                case 1:
                case 6:
                    return kind == ABrTopoKind.Body;
                case 2:
                    return kind == ABrTopoKind.Face;
                case 3:
                    return kind == ABrTopoKind.Edge;
                case 4:
                    return kind == ABrTopoKind.Vertex;
                case 7:
                    return kind == ABrTopoKind.Part;
                default:
                    return false;
            }
        }

        private static bool HasState(ReferenceState s, _MeshingProcessState state)
        {
            switch (state)
            {
                case _MeshingProcessState.eMeshingStateNone:
                    return true;
                case _MeshingProcessState.eMeshingStateMeshed:
                    return s.Meshed;
                case _MeshingProcessState.eMeshingStateFailed:
                    return s.Failed;
                case _MeshingProcessState.eMeshingStateDirty:
                    return s.Dirty;
                case _MeshingProcessState.eMeshingStateSuppressed:
                    return s.Suppressed;
                case _MeshingProcessState.eMeshingStateDefeatured:
                    return s.Defeatured;
                case _MeshingProcessState.eMeshingStateInactive:
                    return !s.Active;
                case _MeshingProcessState.eMeshingStateNeedsMeshed:
                case _MeshingProcessState.eActiveMeshingStateNeedsMeshed:
                    return !s.Meshed && s.Active && !s.Suppressed;
                case _MeshingProcessState.eActiveMeshingStateUpdated:
                    return s.Meshed && s.Active;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes the configuration state and every reference's flags to MeshingState_(config id).log in LogDirectory.
        /// </summary>
        public void LogMeshingStateInfo()
        {
            string fileName = Path.Combine(LogDirectory, string.Format(CultureInfo.InvariantCulture, "MeshingState_{0}.log", Context._ConfigId));
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine("Meshing state of configuration {0}, mesh {1}", Context._ConfigId, Context._MeshId);
                writer.WriteLine("Configuration state: {0}", _configState);
                writer.WriteLine("Active configuration state: {0}", GetActiveConfigurationState());
                writer.WriteLine("References: {0}", _refs.Count);
                writer.WriteLine("RefId\tPartId\tKind\tActive\tMeshed\tFailed\tDirty\tModified\tSuppressed\tDefeatured\tNeedsConnected\tHasMeshData");
                foreach (KeyValuePair<uint, ReferenceState> pair in _refs.OrderBy(p => p.Key))
                {
                    ReferenceState s = pair.Value;
                    writer.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}", pair.Key, s.PartId, KindOf(pair.Key),
                                     s.Active, s.Meshed, s.Failed, s.Dirty, s.Modified, s.Suppressed, s.Defeatured, s.NeedsConnected, s.HasMeshData);
                }
                writer.WriteLine("Deleted references: {0}", string.Join(" ", _deleted.OrderBy(id => id)));
                writer.WriteLine("Messages: {0}", _messages.Count);
                foreach (MeshingMessageInfo message in _messages)
                {
                    writer.WriteLine("{0}\t{1}\t{2}", message._MessageSeverity, message._MessageId, string.Join(" ", message.GetRefIds()));
                }
            }
        }

        public void AddMessageInfo(string messageId, MessageSeverity severity, uint objRefId, ICollection<uint> refIds)
        {
            _messages.Add(MeshingMessageInfo.Create(messageId, severity, objRefId, refIds));
        }

        public uint GetNumberofMessageInfo()
        {
            return (uint)_messages.Count;
        }

        /// <summary>
        /// The message at a 1-based index.
        /// </summary>
        public MeshingMessageInfo GetMessageInfoByIndex(uint index)
        {
            if (index < 1 || index > _messages.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return _messages[(int)index - 1];
        }

        public void ClearMessageInfo()
        {
            foreach (MeshingMessageInfo message in _messages)
            {
                message.FreeRefIds();
            }
            _messages.Clear();
        }

        /// <summary>
        /// A copy of the flags and configuration state (messages are not part of a snapshot).
        /// </summary>
        public MeshingState Snapshot()
        {
            MeshingState copy = new MeshingState(Context) { PartManager = PartManager, LogDirectory = LogDirectory };
            copy.RestoreFrom(this);
            return copy;
        }

        public void RestoreFrom(MeshingState other)
        {
            _refs = other._refs.ToDictionary(pair => pair.Key, pair => pair.Value.Copy());
            _deleted = new HashSet<uint>(other._deleted);
            _configState = other._configState;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(Context._ConfigId);
            writer.Write(Context._MeshId);
            writer.Write((int)_configState);
            writer.Write(_refs.Count);
            foreach (KeyValuePair<uint, ReferenceState> pair in _refs)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value.PartId);
                writer.Write(pair.Value.ToBits());
            }
            writer.Write(_deleted.Count);
            foreach (uint id in _deleted)
            {
                writer.Write(id);
            }
        }

        public static MeshingState Read(BinaryReader reader, IAnsUINTColl partIds)
        {
            _MeshingContext context = new _MeshingContext { _ConfigId = reader.ReadUInt32(), _MeshId = reader.ReadUInt32() };
            MeshingState state = new MeshingState(context);
            state._configState = (_MeshingProcessState)reader.ReadInt32();
            HashSet<uint> parts = null;
            if (partIds != null)
            {
                parts = new HashSet<uint>();
                for (uint i = 1; i <= partIds.Count; i++)
                {
                    parts.Add(partIds[i]);
                }
            }
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                uint refId = reader.ReadUInt32();
                uint partId = reader.ReadUInt32();
                int bits = reader.ReadInt32();
                if (parts == null || parts.Contains(partId))
                {
                    state._refs[refId] = ReferenceState.FromBits(partId, bits);
                }
            }
            int deleted = reader.ReadInt32();
            for (int i = 0; i < deleted; i++)
            {
                state._deleted.Add(reader.ReadUInt32());
            }
            return state;
        }
    }

    /// <summary>
    /// Holds one meshing state per configuration and applies list edits to them.
    /// </summary>
    public class MeshingStateEngine : IMeshingStateEngine
    {
        private const string FileTag = "MSE1";
        private readonly Dictionary<uint, MeshingState> _states = new Dictionary<uint, MeshingState>();
        private IPmPartMgr _pmPartMgr;

        public IPmPartMgr PmPartMgr
        {
            get { return _pmPartMgr; }
            set
            {
                _pmPartMgr = value;
                foreach (MeshingState state in _states.Values)
                {
                    state.PartManager = value as PmPartMgr;
                }
            }
        }

        public void InitializeMeshingState(_MeshingContext context)
        {
            if (!_states.ContainsKey(context._ConfigId))
            {
                _states.Add(context._ConfigId, new MeshingState(context) { PartManager = _pmPartMgr as PmPartMgr });
            }
        }

        public IMeshingState GetMeshingState(_MeshingContext context)
        {
            InitializeMeshingState(context);
            return _states[context._ConfigId];
        }

        public void SetConfigurationToNeedsMeshed(uint configId)
        {
            MeshingState state;
            if (_states.TryGetValue(configId, out state))
            {
                state.SetAllNeedsMeshed();
            }
        }

        public void SetReferenceListToDirty(IAnsUINTColl refIds, bool dirty)
        {
            ForEach(refIds, (state, id) => state.SetDirty(id, dirty));
        }

        public void SetReferenceListToNeedsMeshed(IAnsUINTColl refIds)
        {
            ForEach(refIds, (state, id) => state.SetNeedsMeshed(id));
        }

        public void DeleteReferenceList(IAnsUINTColl refIds)
        {
            ForEach(refIds, (state, id) => state.MarkDeleted(id));
        }

        private void ForEach(IAnsUINTColl refIds, Action<MeshingState, uint> action)
        {
            if (refIds == null)
            {
                return;
            }
            for (uint i = 1; i <= refIds.Count; i++)
            {
                uint id = refIds[i];
                foreach (MeshingState state in _states.Values)
                {
                    if (state.isReferenceInitialized(id))
                    {
                        action(state, id);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the states; a state still held elsewhere is left empty.
        /// </summary>
        public void Clear()
        {
            foreach (MeshingState state in _states.Values)
            {
                state.ClearMessageInfo();
                state.RestoreFrom(new MeshingState(state.Context));
            }
            _states.Clear();
        }

        public void SaveToFile(string fileName)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
            {
                writer.Write(FileTag);
                writer.Write(_states.Count);
                foreach (MeshingState state in _states.Values)
                {
                    state.Write(writer);
                }
            }
        }

        /// <summary>
        /// Reads a file written by SaveToFile, replacing the states held (only the given parts' references when
        /// partIds is not null); a state already held for a configuration takes the read flags in place, so those
        /// who hold it see them. A non-null part manager becomes the engine's part manager.
        /// </summary>
        public void LoadFromFile(string fileName, IAnsUINTColl partIds, IPmPartMgr pmPartMgr)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (reader.ReadString() != FileTag)
                {
                    throw new InvalidDataException("Not a meshing state engine file: " + fileName);
                }
                Dictionary<uint, MeshingState> held = new Dictionary<uint, MeshingState>(_states);
                Clear();
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    MeshingState state = MeshingState.Read(reader, partIds);
                    MeshingState existing;
                    if (held.TryGetValue(state.Context._ConfigId, out existing))
                    {
                        existing.RestoreFrom(state);
                        state = existing;
                    }
                    _states[state.Context._ConfigId] = state;
                }
            }
            PmPartMgr = pmPartMgr ?? _pmPartMgr;
        }
    }
}
