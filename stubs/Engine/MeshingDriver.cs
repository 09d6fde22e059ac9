// Stand-in for the Ansys meshing engine (COM interop): selective meshing driver meshing box bodies with structured grids. Not the real engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ansys.Common.Interop.AnsCoreObjects;
using Ansys.Common.Interop.AnsStdObjects;
using Ansys.Common.Interop.AnsysBRep;
using Ansys.Common.Interop.DSObjectTypes;
using Ansys.Common.Interop.DSPartMgr;
using Ansys.Common.Interop.HydraMesh;
using Ansys.Common.Interop.idlDSLibrary;

namespace Ansys.Common.Interop.AnsMeshingDriver
{
    public enum _MeshingBehaviour
    {
        eInterior = 0,
        eBoundary = 1
    }

    public enum _MeshingPhase
    {
        eSendDataToMesher = 0,
        eGenerateMesh = 1
    }

    /// <summary>
    /// Element shape asked for a topology. Tetrahedral..Quadrilaterals are the host's element shape + 1.
    /// </summary>
    public enum MeshElementShapeEnum
    {
        Automatic = 0,
        Linear = 1,
        Tetrahedral = 2,
        Hexahedral = 3,
        Triangles = 4,
        Quadrilaterals = 5
    }

    /// <summary>
    /// Size function option; the values are the host's size function types.
    /// </summary>
    public enum _SizeFunctionOption
    {
        eSizeFunctionOptionAdaptive = 0,
        eSizeFunctionOptionExponential = 1,
        eSizeFunctionOptionCurvature = 2,
        eSizeFunctionOptionProximity = 3,
        eSizeFunctionOptionEnum = 4
    }

    /// <summary>
    /// Which parts of an operation SaveMeshOperation commits.
    /// </summary>
    public enum FileManagerType
    {
        eMeshManager = 1,
        eStateManager = 2,
        eAllManager = 3
    }

    /// <summary>
    /// The settings of one topology (body or face) handed to the driver.
    /// </summary>
    public struct TopologyDriverInput
    {
        public int _UsePartBasedSF;
        public uint _RefId;
        public uint _PartId;
        public _MeshingBehaviour _Behaviour;
        public double _MergeTolerance;
        public int _MeshingPriority;
        public _MeshingPhase _Phase;
        public IAnsUINTColl _ProtectedTopos;
        public IAnsUINTColl _HardProtectedTopos;
        public int _CacheSizeFunction;
        public MeshElementShapeEnum _MeshElemShapeOpt;
        public _SizeFunctionOption _AdvSizeFunctionOpt;
        public double _MaxSizeSF;
        public double _MinSizeSF;
        public double _TransitionSF;
        public uint _NumCellsAcrossGapSF;
        public double _ElementSize;
        public double _SpanningAngleSF;
        public double _ProximityMinSizeSF;
        public double _Relevance;
        public int _ProximitySourcesSF;
        public int _ProximityOrientation;
        public int _KeepMidSideNodes;
        public double _MeshBasedDefeatureTol;
        public double _RemovalHoleTolerance;

        /// <summary>
        /// True if meshing with the other input would give another mesh.
        /// </summary>
        public bool MeshDiffers(TopologyDriverInput other)
        {
            return _MeshElemShapeOpt != other._MeshElemShapeOpt || _AdvSizeFunctionOpt != other._AdvSizeFunctionOpt ||
                   _ElementSize != other._ElementSize || _MaxSizeSF != other._MaxSizeSF || _Relevance != other._Relevance ||
                   _KeepMidSideNodes != other._KeepMidSideNodes || _MeshBasedDefeatureTol != other._MeshBasedDefeatureTol;
        }
    }

    public interface ISelectiveMeshingDriver
    {
        int MeshingDriverMode { get; set; }
        _MeshingContext MeshingContext { get; set; }
        IMeshingState MeshingState { get; set; }
        IRegionMeshConfig HydraRegionMeshConfig { get; set; }
        IAssemblyMesh AssemblyMesh { get; }
        IAssemblyDisplayMeshModProvider DisplayMeshModProvider { get; set; }
        object MeshingControls { get; set; }
        IMeshingProgress MeshingProgress { get; set; }
        IMeshMessageTranslationService TranslationService { get; set; }
        string ProjectName { get; set; }
        uint UndoKey { get; set; }

        double FullAssemblyDiagonal { get; set; }
        double ActiveAssemblyDiagonal { get; set; }
        double MaxSizeSF { get; set; }
        double MinSizeSF { get; set; }
        double TransitionSF { get; set; }
        uint NumCellGapSF { get; set; }
        uint SmoothingOption { get; set; }
        uint AdvancedSizeFunction { get; set; }
        bool UseFixedSFForSheets { get; set; }
        double ElementSize { get; set; }
        double SpanningAngleSF { get; set; }
        double Relevance { get; set; }
        double ProximityMinSizeSF { get; set; }
        int ProximitySourceType { get; set; }
        int ProximityOrientation { get; set; }
        uint InflationUsePostSmoothing { get; set; }
        uint InflationSmoothingIterations { get; set; }
        double InflationAspectRatio { get; set; }
        double InflationGapFactor { get; set; }
        double InflationMaximumAngle { get; set; }
        double InflationFilletRatio { get; set; }
        uint InflationExpansionType { get; set; }
        uint InflationCollisionAvoidanceMethod { get; set; }
        uint InflationFixFirstLayer { get; set; }
        uint ShapeChecking { get; set; }
        uint TriangleSurfaceMeshType { get; set; }
        uint StraightSidedElements { get; set; }
        double RemovalHoleTolerance { get; set; }
        double MeshBasedDefeatureTol { get; set; }
        uint NumCPUs { get; set; }

        void SetPmPartManager(IPmPartMgr partManager, uint assemblyId);
        void Refresh(UpdateStateType state);
        void InitializeTopology(TopologyDriverInput input);
        void ExecuteSelectiveMeshing();
        void DeleteMeshOnTopology(uint count, DSRefData[] refData);
        void DiscardMeshOperation(uint undoKey);
        void RevertMeshOperation(uint undoKey);
        void SaveMeshOperation(uint fileManagerMask);
        void Clear();
        void WriteDriverInputFiles(string dirName, bool withMesh);
        void ReadDriverInputFiles(string dirName, bool withMesh);
    }

    /// <summary>
    /// Meshes each box body that needs it with a structured grid (hex or tet for a solid, quad or tri for a sheet)
    /// whose divisions follow from the body's extents, its element size and the sizing controls; keeps undo
    /// snapshots per undo key.
    /// </summary>
    public class SelectiveMeshingDriver : ISelectiveMeshingDriver
    {
        public const string MsgElementSizeZero = "ID_ElementSizeZero";
        public const string MsgBodyExtentsInvalid = "ID_BodyExtentsInvalid";
        public const string MsgElementCountTooLarge = "ID_ElementCountTooLarge";
        public const string MsgEdgesDefeatured = "ID_EdgesDefeatured";
        public const string StepMeshingBody = "ID_MeshingBody";
        public const string StepPartDone = "ID_MeshingPartDone";
        public const string InputFileName = "MeshingDriverInput.bin";
        public const string ReportFileName = "MeshingDriverReport.txt";

        private class Snapshot
        {
            public MeshingState State;
            public SortedDictionary<uint, RegionMesh> Meshes;
            public Dictionary<uint, TopologyDriverInput> Inputs;
        }

        private readonly Dictionary<uint, TopologyDriverInput> _inputs = new Dictionary<uint, TopologyDriverInput>();
        private readonly SortedDictionary<uint, Snapshot> _snapshots = new SortedDictionary<uint, Snapshot>();
        private readonly List<string> _report = new List<string>();
        private IPmPartMgr _partManager;
        private uint _assemblyId;
        private IRegionMeshConfig _regionMeshConfig;
        private AssemblyMesh _assemblyMesh;

        public SelectiveMeshingDriver()
        {
            MaxElementsPerBody = 5000000;
            UndoKey = 1;
        }

        /// <summary>
        /// A body whose grid would have more elements than this is rejected.
        /// </summary>
        public ulong MaxElementsPerBody { get; set; }

        public int MeshingDriverMode { get; set; }
        public _MeshingContext MeshingContext { get; set; }
        public IMeshingState MeshingState { get; set; }
        public IAssemblyDisplayMeshModProvider DisplayMeshModProvider { get; set; }
        public object MeshingControls { get; set; }
        public IMeshingProgress MeshingProgress { get; set; }
        public IMeshMessageTranslationService TranslationService { get; set; }
        public string ProjectName { get; set; }
        public uint UndoKey { get; set; }

        public double FullAssemblyDiagonal { get; set; }
        public double ActiveAssemblyDiagonal { get; set; }
        public double MaxSizeSF { get; set; }
        public double MinSizeSF { get; set; }
        public double TransitionSF { get; set; }
        public uint NumCellGapSF { get; set; }
        public uint SmoothingOption { get; set; }
        public uint AdvancedSizeFunction { get; set; }
        public bool UseFixedSFForSheets { get; set; }
        public double ElementSize { get; set; }
        public double SpanningAngleSF { get; set; }
        public double Relevance { get; set; }
        public double ProximityMinSizeSF { get; set; }
        public int ProximitySourceType { get; set; }
        public int ProximityOrientation { get; set; }
        public uint InflationUsePostSmoothing { get; set; }
        public uint InflationSmoothingIterations { get; set; }
        public double InflationAspectRatio { get; set; }
        public double InflationGapFactor { get; set; }
        public double InflationMaximumAngle { get; set; }
        public double InflationFilletRatio { get; set; }
        public uint InflationExpansionType { get; set; }
        public uint InflationCollisionAvoidanceMethod { get; set; }
        public uint InflationFixFirstLayer { get; set; }
        public uint ShapeChecking { get; set; }
        public uint TriangleSurfaceMeshType { get; set; }
        public uint StraightSidedElements { get; set; }
        public double RemovalHoleTolerance { get; set; }
        public double MeshBasedDefeatureTol { get; set; }
        public uint NumCPUs { get; set; }

        public IRegionMeshConfig HydraRegionMeshConfig
        {
            get { return _regionMeshConfig; }
            set
            {
                _regionMeshConfig = value;
                _assemblyMesh = null;
            }
        }

        public IAssemblyMesh AssemblyMesh
        {
            get
            {
                RegionMeshConfig config = _regionMeshConfig as RegionMeshConfig;
                if (config == null)
                {
                    return null;
                }
                if (_assemblyMesh == null || _assemblyMesh.RegionMeshConfig != config)
                {
                    _assemblyMesh = new AssemblyMesh(config);
                }
                return _assemblyMesh;
            }
        }

        private MeshingState State
        {
            get { return MeshingState as MeshingState; }
        }

        private RegionMeshConfig Config
        {
            get { return _regionMeshConfig as RegionMeshConfig; }
        }

        private PmPartMgr PartManager
        {
            get { return _partManager as PmPartMgr; }
        }

        public void SetPmPartManager(IPmPartMgr partManager, uint assemblyId)
        {
            _partManager = partManager;
            _assemblyId = assemblyId;
            if (State != null && State.PartManager == null)
            {
                State.PartManager = PartManager;
            }
        }

        /// <summary>
        /// Brings the meshes in line with the part manager: a body that left it, or whose extents changed, loses
        /// its mesh (and a changed body becomes dirty); then the state is refreshed.
        /// </summary>
        public void Refresh(UpdateStateType state)
        {
            MeshingState meshingState = State;
            if (meshingState != null && meshingState.PartManager == null)
            {
                meshingState.PartManager = PartManager;
            }
            if (Config != null && PartManager != null)
            {
                foreach (RegionMesh mesh in Config.Meshes.ToList())
                {
                    PmPart part = PartManager.get_PartById(mesh.PartId) as PmPart;
                    foreach (BodyMeshData data in mesh.Bodies.ToList())
                    {
                        ABrSurfaceBody body = part == null ? null : part.FindBody(data.BodyRefId);
                        bool changed = body != null && (!body.Min.SequenceEqual(data.Min) || !body.Max.SequenceEqual(data.Max) ||
                                                        body.IsSolid != data.IsSolid);
                        if (body == null || changed)
                        {
                            Config.RemoveBodyMesh(data.BodyRefId);
                            if (changed && meshingState != null && meshingState.isReferenceInitialized(data.BodyRefId))
                            {
                                meshingState.SetDirty(data.BodyRefId, true);
                                meshingState.SetHasMeshData(data.BodyRefId, false);
                            }
                        }
                    }
                }
            }
            if (meshingState != null)
            {
                meshingState.Refresh(state);
            }
        }

        /// <summary>
        /// Takes the settings of a body or face. A body or face whose settings change after it was meshed becomes dirty.
        /// </summary>
        public void InitializeTopology(TopologyDriverInput input)
        {
            MeshingState state = State;
            if (state == null)
            {
                throw new InvalidOperationException("The driver has no meshing state.");
            }
            TopologyDriverInput old;
            bool hadInput = _inputs.TryGetValue(input._RefId, out old);
            _inputs[input._RefId] = input;
            if (input._PartId != 0)
            {
                state.InitializeReference(input._PartId, input._PartId);
            }
            bool wasInitialized = state.isReferenceInitialized(input._RefId);
            state.InitializeReference(input._RefId, input._PartId);
            if (!wasInitialized)
            {
                state.SetNeedsMeshed(input._RefId);
            }
            else if (hadInput && old.MeshDiffers(input) && (state.isMeshed(input._RefId) || state.isFailed(input._RefId) || state.hasMeshData(input._RefId)))
            {
                state.SetDirty(input._RefId, true);
            }
        }

        public void ExecuteSelectiveMeshing()
        {
            MeshingState state = State;
            RegionMeshConfig config = Config;
            PmPartMgr partManager = PartManager;
            if (state == null || config == null || partManager == null)
            {
                throw new InvalidOperationException("The driver needs a meshing state, a region mesh config and a part manager.");
            }
            if (state.PartManager == null)
            {
                state.PartManager = partManager;
            }
            TakeSnapshot();
            _report.Clear();

            List<AnsMeshControl> controls = CollectControls();
            HashSet<uint> suppressed = SuppressedTopologies(controls);
            PmAssembly assembly = partManager.FindAssembly(_assemblyId);
            List<KeyValuePair<PmPart, List<ABrSurfaceBody>>> work = new List<KeyValuePair<PmPart, List<ABrSurfaceBody>>>();
            if (assembly != null)
            {
                foreach (PmPart part in assembly.PartList)
                {
                    List<ABrSurfaceBody> bodies = part.BoxBRep.BoxBodies
                        .Where(b => state.NeedsMeshing(b.Id) && !suppressed.Contains(b.Id)).ToList();
                    if (bodies.Count > 0)
                    {
                        work.Add(new KeyValuePair<PmPart, List<ABrSurfaceBody>>(part, bodies));
                    }
                }
            }

            bool interrupted = false;
            int partsDone = 0;
            foreach (KeyValuePair<PmPart, List<ABrSurfaceBody>> item in work)
            {
                PmPart part = item.Key;
                List<ABrSurfaceBody> bodies = item.Value;
                IMeshProgressDisplayProvider display = Progress as IMeshProgressDisplayProvider;
                if (display != null)
                {
                    display.GetTaskIdForPart(part.Id);
                }
                int meshed = 0;
                bool failed = false;
                for (int i = 0; i < bodies.Count; i++)
                {
                    if (MeshingProgress != null && MeshingProgress.IsMeshingInterrupted())
                    {
                        interrupted = true;
                        break;
                    }
                    SendProgress(part, bodies[i].Id, StepMeshingBody, i + 1, bodies.Count);
                    if (MeshBody(part, bodies[i], controls, state, config))
                    {
                        meshed++;
                    }
                    else
                    {
                        failed = true;
                    }
                }
                if (meshed + (failed ? 1 : 0) > 0)
                {
                    SendProgress(part, part.Id, StepPartDone, bodies.Count, bodies.Count);
                    UpdatePartState(part, state);
                    FinishPartDisplay(part.Id, failed ? MessageSeverity.Error : MessageSeverity.mSev_Data);
                }
                if (display != null)
                {
                    display.ClearPartProgressData(part.Id);
                }
                partsDone++;
                if (Progress != null && !interrupted)
                {
                    Progress.UpdateOverallProgres(partsDone * 100 / work.Count,
                                                  string.Format(CultureInfo.InvariantCulture, "ID_MeshPart: {0} ID_Status: {1} ({2}/{3})",
                                                                part.Name, StepPartDone, partsDone, work.Count));
                }
                if (interrupted)
                {
                    break;
                }
            }
            state.ConfigurationState = interrupted || state.GetActiveConfigurationState() == _MeshingProcessState.eActiveMeshingStateNeedsMeshed
                                           ? _MeshingProcessState.eActiveMeshingStateNeedsMeshed
                                           : _MeshingProcessState.eActiveMeshingStateUpdated;
        }

        private IMeshingProgressData Progress
        {
            get { return MeshingProgress == null ? null : MeshingProgress.MeshingProgressProvider; }
        }

        private void SendProgress(PmPart part, uint topoRefId, string step, int index, int total)
        {
            if (Progress == null)
            {
                return;
            }
            Progress.UpdateProgressForPart(part.Id, topoRefId,
                                           string.Format(CultureInfo.InvariantCulture, "ID_MeshPart: {0} ID_Status: {1} ({2}/{3})",
                                                         part.Name, step, index, total));
        }

        private List<AnsMeshControl> CollectControls()
        {
            AnsMeshControlColl coll = MeshingControls as AnsMeshControlColl;
            return coll == null ? new List<AnsMeshControl>() : coll.Controls.ToList();
        }

        /// <summary>
        /// Topologies a global control suppresses: (part id, topology id) pairs in its list slots 7 and 9.
        /// </summary>
        private static HashSet<uint> SuppressedTopologies(IEnumerable<AnsMeshControl> controls)
        {
            HashSet<uint> result = new HashSet<uint>();
            foreach (AnsMeshControl control in controls.Where(c => c.Type == DSMeshControls.eDSGlobalControls))
            {
                foreach (int slot in new[] { 7, 9 })
                {
                    Longs list = control.GetList(slot);
                    for (int i = 1; i < list.Count; i += 2)
                    {
                        result.Add((uint)list[i]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The element size for a body: the input's element size; for an adaptive size function with automatic
        /// size, the assembly (or body) diagonal over 10 * (1 + relevance) divisions. Without an input, the driver's
        /// global element size (or maximum size).
        /// </summary>
        private double BodyElementSize(ABrSurfaceBody body, TopologyDriverInput? input)
        {
            double size;
            _SizeFunctionOption option;
            double relevance;
            if (input.HasValue)
            {
                size = input.Value._ElementSize;
                option = input.Value._AdvSizeFunctionOpt;
                relevance = input.Value._Relevance;
            }
            else
            {
                size = ElementSize > 0 ? ElementSize : MaxSizeSF;
                option = (_SizeFunctionOption)AdvancedSizeFunction;
                relevance = Relevance;
            }
            if (size == 0.0 && option == _SizeFunctionOption.eSizeFunctionOptionAdaptive)
            {
                double diagonal = ActiveAssemblyDiagonal > 0 ? ActiveAssemblyDiagonal : FullAssemblyDiagonal;
                if (diagonal <= 0)
                {
                    diagonal = Math.Sqrt(Enumerable.Range(0, 3).Sum(a => body.Extent(a) * body.Extent(a)));
                }
                size = diagonal / (10.0 * (1.0 + Math.Max(0.0, relevance)));
            }
            return size;
        }

        private static int Divisions(double length, double size)
        {
            if (length <= 0)
            {
                return 0;
            }
            double n = Math.Ceiling(length / size - 1e-9);
            return (int)Math.Max(1.0, Math.Min(n, int.MaxValue / 4));
        }

        private bool MeshBody(PmPart part, ABrSurfaceBody body, List<AnsMeshControl> controls, MeshingState state, RegionMeshConfig config)
        {
            TopologyDriverInput found;
            TopologyDriverInput? input = _inputs.TryGetValue(body.Id, out found) ? found : (TopologyDriverInput?)null;
            double size = BodyElementSize(body, input);
            if (double.IsNaN(size) || size <= 0.0)
            {
                return Reject(part, body, MsgElementSizeZero, size.ToString(CultureInfo.InvariantCulture), state, config);
            }
            if (body.IsSolid && (body.Extent(0) <= 0 || body.Extent(1) <= 0 || body.Extent(2) <= 0))
            {
                return Reject(part, body, MsgBodyExtentsInvalid, Extents(body), state, config);
            }

            BodyMeshData data = new BodyMeshData
            {
                BodyRefId = body.Id,
                PartId = part.Id,
                IsSolid = body.IsSolid,
                ElementSize = size,
                Min = (double[])body.Min.Clone(),
                Max = (double[])body.Max.Clone(),
                FaceIds = (uint[])body.FaceIds.Clone(),
                EdgeIds = (uint[])body.EdgeIds.Clone(),
                VertexIds = (uint[])body.VertexIds.Clone()
            };
            MeshElementShapeEnum shape = input.HasValue ? input.Value._MeshElemShapeOpt : MeshElementShapeEnum.Automatic;
            data.Simplex = shape == MeshElementShapeEnum.Tetrahedral || shape == MeshElementShapeEnum.Triangles;
            data.Quadratic = input.HasValue && input.Value._KeepMidSideNodes != 0;
            for (int a = 0; a < 3; a++)
            {
                data.N[a] = Divisions(body.Extent(a), size);
            }
            ApplyFaceInputs(body, data);
            ApplyControls(body, data, controls);

            if (data.Elements > MaxElementsPerBody || data.Elements == 0)
            {
                return data.Elements == 0
                    ? Reject(part, body, MsgBodyExtentsInvalid, Extents(body), state, config)
                    : Reject(part, body, MsgElementCountTooLarge, data.Elements.ToString(CultureInfo.InvariantCulture), state, config);
            }

            config.GetOrCreateRegionMesh(part.Id, part.Name).SetBody(data);
            state.InitializeReference(body.Id, part.Id);
            state.SetMeshed(body.Id);
            foreach (uint id in body.FaceIds.Concat(body.EdgeIds).Concat(body.VertexIds))
            {
                state.InitializeReference(id, part.Id);
                state.SetMeshed(id);
                state.SetDefeatured(id, false);
            }

            double tolerance = input.HasValue && input.Value._MeshBasedDefeatureTol > 0 ? input.Value._MeshBasedDefeatureTol : MeshBasedDefeatureTol;
            List<uint> defeatured = new List<uint>();
            for (int e = 0; e < 12; e++)
            {
                double length = body.Extent(e / 4);
                if (!data.EdgeReal(e))
                {
                    state.SetDefeatured(body.EdgeIds[e], true);
                }
                else if (tolerance > 0 && length < tolerance)
                {
                    state.SetDefeatured(body.EdgeIds[e], true);
                    defeatured.Add(body.EdgeIds[e]);
                }
            }
            for (int f = 0; f < 6; f++)
            {
                if (!data.FaceReal(f))
                {
                    state.SetDefeatured(body.FaceIds[f], true);
                }
            }
            if (defeatured.Count > 0)
            {
                state.AddMessageInfo(MsgEdgesDefeatured, MessageSeverity.Warning, body.Id, defeatured);
                AddReport(MsgEdgesDefeatured, defeatured.Count.ToString(CultureInfo.InvariantCulture));
            }
            string step = TranslationService != null ? TranslationService.FormatString(StepMeshingBody) : StepMeshingBody;
            _report.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}: {2} nodes, {3} elements", step, body.Id, data.TotalNodes, data.Elements));
            return true;
        }

        private static string Extents(ABrSurfaceBody body)
        {
            return string.Join(" x ", Enumerable.Range(0, 3).Select(a => body.Extent(a).ToString(CultureInfo.InvariantCulture)));
        }

        private bool Reject(PmPart part, ABrSurfaceBody body, string messageId, string insert, MeshingState state, RegionMeshConfig config)
        {
            config.RemoveBodyMesh(body.Id);
            state.InitializeReference(body.Id, part.Id);
            state.SetFailed(body.Id);
            state.SetHasMeshData(body.Id, false);
            foreach (uint id in body.FaceIds.Concat(body.EdgeIds).Concat(body.VertexIds))
            {
                state.InitializeReference(id, part.Id);
                state.SetFailed(id);
                state.SetHasMeshData(id, false);
            }
            state.AddMessageInfo(messageId, MessageSeverity.Error, 0, new[] { body.Id });
            AddReport(messageId, insert);
            return false;
        }

        private void AddReport(string messageId, string insert)
        {
            _report.Add(TranslationService != null ? TranslationService.FormatStringInsert(messageId, insert) : messageId + " " + insert);
        }

        /// <summary>
        /// A face of the body with its own settings (face input with a positive element size) refines the two axes
        /// of its plane.
        /// </summary>
        private void ApplyFaceInputs(ABrSurfaceBody body, BodyMeshData data)
        {
            for (int f = 0; f < 6; f++)
            {
                TopologyDriverInput faceInput;
                if (_inputs.TryGetValue(body.FaceIds[f], out faceInput) && faceInput._ElementSize > 0)
                {
                    RefineFace(body, data, f, faceInput._ElementSize, 0);
                }
            }
        }

        private static void RefineFace(ABrSurfaceBody body, BodyMeshData data, int face, double size, int divisions)
        {
            for (int a = 0; a < 3; a++)
            {
                if (a == face / 2 || body.Extent(a) <= 0)
                {
                    continue;
                }
                int n = size > 0 ? Divisions(body.Extent(a), size) : divisions;
                data.N[a] = Math.Max(data.N[a], n);
            }
        }

        /// <summary>
        /// Sizing controls: an edge size (or division count) sets the divisions along the edge's axis, a face size
        /// those of the face's plane, a body size all three; the finest wins. Mapped face divisions act like a face
        /// division count; an inflation control records its layers on the body.
        /// </summary>
        private static void ApplyControls(ABrSurfaceBody body, BodyMeshData data, IEnumerable<AnsMeshControl> controls)
        {
            foreach (AnsMeshControl control in controls)
            {
                foreach (DSRefData reference in control.References)
                {
                    int face = body.IndexOfFace(reference.m_id);
                    int edge = body.IndexOfEdge(reference.m_id);
                    bool isBody = reference.m_id == body.Id;
                    switch (control.Type)
                    {
                        case DSMeshControls.eDSElementSize:
                            double size = control.GetDataR8(0);
                            int divisions = control.SubType == 1 ? control.GetDataI4(1) : 0;
                            if (size <= 0 && divisions <= 0)
                            {
                                break;
                            }
                            if (edge >= 0 && body.Extent(edge / 4) > 0)
                            {
                                int n = size > 0 ? Divisions(body.Extent(edge / 4), size) : divisions;
                                data.N[edge / 4] = Math.Max(data.N[edge / 4], n);
                            }
                            else if (face >= 0)
                            {
                                RefineFace(body, data, face, size, divisions);
                            }
                            else if (isBody)
                            {
                                for (int a = 0; a < 3; a++)
                                {
                                    if (body.Extent(a) > 0)
                                    {
                                        data.N[a] = Math.Max(data.N[a], size > 0 ? Divisions(body.Extent(a), size) : divisions);
                                    }
                                }
                            }
                            break;
                        case DSMeshControls.eDSFaceStyleControls:
                            if (face >= 0 && control.GetDataI4(1) > 0)
                            {
                                RefineFace(body, data, face, 0, control.GetDataI4(1));
                            }
                            break;
                        case DSMeshControls.eDSInflationBLControls:
                            if (isBody)
                            {
                                int layers = control.GetDataI4(2) > 0 ? control.GetDataI4(2) : control.GetDataI4(7);
                                data.InflationLayers = Math.Max(data.InflationLayers, layers);
                                Longs boundary = control.GetList(0);
                                for (int i = 0; i < boundary.Count; i++)
                                {
                                    if (body.IndexOfFace((uint)boundary[i]) >= 0 && !data.InflationFaces.Contains((uint)boundary[i]))
                                    {
                                        data.InflationFaces.Add((uint)boundary[i]);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A part is meshed when all its active, unsuppressed, initialized bodies are.
        /// </summary>
        private static void UpdatePartState(PmPart part, MeshingState state)
        {
            state.InitializeReference(part.Id, part.Id);
            bool allMeshed = part.BoxBRep.BoxBodies
                .Where(b => state.isReferenceInitialized(b.Id) && state.isActive(b.Id) && !state.isSuppressed(b.Id))
                .All(b => state.isMeshed(b.Id));
            bool anyFailed = part.BoxBRep.BoxBodies.Any(b => state.isFailed(b.Id));
            if (allMeshed && !anyFailed)
            {
                state.SetMeshed(part.Id);
            }
            else if (anyFailed)
            {
                state.SetFailed(part.Id);
            }
            else
            {
                ReferenceState partState = state.References[part.Id];
                partState.Meshed = false;
            }
        }

        private IPartDisplayMeshModProvider PartDisplay(uint partId)
        {
            if (DisplayMeshModProvider == null)
            {
                return null;
            }
            IPartDisplayMeshModProvider provider = null;
            DisplayMeshModProvider.GetPartDisplayMeshModProvider(partId, ref provider);
            return provider;
        }

        private void FinishPartDisplay(uint partId, MessageSeverity severity)
        {
            IPartDisplayMeshModProvider provider = PartDisplay(partId);
            if (provider != null)
            {
                provider.Finish(severity);
            }
        }

        /// <summary>
        /// Deletes the meshes of the referenced topologies: a part id deletes all its bodies' meshes, a body, face,
        /// edge or vertex the mesh of its body. Those bodies need meshing again.
        /// </summary>
        public void DeleteMeshOnTopology(uint count, DSRefData[] refData)
        {
            RegionMeshConfig config = Config;
            MeshingState state = State;
            if (config == null || refData == null)
            {
                return;
            }
            TakeSnapshot();
            HashSet<uint> parts = new HashSet<uint>();
            for (int i = 0; i < Math.Min((int)count, refData.Length); i++)
            {
                uint id = refData[i].m_id;
                PmPart part;
                ABrSurfaceBody body;
                ABrTopoKind kind;
                int index;
                List<uint> bodies = new List<uint>();
                if (PartManager != null && PartManager.TryFindTopology(id, out part, out body, out kind, out index))
                {
                    if (kind == ABrTopoKind.Part)
                    {
                        bodies.AddRange(part.BoxBRep.BoxBodies.Select(b => b.Id));
                        IRegionMesh mesh = config.GetRegionMesh(part.Id);
                        if (mesh != null)
                        {
                            bodies.AddRange(((RegionMesh)mesh).Bodies.Select(b => b.BodyRefId));
                        }
                    }
                    else
                    {
                        bodies.Add(body.Id);
                    }
                }
                else
                {
                    RegionMesh mesh;
                    BodyMeshData data;
                    if (config.TryFind(id, out mesh, out data, out kind, out index))
                    {
                        bodies.Add(data.BodyRefId);
                    }
                    else if (config.Meshes.Any(m => m.PartId == id))
                    {
                        bodies.AddRange(config.Meshes.First(m => m.PartId == id).Bodies.Select(b => b.BodyRefId));
                    }
                }
                foreach (uint bodyId in bodies.Distinct())
                {
                    BodyMeshData removed = DeleteBodyMesh(bodyId, config, state);
                    if (removed != null)
                    {
                        parts.Add(removed.PartId);
                    }
                }
            }
            foreach (uint partId in parts)
            {
                if (state != null && state.isReferenceInitialized(partId))
                {
                    state.References[partId].Meshed = false;
                }
                FinishPartDisplay(partId, MessageSeverity.mSev_Data);
            }
        }

        private BodyMeshData DeleteBodyMesh(uint bodyId, RegionMeshConfig config, MeshingState state)
        {
            RegionMesh mesh;
            BodyMeshData data;
            ABrTopoKind kind;
            int index;
            if (!config.TryFind(bodyId, out mesh, out data, out kind, out index) || kind != ABrTopoKind.Body)
            {
                return null;
            }
            long nodeStart = data.NodeOffset;
            long elemStart = data.ElemOffset;
            config.RemoveBodyMesh(bodyId);
            IPartDisplayMeshModProvider provider = PartDisplay(data.PartId);
            if (provider != null)
            {
                int numNodes = (int)Math.Min(data.TotalNodes, int.MaxValue);
                int numElems = (int)Math.Min(data.Elements, int.MaxValue);
                provider.SetNodeIdsDeleted(numNodes, Enumerable.Range(0, numNodes).Select(k => (int)(nodeStart + k + 1)).ToArray());
                provider.SetElementIdsDeleted(numElems, Enumerable.Range(0, numElems).Select(k => (int)(elemStart + k + 1)).ToArray(),
                                              Enumerable.Repeat(bodyId, numElems).ToArray());
                provider.Reset();
            }
            if (state != null)
            {
                foreach (uint id in new[] { bodyId }.Concat(data.FaceIds).Concat(data.EdgeIds).Concat(data.VertexIds))
                {
                    if (state.isReferenceInitialized(id))
                    {
                        state.SetNeedsMeshed(id);
                        state.SetHasMeshData(id, false);
                    }
                }
            }
            return data;
        }

        private void TakeSnapshot()
        {
            foreach (uint key in _snapshots.Keys.Where(k => k > UndoKey).ToList())
            {
                _snapshots.Remove(key);
            }
            _snapshots[UndoKey] = CurrentSnapshot();
            UndoKey++;
        }

        private Snapshot CurrentSnapshot()
        {
            return new Snapshot
            {
                State = State == null ? null : State.Snapshot(),
                Meshes = Config == null ? null : Config.Snapshot(),
                Inputs = new Dictionary<uint, TopologyDriverInput>(_inputs)
            };
        }

        /// <summary>
        /// Goes back (or forward) to the state and meshes of an undo key. Unknown keys are ignored.
        /// </summary>
        private void Restore(uint undoKey, bool dropLater)
        {
            if (undoKey == UndoKey)
            {
                return;
            }
            Snapshot snapshot;
            if (!_snapshots.TryGetValue(undoKey, out snapshot))
            {
                return;
            }
            _snapshots[UndoKey] = CurrentSnapshot();
            HashSet<uint> parts = new HashSet<uint>(Config == null ? new uint[0] : Config.Meshes.Select(m => m.PartId));
            if (snapshot.State != null && State != null)
            {
                State.RestoreFrom(snapshot.State);
            }
            if (snapshot.Meshes != null && Config != null)
            {
                Config.Restore(snapshot.Meshes);
                parts.UnionWith(snapshot.Meshes.Keys);
            }
            _inputs.Clear();
            foreach (KeyValuePair<uint, TopologyDriverInput> pair in snapshot.Inputs)
            {
                _inputs.Add(pair.Key, pair.Value);
            }
            UndoKey = undoKey;
            if (dropLater)
            {
                foreach (uint key in _snapshots.Keys.Where(k => k >= undoKey).ToList())
                {
                    _snapshots.Remove(key);
                }
            }
            foreach (uint partId in parts)
            {
                FinishPartDisplay(partId, MessageSeverity.mSev_Data);
            }
        }

        public void DiscardMeshOperation(uint undoKey)
        {
            Restore(undoKey, true);
        }

        public void RevertMeshOperation(uint undoKey)
        {
            Restore(undoKey, false);
        }

        /// <summary>
        /// Commits the operations so far: the snapshots' meshes (mesh manager bit) and/or states (state manager bit) are dropped.
        /// </summary>
        public void SaveMeshOperation(uint fileManagerMask)
        {
            bool mesh = (fileManagerMask & (uint)FileManagerType.eMeshManager) != 0;
            bool stateBit = (fileManagerMask & (uint)FileManagerType.eStateManager) != 0;
            if (mesh && stateBit)
            {
                _snapshots.Clear();
                return;
            }
            foreach (Snapshot snapshot in _snapshots.Values)
            {
                if (mesh)
                {
                    snapshot.Meshes = null;
                }
                if (stateBit)
                {
                    snapshot.State = null;
                }
            }
        }

        public void Clear()
        {
            _inputs.Clear();
            _snapshots.Clear();
            _report.Clear();
            if (Config != null)
            {
                Config.ClearMesh(false);
            }
            AnsMeshControlColl controls = MeshingControls as AnsMeshControlColl;
            if (controls != null)
            {
                controls.Clear();
            }
        }

        /// <summary>
        /// Writes the global options, the topology inputs and (withMesh) the region meshes to MeshingDriverInput.bin,
        /// and the report to MeshingDriverReport.txt.
        /// </summary>
        public void WriteDriverInputFiles(string dirName, bool withMesh)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(dirName, InputFileName))))
            {
                writer.Write("MDI1");
                writer.Write(ProjectName ?? string.Empty);
                foreach (double value in new[] { FullAssemblyDiagonal, ActiveAssemblyDiagonal, MaxSizeSF, MinSizeSF, TransitionSF, ElementSize,
                                                 Relevance, MeshBasedDefeatureTol })
                {
                    writer.Write(value);
                }
                writer.Write(AdvancedSizeFunction);
                writer.Write(_inputs.Count);
                foreach (TopologyDriverInput input in _inputs.Values)
                {
                    writer.Write(input._RefId);
                    writer.Write(input._PartId);
                    writer.Write((int)input._MeshElemShapeOpt);
                    writer.Write((int)input._AdvSizeFunctionOpt);
                    writer.Write(input._MaxSizeSF);
                    writer.Write(input._MinSizeSF);
                    writer.Write(input._ElementSize);
                    writer.Write(input._Relevance);
                    writer.Write(input._KeepMidSideNodes);
                    writer.Write(input._MeshBasedDefeatureTol);
                }
                bool hasMesh = withMesh && Config != null;
                writer.Write(hasMesh);
                if (hasMesh)
                {
                    Config.Write(writer);
                }
            }
            File.WriteAllLines(Path.Combine(dirName, ReportFileName), _report);
        }

        public void ReadDriverInputFiles(string dirName, bool withMesh)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(dirName, InputFileName))))
            {
                if (reader.ReadString() != "MDI1")
                {
                    throw new InvalidDataException("Not a meshing driver input file.");
                }
                ProjectName = reader.ReadString();
                FullAssemblyDiagonal = reader.ReadDouble();
                ActiveAssemblyDiagonal = reader.ReadDouble();
                MaxSizeSF = reader.ReadDouble();
                MinSizeSF = reader.ReadDouble();
                TransitionSF = reader.ReadDouble();
                ElementSize = reader.ReadDouble();
                Relevance = reader.ReadDouble();
                MeshBasedDefeatureTol = reader.ReadDouble();
                AdvancedSizeFunction = reader.ReadUInt32();
                _inputs.Clear();
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    TopologyDriverInput input = new TopologyDriverInput
                    {
                        _RefId = reader.ReadUInt32(),
                        _PartId = reader.ReadUInt32(),
                        _MeshElemShapeOpt = (MeshElementShapeEnum)reader.ReadInt32(),
                        _AdvSizeFunctionOpt = (_SizeFunctionOption)reader.ReadInt32(),
                        _MaxSizeSF = reader.ReadDouble(),
                        _MinSizeSF = reader.ReadDouble(),
                        _ElementSize = reader.ReadDouble(),
                        _Relevance = reader.ReadDouble(),
                        _KeepMidSideNodes = reader.ReadInt32(),
                        _MeshBasedDefeatureTol = reader.ReadDouble()
                    };
                    _inputs[input._RefId] = input;
                }
                if (reader.ReadBoolean() && withMesh && Config != null)
                {
                    Config.Read(reader);
                }
            }
        }
    }
}
