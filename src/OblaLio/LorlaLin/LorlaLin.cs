/*
 * Wraps a selective meshing driver, its meshing state engine, region mesh configuration and mesh
 * display data behind ILorlaLin, building them per root assembly in InitializeDriver or restoring
 * them from disk in Read. A mesh run flows through UpdateMesh: it refreshes the driver, pushes
 * global size options, picks bodies that still need meshing, turns caller-supplied face, edge,
 * map, inflation, match and suppression settings into driver control records, runs the driver and
 * gathers messages and timing into one shared results object. Setter methods mark references
 * dirty, modified, suppressed or deleted between runs. Constructors also prepend tool folders to
 * the process path and install an assembly-resolve handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.AnsStdObjects;
using Ansys.Common.Interop.AnsysBRep;
using Ansys.Common.Interop.AnsysBRepTypes;
using Ansys.Common.Interop.AnsCoreObjects;
using Ansys.Common.Interop.DSObjectTypes;
using Ansys.Common.Interop.DSPartMgr;
using Ansys.Common.Interop.HydraMesh;
using Ansys.Common.Interop.idlDSLibrary;
using AnsysInterfaces.MeshModeler;
using LorlaLin;
using LorlaLin.Properties;
using Microsoft.Win32;
using OblaLio.AnsysMeshDisplay;
using OblaLio.AnsysModeling.ModelManager.QueryAlgorithm;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;


namespace OblaLio.LorlaLin
{
    /// <summary>
    /// Many members start by calling InitializeDriver when _meshDriver is null. InitializeDriver
    /// leaves the driver unset when there is no model manager, no document or no parts in the root
    /// assembly, so callers then either return quietly or throw NoNullAllowedException, depending
    /// on the member.
    /// </summary>
    public class LorlaLin : ILorlaLin
    {
        protected struct SizeControlParams
        {
            public int SizeMode;
            public double ElementSize;
            public int NumberDivision;
            public int Behavior;
            public int Bias;
        }

        /// <summary>
        /// One results object serves every run: UpdateMesh appends messages and elapsed time to it
        /// and returns this same instance, and GetVertexTopologyReferences adds failure messages to
        /// it while controls are being gathered.
        /// </summary>
        private IMeshingResults _meshingResults = new MeshingResults();
        /// <summary>
        /// Filled after a resume by UpdateMeshControlTrackerManagerAfterResume, which registers the
        /// parent part of every active body with it.
        /// </summary>
        private MeshControlTrackerManager _meshControlTrackerManager = new MeshControlTrackerManager();

        private IAnsysModelManager _modelManager;
        private ISelectiveMeshingDriver _meshDriver;
        private IRegionMeshConfig _regionMeshConfig;
        private IMeshingStateEngine _meshStateEngine;
        private IMeshingState _meshState;
        private AssemblyMeshDisplayData _meshDisplayData;
        private MeshingProgress _meshingProgress;

        /// <summary>
        /// Readonly and created in each constructor before the model manager is stored and before
        /// the driver exists; it receives a back reference to this instance.
        /// </summary>
        private readonly AnsysGlobalMeshOptions globalMeshOptions;
        public IAnsysGlobalMeshOptions GlobalMeshOptions { get { return globalMeshOptions; } }

        /// <summary>
        /// Backing cache for ANSYSInstallDir; it stays empty until a lookup succeeds, so failed
        /// lookups are repeated on the next access.
        /// </summary>
        private string _AnsysInstallDir;

        private IDynamicMeshRepairMessages _meshRepairMessages;

        private bool _meshingDone;
        private bool _mapMeshAutoFlag = true;
        private bool _wasPaused;
        /// <summary>
        /// Last undo key read from the driver. UpdateMesh, DeleteMesh (through UpdateUndoKey) and
        /// RollbackMesh refresh it, and CurrentMeshKey exposes it.
        /// </summary>
        private uint _undoMeshKey;
        /// <summary>
        /// Set to true when a run ends because the user interrupted it and to false after a run
        /// that finished; IsMeshingStateDirty reports dirty for as long as it is true, whatever the
        /// state engine says.
        /// </summary>
        private bool _needUpdateMesh;
        /// <summary>
        /// Both lists are filled by UpdatePartMeshDisplayData, and the delete list also by
        /// AddToposToDelete; HasCachedToposToProcess is true while either list holds anything.
        /// </summary>
        private readonly List<IEvaluation> _cachedTopos = new List<IEvaluation>();
        private readonly List<IAnsysTopologyReference> _toposToDelete = new List<IAnsysTopologyReference>();
        public IList<IEvaluation> CachedTopos { get { return _cachedTopos; } }
        public IList<IAnsysTopologyReference> ToposToDelete { get { return _toposToDelete; } }

        /// <summary>
        /// Body references grouped by part for a graphics refresh. This class only exposes the
        /// dictionary through BodyRefsByPartRefToUpdateGraphics; other code fills and reads it.
        /// </summary>
        protected readonly IDictionary<IAnsysPartReference, Set<IAnsysTopologyReference>>
            _bodyRefsByPartRefToUpdateGraphics = new Dictionary<IAnsysPartReference, Set<IAnsysTopologyReference>>();
        public IDictionary<IAnsysPartReference, Set<IAnsysTopologyReference>>
            BodyRefsByPartRefToUpdateGraphics { get { return _bodyRefsByPartRefToUpdateGraphics; } }

        /// <summary>
        /// Pending warning built by GetHoleRemovalRadiusForDriver while topologies are initialized.
        /// UpdateMesh moves it into the results and resets it to null, so one message gathers every
        /// affected face between two runs.
        /// </summary>
        IMeshingMessage ignoreHoleRemovalMsg;

        private ProgressPopupOptions _progressPopupOptions;
        private ProgressTrackerTask.Options _progressTrackerTaskPopupOptions;

        public IPmPartMgr PartMgr { get; set; }

        /// <summary>
        /// Static, so a handler attached here hears SignalModelModified from every instance; the
        /// event is raised with a null sender and empty arguments.
        /// </summary>
        public static event EventHandler MeshModelChanged;

        /// <summary>
        /// The path extension and the assembly-resolve handler are installed before
        /// InitializeDriver builds driver objects, so loads of those libraries can already reach
        /// the handler and the extended search path.
        /// </summary>
        public LorlaLin(IAnsysModelManager modelManager)
        {
            ExtendEnvironmentPath();
            ResolveMissingLibraries();
            globalMeshOptions = new AnsysGlobalMeshOptions(this);
            _modelManager = modelManager;
            InitializeDriver();
        }

        /// <summary>
        /// Same setup as the other constructor, but the driver, state and display objects come from
        /// the files in loadDir through Read instead of from InitializeDriver.
        /// </summary>
        public LorlaLin(string loadDir, IAnsysModelManager modelManager)
        {
            ExtendEnvironmentPath();
            ResolveMissingLibraries();
            globalMeshOptions = new AnsysGlobalMeshOptions(this);
            _modelManager = modelManager;
            Read(loadDir);
        }

        /// <summary>
        /// Static and backed by a singleton, so every instance of this class shares one manager.
        /// </summary>
        public static IHydraMeshMgr HydraMeshMgr
        {
            get { return Singleton<HydraMeshMgr>.Instance; }
        }

        public IRegionMeshConfig RegionMeshConfig
        {
            get { return _regionMeshConfig; }
        }

        public IMeshingStateEngine MeshStateEngine
        {
            get { return _meshStateEngine; }
        }

        public IMeshingResults Results
        {
            get { return _meshingResults; }
        }

        public IMeshControlTrackerManager MeshControlTrackerManager
        {
            get { return _meshControlTrackerManager; }
        }

        public IDynamicMeshRepairMessages MeshRepairMessages
        {
            get { return _meshRepairMessages; }
        }

        public bool MeshingDone
        {
            get { return _meshingDone; }
            set { _meshingDone = value; }
        }

        public bool NeedUpdateMesh
        {
            get { return _needUpdateMesh; }
            set { _needUpdateMesh = value; }
        }

        public bool MapMeshAutoFlag
        {
            get { return _mapMeshAutoFlag; }
            set { _mapMeshAutoFlag = value; }
        }

        public bool WasPaused
        {
            get { return _wasPaused; }
            // Setting true also flags an interrupt on the current progress object, if one exists;
            // setting false only clears the flag and does not resume anything.
            set
            {
                _wasPaused = value;
                if (value)
                {
                    if (_meshingProgress != null)
                    {
                        _meshingProgress.SetMeshingInterrupt();
                    }
                }
            }
        }

        public IMeshingStatistics MeshStatistics { get; private set; }
        public IMeshingMetrics MeshMetrics { get; private set; }

        private bool showAmiMeshQualityFlag;

        public bool ShowAmiMeshQualityFlag
        {
            get { return showAmiMeshQualityFlag; }
            set { showAmiMeshQualityFlag = value; }
        }

        private MetricTypeEnum metricType = MetricTypeEnum.Skewness;

        public MetricTypeEnum MetricType
        {
            get { return metricType; }
            set { metricType = value; }
        }

        public uint CurrentMeshKey
        {
            get { return _undoMeshKey; }
        }

        public IAnsysModelManager ModelManager
        {
            get { return _modelManager; }
        }

        public IMeshingProgress MeshingProgress
        {
            get { return _meshingProgress; }
            // The setter casts to the concrete MeshingProgress type, so any other IMeshingProgress
            // implementation raises InvalidCastException; null passes through and clears the
            // field.
            set
            {
                _meshingProgress = (MeshingProgress) value;
            }
        }

        public IAssemblyMeshDisplayData MeshDisplayData
        {
            get
            {
                return _meshDisplayData;
            }
        }

        public ProgressPopupOptions ProgressPopupOptions
        {
            get {return _progressPopupOptions; }
            set { _progressPopupOptions = value; }
        }

        public ProgressTrackerTask.Options ProgressTrackerTaskOptions
        {
            get {return _progressTrackerTaskPopupOptions; }
            set { _progressTrackerTaskPopupOptions = value; }
        }

        /// <summary>
        /// Builds the whole driver graph for the root assembly in a fixed order: repair messages,
        /// driver and part manager, meshing context, state engine and state, region configuration,
        /// display data, statistics, metrics, controls and translation service. Calling it again
        /// replaces the driver, region configuration and display data but reuses an existing state
        /// engine and repair message object.
        /// </summary>
        public void InitializeDriver()
        {
            // With no model or document there is nothing to mesh; every field stays as it was, so
            // IsInitialized keeps reporting false.
            if (_modelManager == null || _modelManager.Document == null)
            {
                return;
            }

            // Created before the parts check, so repair messages exist even for an empty assembly
            // where no driver is built.
            _meshRepairMessages = _meshRepairMessages ?? new DynamicMeshRepairMessages(_modelManager);
            // Parts are read from the root assembly only; an assembly with zero parts leaves
            // _meshDriver null and later callers react to that.
            IPmPartColl parts = _modelManager.PartManager.get_AssemblyById(_modelManager.RootAssembly.Id).get_Parts(1);
            if (parts.Count == 0)
            {
                return;
            }

            _meshDriver = new SelectiveMeshingDriver
            {
                MeshingDriverMode = 3
            };

            _meshDriver.SetPmPartManager(_modelManager.PartManager, _modelManager.RootAssembly.Id);

            // The context keys all later state lookups: its configuration id is the root assembly
            // id and its mesh id is the constant 1. Write saves exactly these two values and Read
            // restores them.
            _meshDriver.MeshingContext = new _MeshingContext {_ConfigId = _modelManager.RootAssembly.Id, _MeshId = 1};

            // An existing state engine is kept, so state recorded before a re-initialization
            // survives; only a missing one is created with the current part manager.
            _meshStateEngine = _meshStateEngine ?? new MeshingStateEngine {PmPartMgr = _modelManager.PartManager};
            // The state must be initialized for this context before GetMeshingState is asked for
            // it, and the driver receives that same state object below.
            _meshStateEngine.InitializeMeshingState(_meshDriver.MeshingContext);
            _meshState = _meshStateEngine.GetMeshingState(_meshDriver.MeshingContext);

            _meshDriver.MeshingState = _meshState;

            // The chained assignment gives the driver and the field one new RegionMeshConfig,
            // replacing any earlier configuration.
            _meshDriver.HydraRegionMeshConfig = _regionMeshConfig = new RegionMeshConfig();
            _regionMeshConfig.Id = _modelManager.RootAssembly.Id;
            _regionMeshConfig.SetPartManager(_modelManager.RootAssembly.Id, _modelManager.PartManager);

            // Display data needs both the region configuration and the meshing state, so it is
            // built after them and then registered as display provider on the configuration and on
            // the driver.
            _meshDisplayData = new AssemblyMeshDisplayData(_modelManager, this, _regionMeshConfig, _meshState);
            _regionMeshConfig.DisplayMeshProvider = _meshDisplayData;
            MeshStatistics = new MeshStatistics(_regionMeshConfig, _modelManager);
            MeshMetrics = new MeshMetrics(_regionMeshConfig, _modelManager, this);
            _meshDriver.DisplayMeshModProvider = _meshDisplayData;

            // Starts with an empty control collection; CollectAllAnsMeshControl fills whatever
            // collection the driver holds, and UpdateMesh empties it after each run.
            _meshDriver.MeshingControls = new AnsMeshControlColl();
            _meshDriver.ProjectName = "AIMPrepPost - OblaLio";
            _meshDriver.MeshingDriverMode = 3;
            _meshDriver.UndoKey = 1;

            //set the message translation service
            _meshDriver.TranslationService = new MessageTranslationService();

            // Removing the handler before adding it keeps a single subscription from this instance
            // to the static event, even when InitializeDriver or Read runs several times.
            NominalBody.NominalBodyCopied -= NominalBodyOnNominalBodyCopied;
            NominalBody.NominalBodyCopied += NominalBodyOnNominalBodyCopied;
        }

        /// <summary>
        /// Runs when a nominal body is copied. The copy receives the source body's mesh settings
        /// and mesh, every face pair in e.MapTable receives the same treatment, and face and edge
        /// pairs are gathered into one-to-one maps that are then handed over so mesh controls on
        /// the source topology also apply to the copies.
        /// </summary>
        private void NominalBodyOnNominalBodyCopied(object sender, NominalBodyCopiedEventArgs e)
        {
            INominalBody copyBody = e.CopyBody;
            INominalBody nomBody = e.NomBody;
            IDictionary<IEvaluation, IEvaluation> evalMap = e.MapTable;
            Dictionary<INominalFace, HashSet<INominalFace>> fMap = new Dictionary<INominalFace, HashSet<INominalFace>>();
            Dictionary<INominalEdge, HashSet<INominalEdge>> eMap = new Dictionary<INominalEdge, HashSet<INominalEdge>>();
            // Body-level settings are transferred before the mesh is propagated, and this body
            // step runs before any face is handled.
            AnsysMeshSettingsTransferHelper.TransferMeshBodySettings(nomBody, new List<INominalBody> { copyBody });
            AnsysMeshSettingsTransferHelper.PropagateMesh(nomBody, new List<INominalBody> { copyBody },
                this);
            // Each entry maps a source evaluation to its copy; an entry that is neither a face nor
            // an edge is ignored.
            foreach (var pair in evalMap)
            {
                if (pair.Key is INominalFace)
                {
                    INominalFace sourceFace = pair.Key as INominalFace;
                    INominalFace copyFace = pair.Value as INominalFace;
                    AnsysMeshSettingsTransferHelper.TransferMeshFaceSettings(sourceFace, new List<INominalFace> { copyFace });
                    AnsysMeshSettingsTransferHelper.PropagateMesh(sourceFace, new List<INominalFace> { copyFace }, this);
                    fMap.Add(sourceFace, new HashSet<INominalFace> { copyFace });
                }
                // Edges get no settings or mesh of their own here; they are only recorded so the
                // control transfer below can map them.
                if (pair.Key is INominalEdge)
                {
                    INominalEdge nomEdge = pair.Key as INominalEdge;
                    INominalEdge copyEdge = pair.Value as INominalEdge;
                    eMap.Add(nomEdge, new HashSet<INominalEdge> { copyEdge });
                }
            }
            // Runs once after the loop, when both maps are complete, so a control spanning several
            // faces or edges sees every copy at once.
            AnsysMeshControlTransferHelper.TransferMeshControls(fMap, eMap);
        }

        /// <summary>
        /// Any previous progress object is released first so its provider link is cleared before
        /// the new object replaces it.
        /// </summary>
        public void InitializeProgress()
        {
            if (_meshingProgress != null)
            {
                CleanupProgress();
            }

            _meshingProgress = new MeshingProgress();
        }

        /// <summary>
        /// Clears the provider link before dropping the reference; UpdateMesh and
        /// RemoveUnMeshedTopology read that provider, and RemoveUnMeshedTopology returns early once
        /// the field is null.
        /// </summary>
        public void CleanupProgress()
        {
            if (_meshingProgress != null)
            {
                _meshingProgress.MeshingProgressProvider = null;
                _meshingProgress = null;
            }
        }

        /// <summary>
        /// True when a driver exists and holds either an assembly mesh or a region configuration; a
        /// driver built by InitializeDriver always has the configuration set.
        /// </summary>
        public bool IsInitialized
        {
            get { return _meshDriver != null && (_meshDriver.AssemblyMesh != null || _meshDriver.HydraRegionMeshConfig != null); }
        }

        /// <summary>
        /// Lazily builds the driver and then refreshes it with the given update type. With
        /// intializeOnly a model that still cannot produce a driver is skipped quietly; otherwise a
        /// missing driver is an error.
        /// </summary>
        public void RefreshDriver(UpdateStateType state = UpdateStateType.UpdateState, bool intializeOnly = false)
        {
            if (_meshDriver == null)
            {
                InitializeDriver();
            }

            if (intializeOnly && _meshDriver == null)
            {
                return;
            }

            if (_meshDriver == null)
            {
                throw new NoNullAllowedException("Operation could not be completed due to an internal error.");
            }

            // Driver failures are wrapped in ApplicationException with the original as inner
            // exception, so callers catch one type.
            try
            {
                _meshDriver.Refresh(state);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Meshing driver refresh failed!", ex);
            }
        }

        public IMeshingResults GetMeshResults()
        {
            return _meshingResults;
        }

        /// <summary>
        /// Refreshes only the topology tree of the current state; it requires InitializeDriver or
        /// Read to have run, otherwise it throws.
        /// </summary>
        public void RefreshMeshStateTopologyTree()
        {
            if (_meshState == null)
            {
                throw new NoNullAllowedException("Operation could not be completed due to an internal error.");
            }
            try
            {
                _meshState.Refresh(UpdateStateType.UpdateTopologyTree);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Meshing state refresh failed!", ex);
            }
        }

        /// <summary>
        /// Returns a reference for every root assembly part that the meshing state has initialized
        /// but not meshed. It reads _meshState without a null check, so the driver must be
        /// initialized first.
        /// </summary>
        public ICollection<IAnsysPartReference> GetUpdatedPartRefs()
        {
            IPmPartColl parts = _modelManager.PartManager.get_AssemblyById(_modelManager.RootAssembly.Id).get_Parts(1);
            Collection<IAnsysPartReference> partRefs = new Collection<IAnsysPartReference>();
            // Part collections here are indexed from 1 up to and including Count.
            for (uint i = 1; i <= parts.Count; i++)
            {
                IPmPart part = parts[i];
                if (_meshState.isReferenceInitialized(part.Id) && !_meshState.isMeshed(part.Id))
                {
                    IAnsysPartReference partRef = _modelManager.QueryHelper.GetPartReferenceById(part.Id);
                    partRefs.AddUnique(partRef);
                }
            }
            return partRefs;
        }

        /// <summary>
        /// Sends one topology to the driver with sizing inputs resolved from its own settings and
        /// the parent settings. A null reference or a reference id of 0 is skipped without error,
        /// but a driver that cannot be created throws.
        /// </summary>
        public void InitializeTopologyForMesh
            (IAnsysTopologyReference topoToMeshId, bool isSolid, IAnsysMeshSettingsParameters globalMeshSettings,
             IAnsysMeshSettingsParameters topoSettings
                )
        {
            if (_meshDriver == null)
            {
                InitializeDriver();
            }

            if (_meshDriver == null)
            {
                throw new NoNullAllowedException("Settings: Operation could not be completed due to an internal error.");
            }

            if (topoToMeshId == null)
            {
                return;
            }

            if (topoToMeshId.ReferenceId == 0u)
            {
                return;
            }

            // GetTopologyDriverInputForEntity may throw ArgumentException when a required setting
            // is missing in both settings objects; in that case the driver is not called.
            _meshDriver.InitializeTopology(GetTopologyDriverInputForEntity(topoToMeshId, isSolid, globalMeshSettings, topoSettings));
        }

        /// <summary>
        /// Runs one selective meshing pass. The progress object must already exist and its
        /// MeshingProgressProvider must be a MeshingProgressData, because both are cast and written
        /// without checks before meshing starts. Afterwards the controls are cleared, repair
        /// messages are updated from the state, elapsed time is recorded and the interrupt flag
        /// decides NeedUpdateMesh. The returned object is the shared results instance, holding
        /// messages from earlier runs as well.
        /// </summary>
        public IMeshingResults UpdateMesh
            (
            ICollection<IAnsysTopologyReference> modifiedVertices,
            ICollection<IAnsysTopologyReference> deletedVertices,
            double assemblyDiagonal,
            IAnsysMeshSettingsParameters globalMeshSettings,
            IDictionary<IAnsysTopologyReference, IAnsysMeshSettingsParameters> bodiesToSettings,
            IDictionary<IAnsysTopologyReference, IAnsysMeshSettingsParameters> facesToSettings,
            IDictionary<IAnsysMeshEdgeControlParameters, ICollection<IAnsysTopologyReference>> edgesToControls,
            IDictionary<IAnsysMeshFaceControlParameters, ICollection<IAnsysTopologyReference>> facesToControls,
            IDictionary<IAnsysMeshBodyControlParameters, ICollection<IAnsysTopologyReference>> bodiesToControls,
            IDictionary<IAnsysMeshFaceStyleControlParameters, IMapMeshingCollection> facesToMapControls,
            IDictionary<IAnsysMeshBoundaryLayersControlParameters, IBoundaryLayersControlCollection> mapBoundaryLayersControls,
            IDictionary<IAnsysMeshMatchControlParameters, IMatchControlCollection> mapMatchControls,
            IDictionary<uint, ICollection<IAnsysTopologyReference>> mapPartIdsToSuppressedTopos
            )
        {
            if (_meshDriver == null)
            {
                InitializeDriver();
            }

            if (_meshDriver == null)
            {
                throw new NoNullAllowedException("Meshing operation could not be completed due to an internal error.");
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();

            // The refresh runs before the body scan so the state flags read below reflect the
            // current geometry.
            RefreshDriver();
            ICollection<uint> partsToMesh = new Collection<uint>();
            // With null global settings this returns at once and the driver keeps the values it
            // already had.
            CollectGlobalMeshOptionsForMeshingDriver(assemblyDiagonal, globalMeshSettings);
            var isSolidBodyTypeMap = new Dictionary<IAnsysTopologyReference, bool>();
            IPmPartColl parts = _modelManager.PartManager.get_AssemblyById(_modelManager.RootAssembly.Id).get_Parts(1);
            for (uint i = 1; i <= parts.Count; i++)
            {
                IPmPart part = parts[i];
                IABrBRep bRep = part.BRep as IABrBRep;
                if (bRep == null)
                {
                    throw new NullReferenceException(string.Format("BRep for part with Id {0} was null", part.Id));
                }
                IABrSurfaceBodyColl bodies = bRep.Bodies;
                for (uint j = 1; j <= bodies.Count; j++)
                {
                    // Body ids from the BRep are local to the part; GetReferenceId turns them into
                    // the reference ids the meshing state is keyed by.
                    uint bodyId = part.GetReferenceId(bodies[j].Id);
                    // A part is queued when any of its bodies is unmeshed, unsuppressed and
                    // active, and either not failed, or failed but dirty again. Example: an active
                    // failed body that nobody changed is skipped; once SetEntityListToModified
                    // marks it dirty it qualifies and its part is queued.
                    if ((!_meshState.isMeshed(bodyId)) && !_meshState.isSuppressed(bodyId) && _meshState.isActive(bodyId) &&
                        !_meshState.isFailed(bodyId) ||
                        !_meshState.isMeshed(bodyId) && _meshState.isFailed(bodyId) && _meshState.isDirty(bodyId) && !_meshState.isSuppressed(bodyId) && _meshState.isActive(bodyId))
                    {
                        partsToMesh.AddUnique(part.Id);
                    }

                    // Every body is recorded, queued or not, as solid or sheet;
                    // CollectAllAnsMeshControl looks these flags up to choose the face-style
                    // subtype. Dictionary.Add throws if the same reference appears twice.
                    var isSolidBody = bodies[j].Type == eABrTopoType.eABrSolidBody;
                    isSolidBodyTypeMap.Add(_modelManager.QueryHelper.GetTopologyReferenceById(bodyId), isSolidBody);

                    IAnsysMeshSettingsParameters sizeParams;
                    bodiesToSettings.TryGetValue(_modelManager.QueryHelper.GetTopologyReferenceById(bodyId), out sizeParams);
                }
            }

            // Collects the warning built by earlier InitializeTopologyForMesh calls; the global
            // options step above never adds to it, because it passes no topology reference.
            if (ignoreHoleRemovalMsg != null)
            {
                _meshingResults.AddMessage(ignoreHoleRemovalMsg);
                ignoreHoleRemovalMsg = null;
            }

            _meshDriver.ProjectName = "AIMPrepPost - OblaLio";

            //set meshed graphics and data
            _meshDisplayData.CollectingNewPartIds = true;

            //set meshing controls
            CollectAllAnsMeshControl(partsToMesh, bodiesToControls, facesToControls, edgesToControls, facesToMapControls, mapBoundaryLayersControls
                , mapMatchControls, mapPartIdsToSuppressedTopos, isSolidBodyTypeMap);

            // when meshing progress is available, set up event handling for progress to update it 
            // or might have been initialized already since this is setup in ExecuteMeshing method
            ((MeshingProgressData)_meshingProgress.MeshingProgressProvider).MeshingProgress = _meshingProgress;
            ((MeshingProgressData)_meshingProgress.MeshingProgressProvider).PartsToMesh = partsToMesh;
            _meshDriver.MeshingProgress = _meshingProgress;
            // The driver meshes only what the state marks as needing it, using the controls just
            // installed and reporting through the progress object.
            _meshDriver.ExecuteSelectiveMeshing();

            // Emptying the controls after the run means the next UpdateMesh rebuilds them from its
            // own arguments instead of adding to stale records.
            IAnsMeshControlColl meshingControls = _meshDriver.MeshingControls as IAnsMeshControlColl;
            if (meshingControls != null)
            {
                meshingControls.Clear();
            }

            // Repair messages are rebuilt from the state after meshing, so they describe the
            // outcome of this run.
            _meshRepairMessages.UpdateMessages(_meshState);

            // The measured time covers driver creation, refresh, option and control collection,
            // meshing and the message update, not only the meshing call.
            sw.Stop();
            _meshingResults.AddMeshUpdateInfo(sw.Elapsed);
            // An interrupted run adds a stopped-by-user message and leaves NeedUpdateMesh true, so
            // IsMeshingStateDirty keeps asking for another run.
            if (_meshingProgress != null && _meshingProgress.IsMeshingInterrupted())
            {
                _meshingResults.AddMessage(Resources.Meshing_Stopped_By_User);
                _needUpdateMesh = true;
            }
            else
            {
                _needUpdateMesh = false;
            }

            // The driver's undo key after the run becomes CurrentMeshKey, which callers can later
            // pass to RollbackMesh or DiscardMeshOperation.
            _undoMeshKey = _meshDriver.UndoKey;
            return _meshingResults;
        }

        public void AddToposToDelete(ICollection<IAnsysTopologyReference> deleteTopos)
        {
            _toposToDelete.AddUnique(deleteTopos);
        }

        /// <summary>
        /// True while either the cached evaluations or the references awaiting deletion are
        /// non-empty.
        /// </summary>
        public bool HasCachedToposToProcess
        {
            get
            {
                if (_cachedTopos.Any())
                {
                    return true;
                }
                return _toposToDelete.Any();
            }
        }

        /// <summary>
        /// Builds one driver reference record per topology, using the reference id and the part id
        /// as secondary id, informs repair messages, then asks the driver to delete meshes on those
        /// records and stores the new undo key.
        /// </summary>
        public void DeleteMesh(ICollection<IAnsysTopologyReference> topologyReferencesToDelete)
        {
            HashSet<DSRefData> refDataToDelete = new HashSet<DSRefData>();
            foreach (IAnsysTopologyReference topoRef in topologyReferencesToDelete)
            {
                DSRefData refData = new DSRefData
                {
                    m_id = topoRef.ReferenceId,
                    m_secondaryId = topoRef.PartId
                };
                // Faces and bodies get their own record types; any other topology type keeps the
                // default type value of the record.
                switch (topoRef.TopologyType)
                {
                    case eTopologyType.Face:
                        refData.m_type = DSRefType.DS_REF_TYPE_FACE;
                        break;
                    case eTopologyType.Body:
                        refData.m_type = DSRefType.DS_REF_TYPE_COMPOUND;
                        break;
                }
                refDataToDelete.AddUnique(refData);
            }

            // Repair messages are informed before the driver deletes anything, while the state
            // still holds the old flags.
            if (_meshRepairMessages != null)
            {
                _meshRepairMessages.RepairedTopolgy(topologyReferencesToDelete, _meshState);
            }

            if (_meshDriver != null)
            {
                // When there is no driver nothing is deleted, but UpdateUndoKey still runs and
                // also returns without change.
                _meshDriver.DeleteMeshOnTopology((uint) refDataToDelete.Count, refDataToDelete.ToArray());
            }

            UpdateUndoKey();
        }

        public void UpdateUndoKey()
        {
            if (_meshDriver == null)
            {
                return;
            }
            _undoMeshKey = _meshDriver.UndoKey;
        }

        /// <summary>
        /// Discards a recorded operation by key only when the driver is fully initialized;
        /// otherwise the call does nothing.
        /// </summary>
        public void DiscardMeshOperation(uint meshKey)
        {
            if (!IsInitialized)
            {
                return;
            }

            _meshDriver.DiscardMeshOperation(meshKey);
        }

        /// <summary>
        /// A null reference gives null; otherwise the uint overload creates or fetches the display
        /// data for that part id.
        /// </summary>
        public IAnsysBodyMesh GetPartMeshDisplayData(IAnsysPartReference partRef)
        {
            if (partRef == null)
            {
                return null;
            }

            return GetPartMeshDisplayData(partRef.Id);
        }

        /// <summary>
        /// Only display data that also implements IPartDisplayMeshModProvider can be finished;
        /// other data, or none, is ignored.
        /// </summary>
        public void PartMeshDisplayFinish(IAnsysPartReference partReference, MessageSeverity messageSeverity)
        {
            IPartDisplayMeshModProvider displayMeshModProvider = GetPartMeshDisplayData(partReference) as IPartDisplayMeshModProvider;
            if (displayMeshModProvider == null)
            {
                return;
            }
            displayMeshModProvider.Finish(messageSeverity);
        }

        /// <summary>
        /// Moves mesh display data from a part that was replaced to the part ids of the updated
        /// bodies, queues those bodies for later processing, and finally removes the old part
        /// reference from the meshing state.
        /// </summary>
        public void UpdatePartMeshDisplayData(IAnsysPartReference oldPartRef, ICollection<IAnsysTopologyReference> updatedBodyRefs)
        {
            if (_meshDriver == null)
            {
                InitializeDriver();
            }

            // Once one body's part id is moved successfully, this flag stays true, so that body
            // and every later body in the loop are queued even if their own update fails.
            bool replace = false;
            foreach (IAnsysTopologyReference topoRef in updatedBodyRefs)
            {
                bool ok;
                _meshDisplayData.UpdatePartId(oldPartRef.Id, topoRef.PartId, out ok);
                if (ok)
                {
                    replace = true;
                }

                if (replace)
                {
                    IEvaluation eval = _modelManager.QueryHelper.GetEvaluationFromTopologyReference(topoRef);
                    // Evaluations are cached only when the test tools option is on and an
                    // evaluation is found; otherwise the reference itself goes to the delete list.
                    if (eval != null && IncubatorOptions.AnsysMeshingTestTools)
                    {
                        CachedTopos.AddUnique(eval);
                    }
                    else
                    {
                        ToposToDelete.AddUnique(topoRef);
                    }
                }
            }

            // Deleted after the loop so every UpdatePartId call above still finds the old part id.
            _meshState.DeleteReference(oldPartRef.Id);
        }

        /// <summary>
        /// The driver is created first if needed, because the display data object only exists after
        /// InitializeDriver or Read.
        /// </summary>
        public IAnsysBodyMesh GetPartMeshDisplayData(uint partId)
        {
            if (_meshDriver == null)
            {
                InitializeDriver();
            }

            IAnsysBodyMesh bodyMesh;
            _meshDisplayData.CreateMeshDisplayData(partId, out bodyMesh);
            return bodyMesh;
        }

        /// <summary>
        /// Sets the global state to need meshed
        /// </summary>
        public void SetGlobalStateToNeedsMeshed()
        {
            // Does nothing until both the state engine and the model manager exist; the whole root
            // assembly configuration is marked, not single bodies.
            if (_meshStateEngine != null && _modelManager != null)
            {
                _meshStateEngine.SetConfigurationToNeedsMeshed(_modelManager.RootAssembly.Id);
            }
        }

        /// <summary>
        /// Reports whether another mesh run is needed: an unfinished previous run counts as dirty,
        /// and so does an active configuration that needs meshing while the configuration as a
        /// whole is not in the updated state.
        /// </summary>
        public bool IsMeshingStateDirty()
        {
            // Uses IsInitialized rather than a null check, so a driver without mesh and
            // configuration also triggers initialization.
            if (!IsInitialized)
            {
                InitializeDriver();
            }

            if (_meshState == null)
            {
                return false;
            }

            if (NeedUpdateMesh)
            {
                return true;
            }

            if ((_meshState.GetActiveConfigurationState() == _MeshingProcessState.eActiveMeshingStateNeedsMeshed)
                && (_meshState.GetConfigurationState() != _MeshingProcessState.eActiveMeshingStateUpdated))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false while there is no meshing state, so callers cannot tell an uninitialized
        /// module from an unmeshed topology; the same holds for the three checks below.
        /// </summary>
        public bool IsTopologyMeshed(IAnsysTopologyReference topologyReference)
        {
            if (_meshState == null)
            {
                return false;
            }
            return _meshState.isMeshed(topologyReference.ReferenceId);
        }

        public bool IsTopologyDirty(IAnsysTopologyReference topologyReference)
        {
            if (_meshState == null)
            {
                return false;
            }
            return _meshState.isDirty(topologyReference.ReferenceId);
        }

        public bool IsTopologyFailed(IAnsysTopologyReference topologyReference)
        {
            if (_meshState == null)
            {
                return false;
            }
            return _meshState.isFailed(topologyReference.ReferenceId);
        }

        public bool IsActiveMeshBody(IAnsysTopologyReference bodyReference)
        {
            if (_meshState == null)
            {
                return false;
            }
            return _meshState.isActive(bodyReference.ReferenceId);
        }

        /// <summary>
        /// Both a missing state and a null reference give false; true needs the reference to be
        /// active and to carry mesh data.
        /// </summary>
        public bool IsActiveAndHasMesh(IAnsysTopologyReference topologyReference)
        {
            if (_meshState == null)
            {
                return false;
            }
            if (topologyReference == null)
            {
                return false;
            }
            return _meshState.isActive(topologyReference.ReferenceId) && _meshState.hasMeshData(topologyReference.ReferenceId);
        }

        /// <summary>
        /// Asks the state to write its own log and maps the outcome to one of three resource
        /// strings: invalid state, logging error or success.
        /// </summary>
        public string WriteMeshingStateLog()
        {
            if (_meshState == null)
            {
                return Resources.InvalidMeshingState;
            }

            try
            {
                _meshState.LogMeshingStateInfo();
            }
            catch (Exception)
            {
                return Resources.ErrorLoggingMeshingState;
            }

            return Resources.MeshingStateLoggingSuccess;
        }

        /// <summary>
        /// With no bodies, the whole region configuration writes one log and the count in the
        /// message is 1. Otherwise each distinct part of the given bodies writes its own log, and
        /// the message counts successes and failures.
        /// </summary>
        public string WriteRegionMeshLogFile(ICollection<IAnsysTopologyReference> bodyReferences, LogFileTypeEnum fileType)
        {
            if (_regionMeshConfig == null)
            {
                return Resources.InvalidRegionMesh;
            }

            if (!bodyReferences.Any())
            {
                try
                {
                    _regionMeshConfig.WriteLogFile("", fileType);
                }
                catch (Exception)
                {
                    return string.Format(Resources.RegionMeshLogError, 1);
                }

                return string.Format(Resources.RegionMeshLoggingSuccess, 1);
            }

            // Several bodies on one part collapse to one part id, so each part's region mesh is
            // logged once.
            HashSet<uint> partIds = new HashSet<uint>(bodyReferences.Select(bodyRef => bodyRef.PartId));
            List<IRegionMesh> regionMeshes = new List<IRegionMesh>();
            foreach (uint partId in partIds)
            {
                IRegionMesh regionMesh = null;
                // A part without region mesh, or one whose lookup throws, is dropped; if that
                // leaves none the result is the invalid-region-mesh message.
                try
                {
                    regionMesh = _regionMeshConfig.GetRegionMesh(partId);
                }
                catch (Exception)
                {
                    regionMesh = null;
                }

                if (regionMesh != null)
                {
                    regionMeshes.Add(regionMesh);
                }
            }

            if (!regionMeshes.Any())
            {
                return Resources.InvalidRegionMesh;
            }

            int count = 0;
            foreach (IRegionMesh rm in regionMeshes)
            {
                try
                {
                    rm.WriteLogFile("", fileType);
                }
                catch (Exception)
                {
                    count++;
                }
            }

            // Example: three region meshes where one write throws give the success text with 2
            // followed by the error text with 1.
            string result = string.Format(Resources.RegionMeshLoggingSuccess, regionMeshes.Count - count);
            if (count > 0)
            {
                result += " " + string.Format(Resources.RegionMeshLogError, count);
            }

            return result;
        }

        /// <summary>
        /// Writes nothing and always returns the same success text.
        /// </summary>
        public string WriteAssemblyMeshFile()
        {
            return "Success.";
        }

        #region Helpers like: Get*(), Is*(), Has*(), Was*(), Helper*()

        /// <summary>
        /// Copies assembly-wide sizing options into driver properties. Missing optional values
        /// become 0, an unset size function counts as Adaptive, proximity defaults apply only to
        /// size functions that use them, and inflation options come from user settings rather than
        /// from the parameters.
        /// </summary>
        private void CollectGlobalMeshOptionsForMeshingDriver(double assemblyDiagonal, IAnsysMeshSettingsParameters globalParameters)
        {
            if (globalParameters == null)
            {
                // use default values in meshing driver
                return;
            }

            // The same diagonal is used for the full and the active assembly.
            _meshDriver.FullAssemblyDiagonal = assemblyDiagonal;
            _meshDriver.ActiveAssemblyDiagonal = assemblyDiagonal;
            _meshDriver.MaxSizeSF = globalParameters.MaximumSize.HasValue
                ? globalParameters.MaximumSize.Value : 0;
            _meshDriver.TransitionSF = globalParameters.GrowthRate.HasValue
                ? globalParameters.GrowthRate.Value : 0;
            _meshDriver.NumCellGapSF = (uint)(globalParameters.NumberOfCellsAcrossGap.HasValue
                                          ? (int)globalParameters.NumberOfCellsAcrossGap.Value : 0);
            _meshDriver.SmoothingOption = (uint) (globalParameters.Smoothing.HasValue
                                               ? (int)globalParameters.Smoothing.Value : 0);

            // The size function chosen here also decides below whether the element size comes from
            // the adaptive seed or from the maximum face size.
            SizeFunctionType sizeFunction = globalParameters.SizeFunction.HasValue
                                                ? globalParameters.SizeFunction.Value : SizeFunctionType.Adaptive;
            _meshDriver.AdvancedSizeFunction = (uint) sizeFunction;
            _meshDriver.UseFixedSFForSheets = globalParameters.UseFixedSizeFunctionForSheets.HasValue &&
                                              globalParameters.UseFixedSizeFunctionForSheets.Value;
            // Adaptive sizing ignores the curvature angle: the angle is 0, and relevance is the
            // resolution minus 1, so a resolution of 4 gives 3, while an unset resolution gives 0.
            if (sizeFunction == SizeFunctionType.Adaptive)
            {
                _meshDriver.ElementSize = GetAdaptiveElementSeedSizeForDriver(globalParameters, null);
                _meshDriver.SpanningAngleSF = 0.0;
                _meshDriver.Relevance = globalParameters.AdaptiveResolution.HasValue
                    ? globalParameters.AdaptiveResolution.Value - 1.0 : 0;
            }
            else
            {
                _meshDriver.ElementSize = globalParameters.MaximumFaceSize.HasValue
                    ? globalParameters.MaximumFaceSize.Value : 0;
                _meshDriver.SpanningAngleSF = globalParameters.CurvatureNormalAngle.HasValue
                    ? globalParameters.CurvatureNormalAngle.Value : 0;
            }
            // Set for every size function first; the proximity branch below then replaces it with
            // the proximity minimum size.
            _meshDriver.MinSizeSF = globalParameters.MinimumSize.HasValue
                ? globalParameters.MinimumSize.Value : 0;
            
            _meshDriver.ProximityMinSizeSF = globalParameters.ProximityMinimumSize.HasValue
                ? globalParameters.ProximityMinimumSize.Value : 0;

            if (sizeFunction == SizeFunctionType.Proximity)
            {
                _meshDriver.MinSizeSF = globalParameters.ProximityMinimumSize.HasValue
                    ? globalParameters.ProximityMinimumSize.Value : 0;
            }

            // Unset sources and direction fall back to 1 and 2 for these two size functions only;
            // the other functions leave the driver values as they were.
            if (sizeFunction == SizeFunctionType.Proximity || sizeFunction == SizeFunctionType.Enum)
            {
                _meshDriver.ProximitySourceType = globalParameters.ProximitySizeFunctionSources.HasValue
                                                  ? (int)globalParameters.ProximitySizeFunctionSources.Value
                                                  : 1;
                _meshDriver.ProximityOrientation = globalParameters.ProximityDirection.HasValue
                                                     ? (int)globalParameters.ProximityDirection.Value : 2;
            }

            // Inflation values are taken from user settings for every run, independent of
            // globalParameters.
            _meshDriver.InflationUsePostSmoothing = (uint) UserSettings.Default.InflationSettings.DefaultUsePostSmoothing;
            _meshDriver.InflationSmoothingIterations = UserSettings.Default.InflationSettings.DefaultSmoothIteration;
            _meshDriver.InflationAspectRatio = UserSettings.Default.InflationSettings.DefaultAspectRatio;
            _meshDriver.InflationGapFactor = UserSettings.Default.InflationSettings.DefaultGapFactor;
            _meshDriver.InflationMaximumAngle = UserSettings.Default.InflationSettings.DefaultMaxAngle;
            _meshDriver.InflationFilletRatio = UserSettings.Default.InflationSettings.DefaultFilletRatio;
            _meshDriver.InflationExpansionType = (uint) UserSettings.Default.InflationSettings.DefaultGrowthRateType;
            _meshDriver.InflationCollisionAvoidanceMethod = (uint) UserSettings.Default.InflationSettings.DefaultCollisionAvoidance;
            _meshDriver.InflationFixFirstLayer = (uint) UserSettings.Default.InflationSettings.DefaultFixFirstLayer;

            // The global settings act as the only source here, because no body settings are
            // passed.
            _meshDriver.ShapeChecking = GetShapeCheckingForDriver(globalParameters, null);
            _meshDriver.TriangleSurfaceMeshType = globalParameters.PatchConformingTriangleSurfaceMesher.HasValue
                                                      ? (uint)globalParameters.PatchConformingTriangleSurfaceMesher
                                                      : 0;
            // Unset and false both give 0u, and only an explicit true gives 1u.
            _meshDriver.StraightSidedElements = globalParameters.ForceStraightEdgeSides.HasValue
                                                    ? globalParameters.ForceStraightEdgeSides.Value ? 1u : 0u
                                                    : 0;
            // Called without topology and as a non-solid, non-face target, so neither the
            // solid-body shortcut nor the face warning applies; the result is the tolerance when
            // hole removal is on, else 0.
            _meshDriver.RemovalHoleTolerance =
                GetHoleRemovalRadiusForDriver(globalParameters, null, null, false, false);
            _meshDriver.MeshBasedDefeatureTol =
                GetDefeaturingToleranceForDriver(globalParameters, null);
            // Example: UseAllProcessors true gives 0; false with ProcessorLimit 8 gives 8; false
            // without a limit, or unset, gives 0.
            _meshDriver.NumCPUs = (uint) (
                globalParameters.UseAllProcessors.HasValue
                    ? globalParameters.UseAllProcessors.Value
                          ? 0
                          : globalParameters.ProcessorLimit.HasValue ? (int) globalParameters.ProcessorLimit.Value : 0
                    : 0);
        }

        /// <summary>
        /// Resolves every sizing value for one topology: each value comes from topoSettings when
        /// set there, else from parentSettings, else the method throws ArgumentException naming the
        /// value. Derived fields follow from the chosen size function, and helper methods supply
        /// midside nodes, defeaturing and hole removal.
        /// </summary>
        private TopologyDriverInput GetTopologyDriverInputForEntity(IAnsysTopologyReference topoRefId, bool isSolidBody,
                                                                    IAnsysMeshSettingsParameters parentSettings,
                                                                    IAnsysMeshSettingsParameters topoSettings
            )
        {
            // At least one settings object is required; when topoSettings is given, parentSettings
            // is read only as fallback for values it lacks.
            if (parentSettings == null && topoSettings == null)
            {
                throw new ArgumentException("No Mesh settings found");
            }
            // Fixed driver defaults come first; part-based sizing is 1 for bodies and 0 for other
            // topology types through Convert.ToInt32 on the comparison.
            TopologyDriverInput input = new TopologyDriverInput
            {
                _UsePartBasedSF = Convert.ToInt32(topoRefId.TopologyType == eTopologyType.Body),
                _RefId = topoRefId.ReferenceId,
                _PartId = topoRefId.PartId,
                _Behaviour = _MeshingBehaviour.eInterior,
                _MergeTolerance = -1.0,
                _MeshingPriority = 0,
                _Phase = _MeshingPhase.eSendDataToMesher,
                _ProtectedTopos = null,
                _HardProtectedTopos = null,
                _CacheSizeFunction = 0,
                _MeshElemShapeOpt = MeshElementShapeEnum.Tetrahedral
            };
            //Element shape.
            bool isBody = (topoRefId.TopologyType == eTopologyType.Body);
            // Faces of solid bodies are set apart because their default shape differs from sheet
            // topology.
            bool isSolidBodyTopologyFace = isSolidBody && topoRefId.TopologyType == eTopologyType.Face;
            // Solid bodies take their shape from SolidElementShape with Automatic as fallback;
            // every other case, faces included, uses ElementShape with a default of Tetrahedral
            // for faces of solid bodies and Linear otherwise.
            if (isSolidBody && isBody)
            {
                if (topoSettings != null)
                {
                    if (topoSettings.SolidElementShape.HasValue)
                    {
                        // A non-Automatic shape is shifted by one into the driver enumeration, so
                        // a settings value of 2 becomes driver value 3.
                        input._MeshElemShapeOpt = (topoSettings.SolidElementShape.Value == ElementShapeType.Automatic)
                                                      ? MeshElementShapeEnum.Automatic
                                                      : (MeshElementShapeEnum) ((int) topoSettings.SolidElementShape.Value + 1);
                    }
                    else if (parentSettings.SolidElementShape.HasValue)
                    {
                        input._MeshElemShapeOpt = (parentSettings.SolidElementShape.Value == ElementShapeType.Automatic)
                                                      ? MeshElementShapeEnum.Automatic
                                                      : (MeshElementShapeEnum) ((int) parentSettings.SolidElementShape.Value + 1);
                    }
                    else
                    {
                        input._MeshElemShapeOpt = MeshElementShapeEnum.Automatic;
                    }
                }
                else if (parentSettings.SolidElementShape.HasValue)
                {
                    input._MeshElemShapeOpt = (parentSettings.SolidElementShape.Value == ElementShapeType.Automatic)
                                                  ? MeshElementShapeEnum.Automatic
                                                  : (MeshElementShapeEnum) ((int) parentSettings.SolidElementShape.Value + 1);
                }
                else
                {
                    input._MeshElemShapeOpt = MeshElementShapeEnum.Automatic;
                }
            }
            else
            {
                // Here Automatic resolves to the default shape and not to the driver's Automatic
                // value.
                MeshElementShapeEnum defaultShape = isSolidBodyTopologyFace
                                                        ? MeshElementShapeEnum.Tetrahedral
                                                        : MeshElementShapeEnum.Linear;
                if (topoSettings != null)
                {
                    if (topoSettings.ElementShape.HasValue)
                    {
                        input._MeshElemShapeOpt = (topoSettings.ElementShape.Value == ElementShapeType.Automatic)
                                                      ? defaultShape
                                                      : (MeshElementShapeEnum) ((int) topoSettings.ElementShape.Value + 1);
                    }
                    else if (parentSettings.ElementShape.HasValue)
                    {
                        input._MeshElemShapeOpt = (parentSettings.ElementShape.Value == ElementShapeType.Automatic)
                                                      ? defaultShape
                                                      : (MeshElementShapeEnum) ((int) parentSettings.ElementShape.Value + 1);
                    }
                    else
                    {
                        input._MeshElemShapeOpt = defaultShape;
                    }
                }
                else if (parentSettings.ElementShape.HasValue)
                {
                    input._MeshElemShapeOpt = (parentSettings.ElementShape.Value == ElementShapeType.Automatic)
                                                  ? defaultShape
                                                  : (MeshElementShapeEnum) ((int) parentSettings.ElementShape.Value + 1);
                }
                else
                {
                    input._MeshElemShapeOpt = defaultShape;
                }
            }

            // Size function
            if (topoSettings != null)
            {
                // This block and each block below follow the same precedence; a value missing from
                // both settings objects aborts the whole input, so no partial input reaches the
                // driver.
                if (topoSettings.SizeFunction.HasValue)
                {
                    input._AdvSizeFunctionOpt = (_SizeFunctionOption)topoSettings.SizeFunction.Value;
                }
                else if (parentSettings.SizeFunction.HasValue)
                {
                    input._AdvSizeFunctionOpt = (_SizeFunctionOption)parentSettings.SizeFunction.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine size function option");
                }
            }
            else if (parentSettings.SizeFunction.HasValue)
            {
                input._AdvSizeFunctionOpt = (_SizeFunctionOption)parentSettings.SizeFunction.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine size function option");
            }

            // Max size
            if (topoSettings != null)
            {
                if (topoSettings.MaximumSize.HasValue)
                {
                    input._MaxSizeSF = topoSettings.MaximumSize.Value;
                }
                else if (parentSettings.MaximumSize.HasValue)
                {
                    input._MaxSizeSF = parentSettings.MaximumSize.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine maximum size");
                }
            }
            else if (parentSettings.MaximumSize.HasValue)
            {
                input._MaxSizeSF = parentSettings.MaximumSize.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine maximum size");
            }

            // Min size
            if (topoSettings != null)
            {
                if (topoSettings.MinimumSize.HasValue)
                {
                    input._MinSizeSF = topoSettings.MinimumSize.Value;
                }
                else if (parentSettings.MinimumSize.HasValue)
                {
                    input._MinSizeSF = parentSettings.MinimumSize.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine minimum size");
                }
            }
            else if (parentSettings.MinimumSize.HasValue)
            {
                input._MinSizeSF = parentSettings.MinimumSize.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine minimum size");
            }

            // Growth rate
            if (topoSettings != null)
            {
                if (topoSettings.GrowthRate.HasValue)
                {
                    input._TransitionSF = topoSettings.GrowthRate.Value;
                }
                else if (parentSettings.GrowthRate.HasValue)
                {
                    input._TransitionSF = parentSettings.GrowthRate.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine growth rate");
                }
            }
            else if (parentSettings.GrowthRate.HasValue)
            {
                input._TransitionSF = parentSettings.GrowthRate.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine growth rate");
            }

            // Number of cells across gap
            if (topoSettings != null)
            {
                if (topoSettings.NumberOfCellsAcrossGap.HasValue)
                {
                    input._NumCellsAcrossGapSF = topoSettings.NumberOfCellsAcrossGap.Value;
                }
                else if (parentSettings.NumberOfCellsAcrossGap.HasValue)
                {
                    input._NumCellsAcrossGapSF = parentSettings.NumberOfCellsAcrossGap.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine number of cells across gap");
                }
            }
            else if (parentSettings.NumberOfCellsAcrossGap.HasValue)
            {
                input._NumCellsAcrossGapSF = parentSettings.NumberOfCellsAcrossGap.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine number of cells across gap");
            }

            // Element size
            input._ElementSize = input._MaxSizeSF;

            // Curv normal angle
            if (topoSettings != null)
            {
                // Element size was just copied from the resolved maximum size; only the adaptive
                // branch below replaces it.
                if (topoSettings.CurvatureNormalAngle.HasValue)
                {
                    input._SpanningAngleSF = topoSettings.CurvatureNormalAngle.Value;
                }
                else if (parentSettings.CurvatureNormalAngle.HasValue)
                {
                    input._SpanningAngleSF = parentSettings.CurvatureNormalAngle.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine curvature normal angle");
                }
            }
            else if (parentSettings.CurvatureNormalAngle.HasValue)
            {
                input._SpanningAngleSF = parentSettings.CurvatureNormalAngle.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine curvature normal angle");
            }

            // Proximity min size
            if (topoSettings != null)
            {
                if (topoSettings.ProximityMinimumSize.HasValue)
                {
                    input._ProximityMinSizeSF = topoSettings.ProximityMinimumSize.Value;
                }
                else if (parentSettings.ProximityMinimumSize.HasValue)
                {
                    input._ProximityMinSizeSF = parentSettings.ProximityMinimumSize.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine proximity minimum size");
                }
            }
            else if (parentSettings.ProximityMinimumSize.HasValue)
            {
                input._ProximityMinSizeSF = parentSettings.ProximityMinimumSize.Value;
            }
            else
            {
                throw new ArgumentException("Mesh settings: Unable to determine proximity minimum size");
            }

            // Adaptive Size - element seed
            if (input._AdvSizeFunctionOpt == _SizeFunctionOption.eSizeFunctionOptionAdaptive)
            {
                // Adaptive sizing replaces both values read above: element size becomes the seed
                // size, or 0 when sizing is automatic, and the curvature angle becomes 0.
                input._ElementSize = GetAdaptiveElementSeedSizeForDriver(parentSettings, topoSettings);
                input._SpanningAngleSF = 0d;

                // Adaptive size - adaptive resolution
                if (topoSettings != null)
                {
                    if (topoSettings.AdaptiveResolution.HasValue)
                    {
                        // Relevance is the adaptive resolution minus 1, so a resolution of 3 gives
                        // 2.
                        input._Relevance = topoSettings.AdaptiveResolution.Value - 1.0;
                    }
                    else if (parentSettings.AdaptiveResolution.HasValue)
                    {
                        input._Relevance = parentSettings.AdaptiveResolution.Value - 1.0;
                    }
                    else
                    {
                        throw new ArgumentException("Mesh settings: Unable to determine adaptive resolution");
                    }
                }
                else if (parentSettings.AdaptiveResolution.HasValue)
                {
                    input._Relevance = parentSettings.AdaptiveResolution.Value - 1.0;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine adaptive resolution");
                }
            }

            if (input._AdvSizeFunctionOpt == _SizeFunctionOption.eSizeFunctionOptionProximity)
            {
                // Proximity sizing uses the proximity minimum as minimum size; example: minimum
                // 0.5 and proximity minimum 0.1 give 0.1.
                input._MinSizeSF = input._ProximityMinSizeSF;
            }

            if (input._AdvSizeFunctionOpt == _SizeFunctionOption.eSizeFunctionOptionProximity ||
                input._AdvSizeFunctionOpt == _SizeFunctionOption.eSizeFunctionOptionExponential)
            {
                // proximity sizing function sources - face/edges
                if (topoSettings != null)
                {
                    // Sources and direction are required only for the proximity and exponential
                    // options; for other options these fields keep their default values.
                    if (topoSettings.ProximitySizeFunctionSources.HasValue)
                    {
                        input._ProximitySourcesSF = (int) topoSettings.ProximitySizeFunctionSources.Value;
                    }
                    else if (parentSettings.ProximitySizeFunctionSources.HasValue)
                    {
                        input._ProximitySourcesSF = (int) parentSettings.ProximitySizeFunctionSources.Value;
                    }
                    else
                    {
                        throw new ArgumentException("Mesh settings: Unable to determine proximity size function sources");
                    }
                }
                else if (parentSettings.ProximitySizeFunctionSources.HasValue)
                {
                    input._ProximitySourcesSF = (int) parentSettings.ProximitySizeFunctionSources.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine proximity size function sources");
                }

                // proximity orientation - inwards/outwards/
                if (topoSettings != null)
                {
                    if (topoSettings.ProximityDirection.HasValue)
                    {
                        input._ProximityOrientation = (int) topoSettings.ProximityDirection.Value;
                    }
                    else if (parentSettings.ProximityDirection.HasValue)
                    {
                        input._ProximityOrientation = (int) parentSettings.ProximityDirection.Value;
                    }
                    else
                    {
                        throw new ArgumentException("Mesh settings: Unable to determine proximity direction");
                    }
                }
                else if (parentSettings.ProximityDirection.HasValue)
                {
                    input._ProximityOrientation = (int) parentSettings.ProximityDirection.Value;
                }
                else
                {
                    throw new ArgumentException("Mesh settings: Unable to determine proximity direction");
                }
            }

            // The parent settings fill the global role and the topology settings the body role;
            // the boolean result reaches the driver as 1 or 0.
            input._KeepMidSideNodes = Convert.ToInt32(GetMidsideNodesForBody(parentSettings, topoSettings, isSolidBody));
            // Parent settings act as body settings and topology settings as face settings, so face
            // values win where present.
            input._MeshBasedDefeatureTol =
                GetDefeaturingToleranceForDriver(parentSettings, topoSettings);
            // The face flag and the reference let faces of solid bodies reach the warning path,
            // which records them and returns 0.
            input._RemovalHoleTolerance =
                GetHoleRemovalRadiusForDriver(parentSettings, topoSettings, topoRefId, isSolidBody,
                                              (topoRefId.TopologyType == eTopologyType.Face));

            // For this option the curvature angle is zeroed, and a positive defeaturing tolerance,
            // taken raw through the fixed-size override, becomes the minimum size.
            if (input._AdvSizeFunctionOpt == _SizeFunctionOption.eSizeFunctionOptionEnum)
            {
                input._SpanningAngleSF = 0d;
                double defeaturing = GetDefeaturingToleranceForDriver(parentSettings, topoSettings, true);
                if (defeaturing > 0d)
                {
                    input._MinSizeSF = defeaturing;
                }
            }
            return input;
        }

        /// <summary>
        /// Returns 0 whenever physics or shape checking is unset in both settings objects;
        /// globalSettings is read without a null check, so it must not be null.
        /// </summary>
        private uint GetShapeCheckingForDriver(IAnsysMeshSettingsParameters globalSettings, IAnsysMeshSettingsParameters bodySettings)
        {
            PhysicsType physics;
            if (bodySettings != null && bodySettings.Physics.HasValue)
            {
                physics = bodySettings.Physics.Value;
            }
            else if (globalSettings.Physics.HasValue)
            {
                physics = globalSettings.Physics.Value;
            }
            else
            {
                // use default driver settings
                return 0;
            }

            ShapeCheckingType shapeChecking;
            if (bodySettings != null && bodySettings.ShapeChecking.HasValue)
            {
                shapeChecking = bodySettings.ShapeChecking.Value;
            }
            else if (globalSettings.ShapeChecking.HasValue)
            {
                shapeChecking = globalSettings.ShapeChecking.Value;
            }
            else
            {
                // use default driver settings
                return 0;
            }

            // internal enum values are one off so just casting works out fine
            uint driverShapeChecking = (uint)shapeChecking;
            // Automatic maps by physics to 0, 3 or 4; a physics value outside these three cases
            // keeps the cast Automatic value.
            if (shapeChecking == ShapeCheckingType.Automatic)
            {
                switch (physics)
                {
                    case PhysicsType.CFD:
                        driverShapeChecking = 0;
                        break;
                    case PhysicsType.Mechanical:
                        driverShapeChecking = 3;
                        break;
                    case PhysicsType.Electromagnetic:
                        driverShapeChecking = 4;
                        break;
                }
            }

            return driverShapeChecking;
        }

        /// <summary>
        /// Returns the seed size only when automatic sizing is explicitly off; automatic sizing, or
        /// a missing flag or seed, gives 0. Example: automatic false with seed 2.5 gives 2.5.
        /// </summary>
        private double GetAdaptiveElementSeedSizeForDriver(IAnsysMeshSettingsParameters globalSettings, IAnsysMeshSettingsParameters bodySettings)
        {
            bool isAutomatic;
            if (bodySettings != null && bodySettings.AutomaticElementSize.HasValue)
            {
                isAutomatic = bodySettings.AutomaticElementSize.Value;
            }
            else if (globalSettings.AutomaticElementSize.HasValue)
            {
                isAutomatic = globalSettings.AutomaticElementSize.Value;
            }
            else
            {
                return 0;
            }

            double elementSeed;
            if (bodySettings != null && bodySettings.ElementSeedSize.HasValue)
            {
                elementSeed = bodySettings.ElementSeedSize.Value;
            }
            else if (globalSettings.ElementSeedSize.HasValue)
            {
                elementSeed = globalSettings.ElementSeedSize.Value;
            }
            else
            {
                return 0;
            }

            return isAutomatic ? 0 : elementSeed;
        }

        /// <summary>
        /// Picks the hole removal radius from body settings, else global settings. Solid bodies as
        /// a whole get 0 at once, faces of solid bodies get 0 with a warning when removal is
        /// enabled, and other targets get the radius when removal is on.
        /// </summary>
        private double GetHoleRemovalRadiusForDriver(IAnsysMeshSettingsParameters globalSettings, IAnsysMeshSettingsParameters bodySettings, 
            IAnsysTopologyReference topoRef, bool isSolidBody, bool isTopoFace)
        {
            // Solid bodies are excluded before any setting is read, so they never produce the
            // warning below.
            if (isSolidBody && !isTopoFace)
            {
                return 0;
            }
            bool enableHoleRemoval;
            if (bodySettings != null && bodySettings.RemoveSmallHoles.HasValue)
            {
                enableHoleRemoval = bodySettings.RemoveSmallHoles.Value;
            }
            else if (globalSettings.RemoveSmallHoles.HasValue)
            {
                enableHoleRemoval = globalSettings.RemoveSmallHoles.Value;
            }
            else
            {
                return 0;
            }

            double holeRemovalRadius;
            if (bodySettings != null && bodySettings.HoleRemovalTolerance.HasValue)
            {
                holeRemovalRadius = bodySettings.HoleRemovalTolerance.Value;
            }
            else if (globalSettings.HoleRemovalTolerance.HasValue)
            {
                holeRemovalRadius = globalSettings.HoleRemovalTolerance.Value;
            }
            else
            {
                return 0;
            }

            // in Ansys 2015 there is an issue in the Amend Mesh bit of the process that does surface ray casting to find
            // holes at the topology face level which results in an exception thrown. A temporary solution is to
            // ignore all holes removal requests for topology faces on solid bodies in Ansys 2015. An error will be displayed
            // to the user. This issue is resolved in Ansys 16, however so we do not need to enforce this.
            if (isTopoFace && isSolidBody && enableHoleRemoval && topoRef != null)
            {
                // The first affected face creates the warning and later faces are added to its
                // object list, so one message covers all of them until UpdateMesh reports it.
                if (ignoreHoleRemovalMsg == null)
                {
                    ignoreHoleRemovalMsg = new MeshingMessage(Resources.AmiIgnoredHoleRemoval,
                        MeshMessageType.Warning, new List<IAnsysTopologyReference> {topoRef});
                }
                else
                {
                    ignoreHoleRemovalMsg.Objects.AddUnique(topoRef);
                }

                return 0;
            }

            // Example: removal enabled with tolerance 0.2 on a sheet body gives 0.2; removal
            // disabled gives 0 whatever the tolerance.
            return enableHoleRemoval ? holeRemovalRadius : 0;
        }

        /// <summary>
        /// Resolves type and tolerance from face settings, else body settings, and returns 0 when
        /// either is unset; bodySettings is read without a null check. Manual returns the
        /// tolerance, Automatic derives a size from the sizing settings, and None gives 0.
        /// </summary>
        private double GetDefeaturingToleranceForDriver(IAnsysMeshSettingsParameters bodySettings, IAnsysMeshSettingsParameters faceSettings,
                                                        bool isFixedSfOverrideOn = false)
        {
            MeshBasedDefeaturingType defeaturingType;
            if (faceSettings != null && faceSettings.MeshBasedDefeaturing.HasValue)
            {
                defeaturingType = faceSettings.MeshBasedDefeaturing.Value;
            }
            else if (bodySettings.MeshBasedDefeaturing.HasValue)
            {
                defeaturingType = bodySettings.MeshBasedDefeaturing.Value;
            }
            else
            {
                return 0;
            }

            double tolerance;
            if (faceSettings != null && faceSettings.DefeaturingTolerance.HasValue)
            {
                tolerance = faceSettings.DefeaturingTolerance.Value;
            }
            else if (bodySettings.DefeaturingTolerance.HasValue)
            {
                tolerance = bodySettings.DefeaturingTolerance.Value;
            }
            else
            {
                return 0;
            }

            // With the override on, any type other than None returns the raw tolerance, so
            // Automatic does not derive a size here.
            if (isFixedSfOverrideOn && defeaturingType != MeshBasedDefeaturingType.None)
            {
                return tolerance;
            }

            double defeatureVal = 0;
            switch (defeaturingType)
            {
                case MeshBasedDefeaturingType.None:
                    defeatureVal = 0;
                    break;
                case MeshBasedDefeaturingType.Manual:
                    defeatureVal = tolerance;
                    break;
                case MeshBasedDefeaturingType.Automatic:
                    // Face settings drive the automatic value only when they carry their own
                    // maximum size; otherwise body settings are used, with unset sizes as 0 and an
                    // unset size function as Uniform.
                    IAnsysMeshSettingsParameters attrToUse = bodySettings;
                    if (faceSettings != null)
                    {
                        if (faceSettings.MaximumSize.HasValue)
                        {
                            attrToUse = faceSettings;
                        }
                    }

                    SizeFunctionType sizeFunction = attrToUse.SizeFunction.HasValue
                                                        ? attrToUse.SizeFunction.Value
                                                        : SizeFunctionType.Uniform;
                    double maxSize = attrToUse.MaximumSize.HasValue ? attrToUse.MaximumSize.Value : 0;
                    double minSize = attrToUse.MinimumSize.HasValue ? attrToUse.MinimumSize.Value : 0;
                    double proxMin = attrToUse.ProximityMinimumSize.HasValue ? attrToUse.ProximityMinimumSize.Value : 0;
                    defeatureVal = AnsysGlobalMeshOptions.GetDefeatureSizeBasedOnSizeFunction(sizeFunction, maxSize, minSize, proxMin);
                    break;
            }

            return defeatureVal;
        }

        /// <summary>
        /// Decides whether midside nodes are kept. Body settings win over global ones, physics
        /// defaults to CFD and the type to automatic per body, and solids read MidsideNodes while
        /// sheets read SheetMidsideNodes.
        /// </summary>
        private bool GetMidsideNodesForBody(IAnsysMeshSettingsParameters globalSettings, IAnsysMeshSettingsParameters bodySettings, 
                                            bool isSolid)
        {
            PhysicsType physics = PhysicsType.CFD;
            MidsideNodesType midsideNodesType = MidsideNodesType.AutomaticPerBody;

            if (bodySettings != null && bodySettings.Physics.HasValue)
            {
                physics = bodySettings.Physics.Value;
            }
            else if (globalSettings != null)
            {
                if (globalSettings.Physics.HasValue)
                {
                    physics = globalSettings.Physics.Value;
                }
            }

            if (isSolid)
            {
                if (bodySettings != null && bodySettings.MidsideNodes.HasValue)
                {
                    midsideNodesType = bodySettings.MidsideNodes.Value;
                }
                else if (globalSettings != null)
                {
                    if (globalSettings.MidsideNodes.HasValue)
                    {
                        midsideNodesType = globalSettings.MidsideNodes.Value;
                    }
                }
            }
            else
            {
                if (bodySettings != null && bodySettings.SheetMidsideNodes.HasValue)
                {
                    midsideNodesType = bodySettings.SheetMidsideNodes.Value;
                }
                else if (globalSettings != null)
                {
                    if (globalSettings.SheetMidsideNodes.HasValue)
                    {
                        midsideNodesType = globalSettings.SheetMidsideNodes.Value;
                    }
                }
            }

            // Yes gives true and No gives false. Automatic gives false for mechanical and
            // electromagnetic physics; for CFD it depends on the user element order setting. A
            // physics value outside these cases, or any other type, reaches the final return and
            // gives true.
            switch (midsideNodesType)
            {
                case MidsideNodesType.AutomaticPerBody:
                    {
                        switch (physics)
                        {
                            case PhysicsType.CFD:
                                {
                                    // True only when the user's element order option is Linear;
                                    // any other order gives false.
                                    return UserSettings.Default.AmiMeshSettings.ElementOrderOption == AmiMeshSettings.ElementOrderType.Linear;
                                }
                            case PhysicsType.Mechanical:
                                {
                                    return false;
                                }
                            case PhysicsType.Electromagnetic:
                                {
                                    return false;
                                }
                        }
                    }
                    break;
                case MidsideNodesType.No:
                    return false;
                case MidsideNodesType.Yes:
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Asks the state for reference ids on one part that have the given state and topology
        /// type, then resolves each id to its evaluation.
        /// </summary>
        public ICollection<IEvaluation> GetEntitiesWithStateOnPart(uint partId, _MeshingProcessState meshingState,
                                                                   eTopologyType topoType
            )
        {
            Collection<IEvaluation> result = new Collection<IEvaluation>();
            IAnsUINTColl topoIds = new AnsUINTColl();
            _meshState.GetReferencesWithState(partId, meshingState, topoIds, (uint) topoType);
            uint count = topoIds.Count;
            // The id collection is indexed from 1 up to and including Count.
            for (uint i = 1; i <= count; i++)
            {
                uint id = topoIds[i];
                IEvaluation eval = _modelManager.QueryHelper.GetEvaluationFromReferenceId(id);
                result.AddAssertUnique(eval);
            }
            return result;
        }

        /// <summary>
        /// Codes the state of one reference as an integer, checked in priority order: 0 for a null
        /// reference, no state or an uninitialized reference, then 2 meshed, 3 failed, 4 dirty, 1
        /// defeatured, else -1. A reference that is both meshed and dirty therefore reports 2.
        /// </summary>
        public int GetMeshStateForEntity(IAnsysTopologyReference entityRef)
        {
            if (entityRef == null || _meshState == null || (!_meshState.isReferenceInitialized(entityRef.ReferenceId)))
            {
                return 0;
            }
            if (_meshState.isMeshed(entityRef.ReferenceId))
            {
                return 2;
            }
            if (_meshState.isFailed(entityRef.ReferenceId))
            {
                return 3;
            }
            if (_meshState.isDirty(entityRef.ReferenceId))
            {
                return 4;
            }
            if (_meshState.isDefeatured(entityRef.ReferenceId))
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Repair messages are informed before the references are removed from the state engine;
        /// null, zero and uninitialized ids are filtered out first.
        /// </summary>
        public void SetEntityListToDeleted(ICollection<IAnsysTopologyReference> topologyReferences)
        {
            if (!topologyReferences.Any() || _meshStateEngine == null)
            {
                return;
            }

            if (_meshRepairMessages != null)
            {
                _meshRepairMessages.RepairedTopolgy(topologyReferences, _meshState);
            }

            IAnsUINTColl ids = GetTopologyReferenceIdColl(topologyReferences);
            _meshStateEngine.DeleteReferenceList(ids);
        }

        /// <summary>
        /// Marks references dirty only when their parent part has at least one body that is active
        /// or failed; references of other parts, and references with no parent part, are left as
        /// they are. The check runs once per part id and is cached in the dictionary.
        /// </summary>
        public void SetEntityListToDirty(ICollection<IAnsysTopologyReference> topologyReferences)
        {
            if (!topologyReferences.Any() || _meshStateEngine == null)
            {
                return;
            }
            
            IAnsUINTColl ids = new AnsUINTColl();
            // Store the part IDs that have already been checked for active status
            Dictionary<uint, bool> partIdToIsBodyActive = new Dictionary<uint, bool>();

            foreach (IAnsysTopologyReference topoRef in topologyReferences)
            {
                IAnsysPartReference pRef = ModelManager.QueryHelper.GetParentPartReference(topoRef);
                if (pRef == null)
                {
                    continue;
                }
                // Check if we already evaluated this part's body active status.
                bool isPartBodyActive;
                if (!partIdToIsBodyActive.TryGetValue(pRef.Id, out isPartBodyActive))
                {
                    isPartBodyActive = false;
                    foreach (IAnsysTopologyReference bRef in ModelManager.QueryHelper.GetBodyReferencesByPartId(pRef.Id))
                    {
                        if (bRef == null)
                        {
                            continue;
                        }
                        // This is more names then we'd like to see but, indeed, we are just getting the isActive or isFailed flag
                        // of the body correpsonding to the part that's being deleted which then we'll use to set the dirty status
                        // to the parts remaining bodies. Otherwise, we'll keep them in the 'needs to be meshed" status.
                        if (_meshState.isActive(bRef.ReferenceId) || _meshState.isFailed(bRef.ReferenceId))
                        {
                            // One active or failed body is enough, so the scan of that part stops
                            // at the first hit.
                            isPartBodyActive = true;
                            break;
                        }
                    }
                    partIdToIsBodyActive.Add(pRef.Id, isPartBodyActive);
                }
                // Only set the reference to 'needs to be meshed' or 'dirty' if the part's body was active.
                // Note: We do not extend the active behavior to the topology faces since we let AMI decide
                // if something was active or not if it detects modifications to a certain face
                // The InitializeTopology method should set it active or not.
                if (isPartBodyActive)
                {
                    // Only references that passed the part check are sent; an empty list is still
                    // passed on to the state engine.
                    ids.Add(topoRef.ReferenceId);
                }
            }

            // Repair messages are refreshed after the state change, so they see the new dirty
            // flags.
            _meshStateEngine.SetReferenceListToDirty(ids, true);

            if (_meshRepairMessages != null)
            {
                _meshRepairMessages.RepairedTopolgy(topologyReferences, _meshState);
            }
        }

        /// <summary>
        /// References not yet known to the state are initialized first. A reference that was meshed
        /// or had failed becomes dirty; any other becomes needs-meshed. Ids of 0 are skipped, and
        /// _meshState must exist because it is used without a check.
        /// </summary>
        public void SetEntityListToModified(ICollection<IAnsysTopologyReference> topologyReferences)
        {
            if (!topologyReferences.Any())
            {
                return;
            }

            foreach (IAnsysTopologyReference topoRef in topologyReferences)
            {
                uint id = topoRef.ReferenceId;
                if (id == 0)
                {
                    continue;
                }
                if (!_meshState.isReferenceInitialized(id))
                {
                    _meshState.InitializeReference(id, topoRef.PartId);
                }
                // This is what lets UpdateMesh retry a failed body, since its queue rule accepts
                // failed bodies only while they are dirty.
                if (_meshState.isMeshed(id) || _meshState.isFailed(id))
                {
                    _meshState.SetDirty(id, true);
                }
                else
                {
                    _meshState.SetNeedsMeshed(id);
                }
            }

            if (_meshRepairMessages != null)
            {
                _meshRepairMessages.RepairedTopolgy(topologyReferences, _meshState);
            }
        }

        /// <summary>
        /// Brings each non-zero reference into the requested suppression state, initializing
        /// unknown references first; references already in that state are left alone.
        /// </summary>
        public void SetSuppressionState(ICollection<IAnsysTopologyReference> topologyReferences, bool isSuppressed)
        {
            if (!topologyReferences.Any())
            {
                return;
            }

            foreach (IAnsysTopologyReference topoRef in topologyReferences)
            {
                uint id = topoRef.ReferenceId;
                if (id == 0)
                {
                    continue;
                }
                if (!_meshState.isReferenceInitialized(id))
                {
                    _meshState.InitializeReference(id, topoRef.PartId);
                }
                if (_meshState.isSuppressed(id) == isSuppressed)
                {
                    continue;
                }
                if (isSuppressed)
                {
                    _meshState.SetSuppressed(id);
                }
                else
                {
                    _meshState.SetUnSuppressed(id);
                }
            }
        }

        /// <summary>
        /// Unlike SetEntityListToDirty, this applies to every given body whose id is initialized,
        /// with no check of the parent part's activity.
        /// </summary>
        public void SetBodiesListToNeedsMeshed(ICollection<IAnsysTopologyReference> bodyReferences)
        {
            if (!bodyReferences.Any() || _meshStateEngine == null)
            {
                return;
            }

            IAnsUINTColl ids = GetTopologyReferenceIdColl(bodyReferences);
            _meshStateEngine.SetReferenceListToNeedsMeshed(ids);
            if (_meshRepairMessages != null)
            {
                _meshRepairMessages.RepairedTopolgy(bodyReferences, _meshState);
            }
        }

        /// <summary>
        /// Marks every non-zero reference id as needing connection; the state is used without a
        /// null check, so the driver must be initialized.
        /// </summary>
        public void SetBodiesListToNeedsConnected(ICollection<IAnsysTopologyReference> bodyReferences)
        {
            foreach (IAnsysTopologyReference topoRef in bodyReferences)
            {
                uint id = topoRef.ReferenceId;
                if (id == 0)
                {
                    continue;
                }
                _meshState.SetNeedsConnected(id);
            }
        }

        /// <summary>
        /// Appends vertex references for a face-style control into three data slots, one slot for
        /// sides, one for corners and one for ends. Each slot is read, extended and written back; a
        /// slot that does not come back as ILongs is skipped without error.
        /// </summary>
        private void AddVertexReferencesToControl
            (IAnsMeshControl ansMeshControl, IEnumerable<IAnsysTopologyReference> sides, IEnumerable<IAnsysTopologyReference> corners,
             IEnumerable<IAnsysTopologyReference> ends
            )
        {
            if (sides != null)
            {
                ILongs sidesLongs = ansMeshControl.GetDataDISP(3) as ILongs;
                if (sidesLongs != null)
                {
                    foreach (IAnsysTopologyReference topologyRef in sides)
                    {
                        // Each vertex adds two entries, part id then topology id, so two sides
                        // with parts p1 and p2 and topology ids t1 and t2 give p1, t1, p2, t2.
                        sidesLongs.Add(topologyRef.PartId);
                        sidesLongs.Add(ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef));
                    }
                    ansMeshControl.SetDataDISP(3, sidesLongs);
                }
            }

            if (corners != null)
            {
                ILongs cornersLongs = ansMeshControl.GetDataDISP(4) as ILongs;
                if (cornersLongs != null)
                {
                    foreach (IAnsysTopologyReference topologyRef in corners)
                    {
                        cornersLongs.Add(topologyRef.PartId);
                        cornersLongs.Add(ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef));
                    }
                    ansMeshControl.SetDataDISP(4, cornersLongs);
                }
            }

            if (ends != null)
            {
                ILongs endsLongs = ansMeshControl.GetDataDISP(5) as ILongs;
                if (endsLongs != null)
                {
                    foreach (IAnsysTopologyReference topologyRef in ends)
                    {
                        endsLongs.Add(topologyRef.PartId);
                        endsLongs.Add(ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef));
                    }
                    ansMeshControl.SetDataDISP(5, endsLongs);
                }
            }
        }

        /// <summary>
        /// Writes the low-side faces of a match control into three parallel slots: topology ids,
        /// reference ids and part ids in the same order, so index i in each slot describes the same
        /// face.
        /// </summary>
        private void AddLowReferenceToMatchControl(IAnsMeshControl ansMeshControl, IEnumerable<IAnsysTopologyReference> faceReferences)
        {
            ILongs faceTopoIdsLongs = ansMeshControl.GetDataDISP(29) as ILongs;
            if (faceTopoIdsLongs != null)
            {
                foreach (IAnsysTopologyReference topologyRef in faceReferences)
                {
                    uint id = ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef);
                    faceTopoIdsLongs.Add(id);
                }
                ansMeshControl.SetDataDISP(29, faceTopoIdsLongs);
            }

            ILongs geomIdsLongs = ansMeshControl.GetDataDISP(31) as ILongs;
            if (geomIdsLongs != null)
            {
                foreach (IAnsysTopologyReference topologyRef in faceReferences)
                {
                    geomIdsLongs.Add(topologyRef.ReferenceId);
                }
                ansMeshControl.SetDataDISP(31, geomIdsLongs);
            }

            ILongs partsIdsLongs = ansMeshControl.GetDataDISP(32) as ILongs;
            if (partsIdsLongs != null)
            {
                foreach (IAnsysTopologyReference topologyRef in faceReferences)
                {
                    partsIdsLongs.Add(topologyRef.PartId);
                }
                ansMeshControl.SetDataDISP(32, partsIdsLongs);
            }
        }

        /// <summary>
        /// Appends the reference id of each boundary face to one slot of an inflation control; a
        /// slot that does not come back as ILongs is skipped.
        /// </summary>
        private void AddBoundaryReferenceToBoundaryLayersControl(IAnsMeshControl ansMeshControl,
                                                                 IEnumerable<IAnsysTopologyReference> faceReferences)
        {
            ILongs faceTopoIdsLongs = ansMeshControl.GetDataDISP(0) as ILongs;
            if (faceTopoIdsLongs != null)
            {
                foreach (IAnsysTopologyReference topologyRef in faceReferences)
                {
                    faceTopoIdsLongs.Add(topologyRef.ReferenceId);
                }
                ansMeshControl.SetDataDISP(0, faceTopoIdsLongs);
            }
        }

        /// <summary>
        /// Does nothing unless both collections exist: body targets are added as compound
        /// references, then boundary faces are written to their slot.
        /// </summary>
        private void AddGeometryReferencesToBoundaryLayersControl(IAnsMeshControl ansMeshControl,
                                                                  IEnumerable<IAnsysTopologyReference> bodyRefs,
                                                                  IEnumerable<IAnsysTopologyReference> boundaryRefs)
        {
            if (boundaryRefs == null || bodyRefs == null)
            {
                return;
            }

            foreach (IAnsysTopologyReference topologyRef in bodyRefs)
            {
                AddGeometryReferenceToControl(ansMeshControl, topologyRef, DSRefType.DS_REF_TYPE_COMPOUND);
            }
            AddBoundaryReferenceToBoundaryLayersControl(ansMeshControl, boundaryRefs);
        }

        /// <summary>
        /// A null collection is ignored; otherwise every reference is added with the given
        /// reference type.
        /// </summary>
        private void AddGeometryReferencesToControl
            (IAnsMeshControl ansMeshControl, IEnumerable<IAnsysTopologyReference> objectToPart, DSRefType dsRef
            )
        {
            if (objectToPart == null)
            {
                return;
            }

            foreach (IAnsysTopologyReference topologyRef in objectToPart)
            {
                AddGeometryReferenceToControl(ansMeshControl, topologyRef, dsRef);
            }
        }

        /// <summary>
        /// Each reference is stored twice on the control: as a reference record with id and type,
        /// and as a part id plus topology id pair.
        /// </summary>
        private void AddGeometryReferenceToControl
            (IAnsMeshControl ansMeshControl, IAnsysTopologyReference topologyReference, DSRefType dsRef
            )
        {
            if (topologyReference == null)
            {
                return;
            }

            DSRefData refData = new DSRefData
            {
                m_id = topologyReference.ReferenceId,
                m_type = dsRef
            };
            ansMeshControl.AddReference(refData);
            ansMeshControl.AddTopology(topologyReference.PartId, ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyReference));
        }

        /// <summary>
        /// Writes edges into two parallel slots, topology ids in one and part ids in the other, in
        /// the same order. Both slots are written without checking the casts, so both must return
        /// ILongs.
        /// </summary>
        private void AddMergeSlaveGeometryReferencesToControl(IAnsMeshControl ansMeshControl,
                                                              IEnumerable<IAnsysTopologyReference> edgePartMap
            )
        {
            ILongs ansUintLongs = ansMeshControl.GetDataDISP(0) as ILongs;
            ILongs ansPartLongs = ansMeshControl.GetDataDISP(5) as ILongs;

            // add the pairs of edges and parts
            foreach (IAnsysTopologyReference topologyRef in edgePartMap)
            {
                ansUintLongs.Add(ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef));
                ansPartLongs.Add(topologyRef.PartId);
            }
            ansMeshControl.SetDataDISP(0, ansUintLongs);
            ansMeshControl.SetDataDISP(5, ansPartLongs);
        }

        /// <summary>
        /// Writes a fixed set of baseline values into integer and double slots of a sizing control;
        /// each sizing creator calls it right after setting the type and then overwrites the slots
        /// it needs.
        /// </summary>
        private void SetElementSizeDefaults(IAnsMeshControl ansMeshControl)
        {
            ansMeshControl.SetDataI4(1, 0);
            ansMeshControl.SetDataI4(10, 4);
            ansMeshControl.SetDataR8(11, 0.0);
            ansMeshControl.SetDataI4(20, 0);
            ansMeshControl.SetDataR8(21, 1.2);
            ansMeshControl.SetDataR8(12, 0.0);
            ansMeshControl.SetDataR8(13, 0.0);
            ansMeshControl.SetDataR8(23, 0.0);
        }

        /// <summary>
        /// Creates a global control listing part id and topology id pairs. Subset 0 writes them to
        /// one slot and subset 1 to another; any other subset leaves a control with only its type
        /// set. CollectAllAnsMeshControl always passes 1.
        /// </summary>
        private void CreateAnsMeshControlGlobal(IAnsMeshControlColl ansMeshControlColl, int subset, ICollection<IAnsysTopologyReference> suppressedTopos)
        {
            IAnsMeshControl subsetMeshControl = ansMeshControlColl.CreateNewControl();
            subsetMeshControl.SetType(DSMeshControls.eDSGlobalControls);

            if (subset == 0)
            {
                ILongs subsetPartIdsLongs = subsetMeshControl.GetDataDISP(7) as ILongs;
                foreach (IAnsysTopologyReference topologyReference in suppressedTopos)
                {
                    subsetPartIdsLongs.Add(topologyReference.PartId);
                    subsetPartIdsLongs.Add(ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyReference));
                }
                subsetMeshControl.SetDataDISP(7, subsetPartIdsLongs);
            }
            else if (subset == 1)
            {
                ILongs subsetTopoIdsLongs = subsetMeshControl.GetDataDISP(9) as ILongs;
                foreach (IAnsysTopologyReference topologyReference in suppressedTopos)
                {
                    subsetTopoIdsLongs.Add(topologyReference.PartId);
                    subsetTopoIdsLongs.Add(ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyReference));
                }
                subsetMeshControl.SetDataDISP(9, subsetTopoIdsLongs);
            }
        }

        /// <summary>
        /// Builds one match control: the transformation type, the high and low axis points, the
        /// tolerance, then the high faces as references and the low faces in the parallel low
        /// slots.
        /// </summary>
        private void CreateAnsMeshControlMatch(IAnsMeshControlColl ansMeshMatchControlColl, IAnsysMeshMatchControlParameters inputParam,
                                               IEnumerable<IAnsysTopologyReference> highTopos, IEnumerable<IAnsysTopologyReference> lowTopos,
                                               double[] highCenterPoint, double[] highZVXPoint, double[] highZVZPoint,
                                               double[] lowCenterPoint, double[] lowZVXPoint, double[] lowZVZPoint
            )
        {
            IAnsMeshControl matchControl = ansMeshMatchControlColl.CreateNewControl();
            matchControl.SetType(DSMeshControls.eDSMatchControls);
            matchControl.SetDataI4(22, (int) inputParam.Transformation);
            matchControl.SetDataR8(1, highCenterPoint[0]); //high axis and tolerance
            matchControl.SetDataR8(2, highCenterPoint[1]);
            matchControl.SetDataR8(3, highCenterPoint[2]);
            matchControl.SetDataR8(13, lowCenterPoint[0]); //low axis and tolerance
            matchControl.SetDataR8(14, lowCenterPoint[1]);
            matchControl.SetDataR8(15, lowCenterPoint[2]);
            matchControl.SetDataR8(4, highZVXPoint[0]);
            matchControl.SetDataR8(5, highZVXPoint[1]);
            matchControl.SetDataR8(6, highZVXPoint[2]);
            matchControl.SetDataR8(16, lowZVXPoint[0]);
            matchControl.SetDataR8(17, lowZVXPoint[1]);
            matchControl.SetDataR8(18, lowZVXPoint[2]);
            matchControl.SetDataR8(7, highZVZPoint[0]);
            matchControl.SetDataR8(8, highZVZPoint[1]);
            matchControl.SetDataR8(9, highZVZPoint[2]);
            matchControl.SetDataR8(19, lowZVZPoint[0]);
            matchControl.SetDataR8(20, lowZVZPoint[1]);
            matchControl.SetDataR8(21, lowZVZPoint[2]);
            // DefaultTolerance must have a value; an unset nullable throws
            // InvalidOperationException here.
            matchControl.SetDataR8(28, inputParam.DefaultTolerance.Value);
            matchControl.SetDataR8(27, 0.0);
            matchControl.SetDataI4(11, 0); //filler
            // intended to be receiving faces
            AddGeometryReferencesToControl(matchControl, highTopos, DSRefType.DS_REF_TYPE_FACE);
            // These slots hold a single value each and are overwritten on every pass, so with
            // several high faces only the last one remains there, while the reference list above
            // holds all of them.
            foreach (IAnsysTopologyReference topologyRef in highTopos)
            {
                matchControl.SetDataI4(10, (int) topologyRef.ReferenceId);
                matchControl.SetDataI4(26, (int) topologyRef.PartId);
                uint id = ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef);
                matchControl.SetDataI4(23, (int) id);
            }

            // intended to be giving faces
            AddLowReferenceToMatchControl(matchControl, lowTopos);
            // Same single-value slots for the low side: the last low face's ids remain.
            foreach (IAnsysTopologyReference topologyRef in lowTopos)
            {
                matchControl.SetDataI4(24, (int) topologyRef.ReferenceId);
                uint id = ModelManager.QueryHelper.GetTopoIdFromTopologyReference(topologyRef);
                matchControl.SetDataI4(25, (int) id);
            }
        }

        /// <summary>
        /// Builds one inflation control. The chosen option decides which layer values are written
        /// and which defaults apply when a value is unset; an option outside the five cases writes
        /// none of them. Fixed flags and the user's growth rate type follow, then targets and
        /// boundaries.
        /// </summary>
        private void CreateAnsMeshControlInflation(IAnsMeshControlColl ansMeshBoundaryLayersControlColl, IAnsysMeshBoundaryLayersControlParameters inputParam,
                                                   IEnumerable<IAnsysTopologyReference> targetColl, IEnumerable<IAnsysTopologyReference> boundaryColl)
        {
            IAnsMeshControl inflationControl = ansMeshBoundaryLayersControlColl.CreateNewControl();
            inflationControl.SetType(DSMeshControls.eDSInflationBLControls);
            inflationControl.SetDataI4(1, (int) inputParam.InflationOptions);
            inflationControl.SetDataI4(15, 0);
            inflationControl.SetDataI4(11, 1); //set boundary layers on

            //called face angle in AMI
            switch (inputParam.InflationOptions)
            {
                case InflationOptions.FollowLocalSeeding:
                    // Each option writes its own subset; growth rate falls back to 1.2 in the
                    // first four cases, while the last one writes an aspect ratio instead.
                    inflationControl.SetDataI4(2, inputParam.NumLayers.HasValue ? inputParam.NumLayers.Value : 3);
                    inflationControl.SetDataR8(4, inputParam.GrowthRate.HasValue ? inputParam.GrowthRate.Value : 1.2);
                    inflationControl.SetDataR8(8, inputParam.MaxThickness.HasValue ? inputParam.MaxThickness.Value : 0);
                    break;
                case InflationOptions.ConformToPlacement:
                    inflationControl.SetDataR8(5, inputParam.FirstLayerHeight.HasValue ? inputParam.FirstLayerHeight.Value : 1.2);
                    inflationControl.SetDataI4(7, inputParam.MaxLayers.HasValue ? inputParam.MaxLayers.Value : 5);
                    inflationControl.SetDataR8(4, inputParam.GrowthRate.HasValue ? inputParam.GrowthRate.Value : 1.2);
                    break;
                case InflationOptions.AddSeedsWhenNeeded:
                    inflationControl.SetDataR8(13, inputParam.TransitionRatio.HasValue ? inputParam.TransitionRatio.Value : 0.272);
                    inflationControl.SetDataI4(7, inputParam.MaxLayers.HasValue ? inputParam.MaxLayers.Value : 5);
                    inflationControl.SetDataR8(4, inputParam.GrowthRate.HasValue ? inputParam.GrowthRate.Value : 1.2);
                    break;
                case InflationOptions.KeepFirstLayer:
                    inflationControl.SetDataR8(14, inputParam.FirstAspectRatio.HasValue ? inputParam.FirstAspectRatio.Value : 5.0);
                    inflationControl.SetDataI4(7, inputParam.MaxLayers.HasValue ? inputParam.MaxLayers.Value : 5);
                    inflationControl.SetDataR8(4, inputParam.GrowthRate.HasValue ? inputParam.GrowthRate.Value : 1.2);
                    break;
                case InflationOptions.WorstElementQuality:
                    inflationControl.SetDataR8(5, inputParam.FirstLayerHeight.HasValue ? inputParam.FirstLayerHeight.Value : 1.2);
                    inflationControl.SetDataI4(7, inputParam.MaxLayers.HasValue ? inputParam.MaxLayers.Value : 5);
                    inflationControl.SetDataR8(17, inputParam.AspectRatio.HasValue ? inputParam.AspectRatio.Value : 3);
                    break;
            }

            inflationControl.SetDataI4(9, 1); //use face angle
            inflationControl.SetDataI4(10, 0); //filler
            inflationControl.SetDataI4(12, (int) UserSettings.Default.InflationSettings.DefaultGrowthRateType); //expansion type
            inflationControl.SetDataI4(6, 1); //collision avoidance method
            inflationControl.SetDataI4(3, 1); //transition
            AddGeometryReferencesToBoundaryLayersControl(inflationControl, targetColl, boundaryColl);
        }

        /// <summary>
        /// Map meshing sizing is always hard, unlike face sizing, and is created by
        /// CollectAllAnsMeshControl only for a positive size.
        /// </summary>
        private void CreateAnsMeshControlMapMeshSizing(IAnsMeshControlColl ansMeshFaceControlColl, double size,
                                                       IEnumerable<IAnsysTopologyReference> faceToPartColl)
        {
            IAnsMeshControl sizingControl = ansMeshFaceControlColl.CreateNewControl();
            sizingControl.SetType(DSMeshControls.eDSElementSize);
            sizingControl.SetSubType(0);
            SetElementSizeDefaults(sizingControl);
            sizingControl.SetDataI4(9, 0); //set behavior to hard
            sizingControl.SetDataR8(0, size);
            AddGeometryReferencesToControl(sizingControl, faceToPartColl, DSRefType.DS_REF_TYPE_FACE);
        }

        /// <summary>
        /// Builds a soft sizing control for one face. Values set on the control are written
        /// directly; for the size function's minimum size, angle, proximity values and cell count
        /// left unset, the face's own mesh settings are used and else the body settings.
        /// </summary>
        private void CreateAnsMeshControlFaceSizing(IAnsMeshControlColl ansMeshFaceControlColl, IAnsysMeshFaceControlParameters inputParam,
                                                    IEnumerable<IAnsysTopologyReference> faceToPartColl)
        {
            IAnsMeshControl sizingControl = ansMeshFaceControlColl.CreateNewControl();
            sizingControl.SetType(DSMeshControls.eDSElementSize);
            sizingControl.SetSubType(0);
            SetElementSizeDefaults(sizingControl);

            // SingleOrDefault throws when the collection holds more than one face, and the face
            // must resolve to an INominalFace because its Parent is read next; the caller passes
            // one face at a time.
            INominalFace face = ModelManager.QueryHelper.GetEvaluationFromTopologyReference(faceToPartColl.SingleOrDefault()) as INominalFace;

            var attrFace = AnalysisMeshFaceSettings.GetSettings(face);
            var attrBody = AnalysisMeshBodySettings.GetSettings(face.Parent);

            // Fallbacks are written only when the face or its body carries mesh settings;
            // otherwise unset values are simply left at the baseline.
            var hasParent = attrFace != null || attrBody != null;

            sizingControl.SetDataI4(9, 1); //set behavior to soft
            
            // Only a positive element size is written; zero, negative or unset leave the size slot
            // as it was.
            if (inputParam.ElementSize.HasValue)
            {
                if (inputParam.ElementSize.Value > 0)
                {
                    sizingControl.SetDataR8(0, inputParam.ElementSize.Value);
                }
            }
            if (inputParam.DefeatureSize.HasValue)
            {
                sizingControl.SetDataR8(27, inputParam.DefeatureSize.Value);
            }
            if (inputParam.GrowthRate.HasValue)
            {
                sizingControl.SetDataR8(21, inputParam.GrowthRate.Value);
            }
            if (inputParam.SizeFunction.HasValue)
            {
                switch (inputParam.SizeFunction.Value)
                {
                    case SizeFunctionType.Uniform:
                        sizingControl.SetDataI4(24, 0);
                        break;
                    case SizeFunctionType.Curvature:
                        sizingControl.SetDataI4(24, 1);
                        // The outer test already requires the control value to be unset, so the
                        // face setting, else the body setting, is what gets written.
                        if (!inputParam.CurvatureMinimumSize.HasValue && hasParent)
                        {
                            sizingControl.SetDataR8(23,
                                                    inputParam.CurvatureMinimumSize.HasValue
                                                        ? inputParam.CurvatureMinimumSize.Value
                                                        : (attrFace != null && attrFace.MinimumSize.HasValue)
                                                              ? attrFace.MinimumSize.Value
                                                              : attrBody.MinimumSize.Value);
                        }
                        if (!inputParam.CurvatureNormalAngle.HasValue && hasParent)
                        {
                            sizingControl.SetDataR8(12,
                                                    inputParam.CurvatureNormalAngle.HasValue
                                                        ? inputParam.CurvatureNormalAngle.Value
                                                        : (attrFace != null && attrFace.CurvatureNormalAngle.HasValue)
                                                              ? attrFace.CurvatureNormalAngle.Value
                                                              : attrBody.CurvatureNormalAngle.Value);
                        }
                        break;
                    case SizeFunctionType.Proximity:
                        sizingControl.SetDataI4(24, 2);
                        if (!inputParam.ProximityMinimumSize.HasValue && hasParent)
                        {
                            sizingControl.SetDataR8(28,
                                                    inputParam.ProximityMinimumSize.HasValue
                                                        ? inputParam.ProximityMinimumSize.Value
                                                        : (attrFace != null && attrFace.ProximityMinimumSize.HasValue)
                                                              ? attrFace.ProximityMinimumSize.Value
                                                              : attrBody.ProximityMinimumSize.Value);
                        }
                        if (!inputParam.ProximitySizeFunctionSource.HasValue && hasParent)
                        {
                            sizingControl.SetDataI4(25,
                                                    (int) (inputParam.ProximitySizeFunctionSource.HasValue
                                                               ? inputParam.ProximitySizeFunctionSource.Value
                                                               : attrFace != null && attrFace.ProximitySizeFunctionSources.HasValue ?
                                                                 attrFace.ProximitySizeFunctionSources.Value :
                                                                 attrBody.ProximitySizeFunctionSources.Value));
                        }
                        if (!inputParam.NumCellsAcrossGaps.HasValue && hasParent)
                        {
                            sizingControl.SetDataI4(26,
                                                    (int) (inputParam.NumCellsAcrossGaps.HasValue
                                                               ? (uint) inputParam.NumCellsAcrossGaps.Value
                                                               : attrFace != null && attrFace.NumberOfCellsAcrossGap.HasValue ?
                                                                 attrFace.NumberOfCellsAcrossGap.Value :
                                                                 attrBody.NumberOfCellsAcrossGap.Value));
                        }
                        break;
                    case SizeFunctionType.Enum:
                        sizingControl.SetDataI4(24, 3);
                        if (!inputParam.CurvatureMinimumSize.HasValue && hasParent)
                        {
                            sizingControl.SetDataR8(23,
                                                    inputParam.CurvatureMinimumSize.HasValue
                                                        ? inputParam.CurvatureMinimumSize.Value
                                                        : attrFace != null && attrFace.MinimumSize.HasValue ? attrFace.MinimumSize.Value : attrBody.MinimumSize.Value);
                        }
                        if (!inputParam.CurvatureNormalAngle.HasValue && hasParent)
                        {
                            sizingControl.SetDataR8(12,
                                                    inputParam.CurvatureNormalAngle.HasValue
                                                        ? inputParam.CurvatureNormalAngle.Value
                                                        : attrFace != null && attrFace.CurvatureNormalAngle.HasValue ? attrFace.CurvatureNormalAngle.Value : attrBody.CurvatureNormalAngle.Value);
                        }
                        if (!inputParam.ProximityMinimumSize.HasValue && hasParent)
                        {
                            sizingControl.SetDataR8(28,
                                                    inputParam.ProximityMinimumSize.HasValue
                                                        ? inputParam.ProximityMinimumSize.Value
                                                        : attrFace != null && attrFace.ProximityMinimumSize.HasValue ? attrFace.ProximityMinimumSize.Value : attrBody.ProximityMinimumSize.Value);
                        }
                        if (!inputParam.ProximitySizeFunctionSource.HasValue && hasParent)
                        {
                            sizingControl.SetDataI4(25,
                                                    (int) (inputParam.ProximitySizeFunctionSource.HasValue
                                                               ? inputParam.ProximitySizeFunctionSource.Value
                                                               : attrFace != null && attrFace.ProximitySizeFunctionSources.HasValue ? 
                                                                 attrFace.ProximitySizeFunctionSources.Value : attrBody.ProximitySizeFunctionSources.Value));
                        }
                        if (!inputParam.NumCellsAcrossGaps.HasValue && hasParent)
                        {
                            sizingControl.SetDataI4(26,
                                                    (int) (inputParam.NumCellsAcrossGaps.HasValue
                                                               ? (uint) inputParam.NumCellsAcrossGaps.Value
                                                               : attrFace != null && attrFace.NumberOfCellsAcrossGap.HasValue ? attrFace.NumberOfCellsAcrossGap.Value :
                                                                  attrBody.NumberOfCellsAcrossGap.Value));
                        }
                        break;
                }
            }
            AddGeometryReferencesToControl(sizingControl, faceToPartColl, DSRefType.DS_REF_TYPE_FACE);
        }

        /// <summary>
        /// Builds one face-style control for faces of one part: the subtype comes from the map
        /// method, the mesh type is 0 for quadrilaterals and 1 otherwise, followed by divisions,
        /// boundary constraint, face references and vertex groups.
        /// </summary>
        private void CreateAnsMeshControlFaceStyle(IAnsMeshControlColl ansMeshFaceStyleControlColl, IAnsysMeshFaceStyleControlParameters inputParam,
                                                   IEnumerable<IAnsysTopologyReference> faceToPartColl,
                                                   bool isSolidBody, IEnumerable<IAnsysTopologyReference> sidesReferences,
                                                   IEnumerable<IAnsysTopologyReference> cornersReferences,
                                                   IEnumerable<IAnsysTopologyReference> endsReferences
            )
        {
            IAnsMeshControl faceStyleControl = ansMeshFaceStyleControlColl.CreateNewControl();
            int subType = 1;

            switch (inputParam.Method)
            {
                case MapMeshMethod.Automatic:
                case MapMeshMethod.SingleEdgeToMany:
                case MapMeshMethod.CornersPlusDivisions:
                case MapMeshMethod.CornersPlusSelectedEdges:
                case MapMeshMethod.NonMappableAlgorithm:
                    subType = 0;
                    break;
                case MapMeshMethod.HalfFullCornersPlusDivisions:
                case MapMeshMethod.CornersPlusSelectedVertices:
                case MapMeshMethod.CornersPlusSelectedEdgesAndVertices:
                    subType = 1;
                    break;
                // Defers to the body: solid bodies get subtype 1 and sheet bodies 0; a method
                // outside the listed cases keeps the initial 1.
                case MapMeshMethod.UseBodySetting:
                    subType = isSolidBody ? 1 : 0;
                    break;
            }

            int meshType = inputParam.MeshType == MapMeshType.Quadrilaterals ? 0 : 1;
            faceStyleControl.SetType(DSMeshControls.eDSFaceStyleControls);
            faceStyleControl.SetDataI4(6, meshType);
            faceStyleControl.SetDataI4(0, subType);
            faceStyleControl.SetDataI4(1, inputParam.NumberDivision.HasValue ? inputParam.NumberDivision.Value : 0);
            faceStyleControl.SetDataI4(2, (int) inputParam.ConstrainBoundary);

            AddGeometryReferencesToControl(faceStyleControl, faceToPartColl, DSRefType.DS_REF_TYPE_FACE);
            AddVertexReferencesToControl(faceStyleControl, sidesReferences, cornersReferences, endsReferences);
        }

        /// <summary>
        /// Builds one edge sizing control. Division mode uses subtype 1 with size 0 and the
        /// division count; other modes use subtype 0 and write the size only when positive. Bias
        /// settings follow unless no bias is chosen.
        /// </summary>
        private void CreateAnsMeshControlEdgeSizing(IAnsMeshControlColl ansMeshEdgeControlColl, IAnsysMeshEdgeControlParameters inputParam,
                                                    IEnumerable<IAnsysTopologyReference> edgeToPartColl)
        {
            IAnsMeshControl sizingControl = ansMeshEdgeControlColl.CreateNewControl();
            sizingControl.SetType(DSMeshControls.eDSElementSize);
            SetElementSizeDefaults(sizingControl);
            sizingControl.SetDataI4(9, (int) inputParam.Behavior);
            if (inputParam.SizeMode == AnalysisEdgeControlSizeMode.Divisions)
            {
                sizingControl.SetSubType(1);
                sizingControl.SetDataR8(0, 0);
                sizingControl.SetDataI4(1, inputParam.EdgeDivision.HasValue ? inputParam.EdgeDivision.Value : 0);
            }
            else
            {
                sizingControl.SetSubType(0);
                if (inputParam.ElementSize.HasValue)
                {
                    if (inputParam.ElementSize.Value > 0)
                    {
                        sizingControl.SetDataR8(0, inputParam.ElementSize.Value);
                    }
                }
            }

            sizingControl.SetDataI4(10, (int) inputParam.BiasType);
            // With a bias, exactly one of factor and growth rate is used and the other slot is set
            // to 0.0; unset values also become 0.0.
            if (inputParam.BiasType != AnalysisMeshControlBiasType.NoBias)
            {
                sizingControl.SetDataI4(20, (int) inputParam.BiasOption);
                if (inputParam.BiasOption == BiasOptions.BiasFactor)
                {
                    sizingControl.SetDataR8(11, inputParam.BiasFactor.HasValue ? inputParam.BiasFactor.Value : 0.0);
                    sizingControl.SetDataR8(21, 0.0);
                }
                else
                {
                    sizingControl.SetDataR8(21, inputParam.BiasGrowthRate.HasValue ? inputParam.BiasGrowthRate.Value : 0.0);
                    sizingControl.SetDataR8(11, 0.0);
                }
            }
            AddGeometryReferencesToControl(sizingControl, edgeToPartColl, DSRefType.DS_REF_TYPE_EDGE);
        }

        /// <summary>
        /// Translates all caller controls into driver records, in this order: map face styles with
        /// their optional sizing, face sizings except faces covered by map sizing, edge sizings,
        /// inflation, match controls, then suppression lists for parts being meshed. References
        /// that are no longer alive are dropped before any record is made.
        /// </summary>
        private void CollectAllAnsMeshControl
            (ICollection<uint> partsToMesh, IEnumerable<KeyValuePair<IAnsysMeshBodyControlParameters, ICollection<IAnsysTopologyReference>>> bodiesToControls,
             IEnumerable<KeyValuePair<IAnsysMeshFaceControlParameters, ICollection<IAnsysTopologyReference>>> facesToControls,
             IEnumerable<KeyValuePair<IAnsysMeshEdgeControlParameters, ICollection<IAnsysTopologyReference>>> edgesToControls,
             IEnumerable<KeyValuePair<IAnsysMeshFaceStyleControlParameters, IMapMeshingCollection>> facesToMapControls,
             IEnumerable<KeyValuePair<IAnsysMeshBoundaryLayersControlParameters, IBoundaryLayersControlCollection>> mapBoundaryLayersControls,
             IEnumerable<KeyValuePair<IAnsysMeshMatchControlParameters, IMatchControlCollection>> mapMatchControls,
             IDictionary<uint, ICollection<IAnsysTopologyReference>> mapPartIdsToSuppressedTopos,
             IDictionary<IAnsysTopologyReference, bool> isSolidBodyTypeMap
            )
        {
            // Reuses the collection the driver already holds and falls back to a new one; either
            // way it is assigned back to the driver at the end.
            IAnsMeshControlColl ansMeshControlColl = _meshDriver.MeshingControls as IAnsMeshControlColl;
            if (ansMeshControlColl == null)
            {
                ansMeshControlColl = new AnsMeshControlColl();
            }

            // Faces whose map control carries a positive size; face sizing skips them later so map
            // sizing alone applies.
            Collection<IAnsysTopologyReference> facesWithMap = new Collection<IAnsysTopologyReference>();
            foreach (var input in facesToMapControls)
            {
                // Dead faces are dropped; a map control with no live face produces nothing,
                // including no sizing.
                List<IAnsysTopologyReference> associatedFaces = input.Value.FaceStyleFaces.Where(faceRef => ModelManager.QueryHelper.IsTopologyReferenceAlive(faceRef)).ToList();
                if (associatedFaces.Any())
                {
                    Collection<IAnsysTopologyReference> corners;
                    Collection<IAnsysTopologyReference> ends;
                    Collection<IAnsysTopologyReference> sides;
                    GetVertexTopologyReferences(input.Value, out corners, out ends, out sides);

                    // Faces are grouped by part so each part gets its own face-style control
                    // carrying only that part's vertex references.
                    foreach (var faceGroup in associatedFaces.GroupBy(faceRef => faceRef.PartId).ToDictionary(grp => grp.Key, grp => grp.ToList()))
                    {
                        uint partId = faceGroup.Key;
                        bool isSolidBody = false;
                        bool hasSolidBody = false;

                        foreach (IAnsysTopologyReference bodyRef in ModelManager.QueryHelper.GetBodyReferencesByPartId(partId))
                        {
                            if (ModelManager.QueryHelper.IsTopologyReferenceAlive(bodyRef))
                            {
                                // The first live body of the part found in the solid flag map
                                // decides isSolidBody; hasSolidBody only means such a body was
                                // found, and it may be a sheet.
                                if (isSolidBodyTypeMap.TryGetValue(bodyRef, out isSolidBody))
                                {
                                    hasSolidBody = true;
                                    break;
                                }
                            }
                        }

                        // A part with no live body recorded by UpdateMesh gets no face-style
                        // control, while the map sizing below can still be created for its faces.
                        if (hasSolidBody)
                        {
                            // OK, so that we can yank the corners, ends, and sides set on the part object that this current face belongs to.
                            // Grab the corners, ends, sides that are only set for a particular face on a particular part.
                            var filterSidesByPartId = sides.Where(side => side.PartId == partId);
                            var filterCornersByPartId = corners.Where(corner => corner.PartId == partId);
                            var filterEndsByPartId = ends.Where(end => end.PartId == partId);

                            CreateAnsMeshControlFaceStyle(ansMeshControlColl, input.Key, faceGroup.Value
                                                        , isSolidBody, filterSidesByPartId, filterCornersByPartId, filterEndsByPartId);
                        }
                    }

                    if (input.Key.SizeActive == ActiveMapSize.ActiveMapSize)
                    {
                        double size = 0;
                        if (input.Key.ElementSize.HasValue)
                        {
                            size = input.Key.ElementSize.Value;
                        }
                        if (size > 0)
                        {
                            CreateAnsMeshControlMapMeshSizing(ansMeshControlColl, size, associatedFaces);
                            // Every face of the map control is recorded here, alive or not, and
                            // not only the associated live faces.
                            foreach (IAnsysTopologyReference faceRef in input.Value.FaceStyleFaces)
                            {
                                facesWithMap.Add(faceRef);
                            }
                        }
                    }
                }
            }

            // Each remaining live face gets its own sizing control with the same parameters.
            foreach (var input in facesToControls)
            {
                List<IAnsysTopologyReference> faces = input.Value.Where(face => ModelManager.QueryHelper.IsTopologyReferenceAlive(face)).ToList();
                // to exclude case where squash face with map face control and size control, 
                // if user set map face control on single face and remain another squash face, all square face will uses map face control
                foreach (IAnsysTopologyReference faceRef in facesWithMap)
                {
                    if (faces.Contains(faceRef))
                    {
                        faces.Remove(faceRef);
                    }
                }

                if (faces.Any())
                {
                    foreach (IAnsysTopologyReference face in faces)
                    {
                        CreateAnsMeshControlFaceSizing(ansMeshControlColl, input.Key, new List<IAnsysTopologyReference> {face});
                    }
                }
            }

            // One edge sizing control covers all live edges of an entry.
            foreach (var input in edgesToControls)
            {
                var edges = input.Value.Where(edge => ModelManager.QueryHelper.IsTopologyReferenceAlive(edge)).ToList();
                if (edges.Any())
                {
                    CreateAnsMeshControlEdgeSizing(ansMeshControlColl, input.Key, edges);
                }
            }

            // Inflation needs at least one live target and one live boundary; otherwise the entry
            // is skipped.
            foreach (var input in mapBoundaryLayersControls)
            {
                var inflationTargets = input.Value.InflationTargets.Where(target => ModelManager.QueryHelper.IsTopologyReferenceAlive(target)).ToList();
                var inflationBoundaries = input.Value.InflationBoundaries.Where(boundary => ModelManager.QueryHelper.IsTopologyReferenceAlive(boundary)).ToList();
                if (inflationBoundaries.Any() && inflationTargets.Any())
                {
                    CreateAnsMeshControlInflation(ansMeshControlColl, input.Key, inflationTargets, inflationBoundaries);
                }
            }

            // A match control needs live faces on both sides; the low side is only filtered once
            // the high side has passed.
            foreach (var input in mapMatchControls)
            {
                var highReferences = input.Value.HighAnsysTopologyReferences.Where(faceRef => ModelManager.QueryHelper.IsTopologyReferenceAlive(faceRef)).ToList();
                if (highReferences.Any())
                {
                    var lowReferences = input.Value.LowAnsysTopologyReferences.Where(faceRef => ModelManager.QueryHelper.IsTopologyReferenceAlive(faceRef)).ToList();
                    if (lowReferences.Any())
                    {
                        double[] highCenterPt = new double[3];
                        double[] highZVXPt = new double[3];
                        double[] highZVZPt = new double[3];
                        // The preallocated arrays are replaced by the helper, which always returns
                        // fresh three-element arrays.
                        GetMatchControlHighAxis(input.Value, out highCenterPt, out highZVXPt, out highZVZPt);

                        double[] lowCenterPt = new double[3];
                        double[] lowZVXPt = new double[3];
                        double[] lowZVZPt = new double[3];
                        GetMatchControlLowAxis(input.Value, out lowCenterPt, out lowZVXPt, out lowZVZPt);

                        CreateAnsMeshControlMatch(ansMeshControlColl, input.Key, highReferences, lowReferences, 
                            highCenterPt, highZVXPt, highZVZPt, lowCenterPt, lowZVXPt, lowZVZPt);
                    }
                }
            }

            // and collect parts that need to be suppressed (like the suppressed bodies, topologies, etc.)
            foreach (var input in mapPartIdsToSuppressedTopos)
            {
                // Suppressed topology is sent only for parts queued in this run; entries for other
                // parts are ignored.
                if (partsToMesh.Contains(input.Key))
                {
                    ICollection<IAnsysTopologyReference> suppressedTopos = input.Value;
                    CreateAnsMeshControlGlobal(ansMeshControlColl, 1, suppressedTopos);
                }
            }

            _meshDriver.MeshingControls = ansMeshControlColl;
        }

        /// <summary>
        /// Splits the map control's vertex references into three fresh lists, keeping only live
        /// ones. Each null or dead vertex adds its own failure message to the shared results,
        /// without naming the vertex; a null collection yields three empty lists.
        /// </summary>
        private void GetVertexTopologyReferences(IMapMeshingCollection mapMeshingColl, out Collection<IAnsysTopologyReference> corners,
                                                 out Collection<IAnsysTopologyReference> ends, out Collection<IAnsysTopologyReference> sides)
        {
            corners = new Collection<IAnsysTopologyReference>();
            ends = new Collection<IAnsysTopologyReference>();
            sides = new Collection<IAnsysTopologyReference>();
            if (mapMeshingColl == null)
            {
                return;
            }
            ICollection<IAnsysTopologyReference> inputCorners = mapMeshingColl.FaceStyleCorners;
            ICollection<IAnsysTopologyReference> inputEnds = mapMeshingColl.FaceStyleEnds;
            ICollection<IAnsysTopologyReference> inputSides = mapMeshingColl.FaceStyleSides;

            foreach (IAnsysTopologyReference topologyRef in inputCorners)
            {
                if (topologyRef != null && ModelManager.QueryHelper.IsTopologyReferenceAlive(topologyRef))
                {
                    corners.Add(topologyRef);
                }
                else
                {
                    _meshingResults.AddMessage(new MeshingMessage
                        (string.Format(Resources.MappedMeshControlCornerVertexNotUpdated),
                         MeshMessageType.Failure, new List<IAnsysTopologyReference>()
                        ));
                }
            }
            foreach (IAnsysTopologyReference topologyRef in inputEnds)
            {
                if (topologyRef != null && ModelManager.QueryHelper.IsTopologyReferenceAlive(topologyRef))
                {
                    ends.Add(topologyRef);
                }
                else
                {
                    _meshingResults.AddMessage(new MeshingMessage
                        (string.Format(Resources.MappedMeshControlEndVertexNotUpdated),
                         MeshMessageType.Failure, new List<IAnsysTopologyReference>()
                        ));
                }
            }
            foreach (IAnsysTopologyReference topologyRef in inputSides)
            {
                if (topologyRef != null && ModelManager.QueryHelper.IsTopologyReferenceAlive(topologyRef))
                {
                    sides.Add(topologyRef);
                }
                else
                {
                    _meshingResults.AddMessage(new MeshingMessage
                        (string.Format(Resources.MappedMeshControlSideVertexNotUpdated),
                         MeshMessageType.Failure, new List<IAnsysTopologyReference>()
                        ));
                }
            }
        }

        /// <summary>
        /// Copies the low axis centre and the two direction points into fresh three-element arrays;
        /// a source with fewer values leaves trailing zeros, and more than three values overrun the
        /// array and throw.
        /// </summary>
        private void GetMatchControlLowAxis(IMatchControlCollection mapMatchColl,
                                                 out double[] centerPt, out double[] zvxPt, out double[] zvzPt)
        {
            centerPt = new double[3];
            zvxPt = new double[3];
            zvzPt = new double[3];
            if (mapMatchColl == null)
            {
                return;
            }
            int i = 0;
            foreach (double value in mapMatchColl.LowAxisCenter)
            {
                centerPt[i] = value;
                ++i;
            }
            i = 0;
            foreach (double value in mapMatchColl.LowAxisZVX)
            {
                zvxPt[i] = value;
                ++i;
            }
            i = 0;
            foreach (double value in mapMatchColl.LowAxisZVZ)
            {
                zvzPt[i] = value;
                ++i;
            }
        }

        /// <summary>
        /// Same as the low-axis copy but for the high axis values.
        /// </summary>
        private void GetMatchControlHighAxis(IMatchControlCollection mapMatchColl,
                                                 out double[] centerPt, out double[] zvxPt, out double[] zvzPt)
        {
            centerPt = new double[3];
            zvxPt = new double[3];
            zvzPt = new double[3];
            if (mapMatchColl == null)
            {
                return;
            }
            int i = 0;
            foreach (double value in mapMatchColl.HighAxisCenter)
            {
                centerPt[i] = value;
                ++i;
            }
            i = 0;
            foreach (double value in mapMatchColl.HighAxisZVX)
            {
                zvxPt[i] = value;
                ++i;
            }
            i = 0;
            foreach (double value in mapMatchColl.HighAxisZVZ)
            {
                zvzPt[i] = value;
                ++i;
            }
        }

        /// <summary>
        /// Reverts the driver to the given undo key and stores that key as current. Without invoke
        /// the revert runs on the calling thread; otherwise it is started through InvokeHelper and
        /// this method pumps window messages until it completes, so the interface keeps drawing
        /// while it waits.
        /// </summary>
        public void RollbackMesh(uint undoMeshKey, bool invoke = true)
        {
            _undoMeshKey = undoMeshKey;
            if (!invoke)
            {
                _meshDriver.RevertMeshOperation(_undoMeshKey);
                return;
            }

            // The lambda reads _undoMeshKey when it runs, not when it is created.
            IAsyncResult async = InvokeHelper.BeginInvoke(new Task(() => { _meshDriver.RevertMeshOperation(_undoMeshKey); }));

            while (!async.IsCompleted)
            {
                Application.DoEvents();
            }
        }

        #endregion Helpers like: Get*(), Is*(), Has*(), Was*(), Helper*()

        #region File I/O

        /// <summary>
        /// Raises the static event for every subscriber with a null sender; with no subscribers
        /// nothing happens.
        /// </summary>
        public void SignalModelModified()
        {
            if (MeshModelChanged != null)
                MeshModelChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the engine's content from a file and then reattaches the current part manager;
        /// without an engine the call does nothing.
        /// </summary>
        public void ImportMeshStateEngine(String fileName)
        {
            if (_meshStateEngine == null)
            {
                return;
            }

            _meshStateEngine.LoadFromFile(fileName, null, null);
            _meshStateEngine.PmPartMgr = _modelManager.PartManager;
        }

        /// <summary>
        /// True only when at least one part's display data has a mesh state other than eNone; a
        /// missing driver, display data or empty part map gives false.
        /// </summary>
        public bool DoSaveAnsysMesh()
        {
            if (_meshDriver == null || _meshDisplayData == null ||
                _meshDisplayData.MeshedPartsDisplayData == null || _meshDisplayData.MeshedPartsDisplayData.Count == 0)
            {
                return false;
            }

            foreach (IAnsysBodyMesh meshData in _meshDisplayData.MeshedPartsDisplayData.Values)
            {
                if (meshData.MeshState != AnsysMeshState.eNone)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves three things into one folder: the state engine, a small binary file with the
        /// meshing context, and the driver's own input files. Read and ExecutePostLoadActions read
        /// them back in the same order.
        /// </summary>
        public void Write(string dirName)
        {
            if (_meshDriver == null)
            {
                return;
            }
            _meshStateEngine.SaveToFile(Path.Combine(dirName, "MeshingStateEngine.bin"));
            // The context file holds two unsigned 32-bit values, configuration id then mesh id;
            // Read reads them in this order.
            using (FileStream file = File.Open(Path.Combine(dirName, "MeshingContext.bin"), FileMode.OpenOrCreate))
            {
                BinaryWriter writer = new BinaryWriter(file);

                writer.Write(_meshDriver.MeshingContext._ConfigId);
                writer.Write(_meshDriver.MeshingContext._MeshId);
            }

            _meshDriver.WriteDriverInputFiles(dirName, true);
        }

        /// <summary>
        /// Rebuilds the driver graph from a saved folder instead of the root assembly. The state
        /// comes from the saved engine file and the context from the saved ids, while the region
        /// configuration, display data, statistics and metrics are rebuilt as in InitializeDriver.
        /// The driver's input files are not read here; ExecutePostLoadActions does that.
        /// </summary>
        public void Read(string dirName)
        {
            if (_meshStateEngine == null)
            {
                _meshStateEngine = new MeshingStateEngine();
            }

            _meshRepairMessages = _meshRepairMessages ?? new DynamicMeshRepairMessages(_modelManager);
            // The part manager is passed while loading, so the new engine needs no separate part
            // manager assignment.
            _meshStateEngine.LoadFromFile(Path.Combine(dirName, "MeshingStateEngine.bin"), null, _modelManager.PartManager);
            uint configId;
            uint meshId;
            using (FileStream file = File.OpenRead(Path.Combine(dirName, "MeshingContext.bin")))
            {
                BinaryReader breader = new BinaryReader(file);

                configId = breader.ReadUInt32();
                meshId = breader.ReadUInt32();
            }

            // The saved ids are used as they are, so the configuration id may differ from the
            // current root assembly id.
            _MeshingContext context = new _MeshingContext {_ConfigId = configId, _MeshId = meshId};

            _meshState = _meshStateEngine.GetMeshingState(context);

            // An existing driver is kept and only its context, state and providers are replaced.
            _meshDriver = _meshDriver ?? new SelectiveMeshingDriver {MeshingDriverMode = 3};

            _meshDriver.MeshingContext = context;
            _meshDriver.MeshingState = _meshState;
            _meshDriver.HydraRegionMeshConfig = _regionMeshConfig = new RegionMeshConfig();
            _regionMeshConfig.Id = _modelManager.RootAssembly.Id;
            _regionMeshConfig.SetPartManager(_modelManager.RootAssembly.Id, _modelManager.PartManager);
            _meshDisplayData = new AssemblyMeshDisplayData(_modelManager, this, _regionMeshConfig, _meshState);
            _regionMeshConfig.DisplayMeshProvider = _meshDisplayData;
            MeshStatistics = new MeshStatistics(_regionMeshConfig, _modelManager);
            MeshMetrics = new MeshMetrics(_regionMeshConfig, _modelManager, this);
            _meshDriver.DisplayMeshModProvider = _meshDisplayData;
            _meshDriver.SetPmPartManager(_modelManager.PartManager, _modelManager.RootAssembly.Id);
            _meshDriver.UndoKey = 1;
            _meshDriver.TranslationService = new MessageTranslationService();

            NominalBody.NominalBodyCopied -= NominalBodyOnNominalBodyCopied;
            NominalBody.NominalBodyCopied += NominalBodyOnNominalBodyCopied;
        }

        /// <summary>
        /// After a resume, registers the parent part of every active body with the control tracker.
        /// Bodies are found through each part's BRep, and a reference, part reference or nominal
        /// body that cannot be resolved is skipped; a missing BRep throws.
        /// </summary>
        public void UpdateMeshControlTrackerManagerAfterResume()
        {
            if (_meshState == null)
            {
                throw new NoNullAllowedException("Settings: Operation could not be completed due to an internal error.");
            }

            IPmPartColl parts = _modelManager.PartManager.get_AssemblyById(_modelManager.RootAssembly.Id).get_Parts(1);
            for (uint i = 1; i <= parts.Count; i++)
            {
                IPmPart part = parts[i];
                IABrBRep bRep = part.BRep as IABrBRep;
                if (bRep == null)
                {
                    throw new NullReferenceException(string.Format("BRep for part with Id {0} was null", part.Id));
                }
                IABrSurfaceBodyColl bodies = bRep.Bodies;
                for (uint j = 1; j <= bodies.Count; j++)
                {
                    uint bodyId = part.GetReferenceId(bodies[j].Id);
                    if (_meshState.isActive(bodyId))
                    {
                        IAnsysTopologyReference topoRef = _modelManager.QueryHelper.GetTopologyReferenceById(bodyId);
                        if (topoRef != null)
                        {
                            IAnsysPartReference partRef = _modelManager.QueryHelper.GetParentPartReference(topoRef);
                            if (partRef != null)
                            {
                                INominalBody nomBody =
                                    _modelManager.QueryHelper.GetEvaluationFromTopologyReference(topoRef) as INominalBody;
                                if (nomBody != null)
                                {
                                    IPart realPart = nomBody.Parent;
                                    // Runs once per active body, so a part with several active
                                    // bodies is passed to Track several times.
                                    _meshControlTrackerManager.Track(realPart, this);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion File IO

        /// <summary>
        /// Requires a driver, which InitializeDriver or Read must have created.
        /// </summary>
        public void ReadDriverInputFiles(string dirName)
        {
            _meshDriver.ReadDriverInputFiles(dirName, true);
        }

        /// <summary>
        /// Reads the saved driver input files first and then rebuilds control tracking from the
        /// resulting state; meant to follow Read.
        /// </summary>
        public void ExecutePostLoadActions(string dirName)
        {
            _meshDriver.ReadDriverInputFiles(dirName, true);
            UpdateMeshControlTrackerManagerAfterResume();
        }

        /// <summary>
        /// The file manager type is passed to the driver as its unsigned value; nothing happens
        /// before full initialization.
        /// </summary>
        public void SaveMeshOperation(FileManagerType fileMgrType = FileManagerType.eAllManager)
        {
            if (!IsInitialized)
            {
                return;
            }
            _meshDriver.SaveMeshOperation((uint) fileMgrType);
        }

        /// <summary>
        /// Flags the interrupt first, then deactivates bodies of queued parts that have neither
        /// meshed nor failed yet.
        /// </summary>
        public void InterruptMeshing()
        {
            if (_meshingProgress != null)
            {
                _meshingProgress.SetMeshingInterrupt();
            }

            RemoveUnMeshedTopology(_meshState);
        }

        /// <summary>
        /// Falls back to the current state when none is passed. Needs a progress object whose
        /// provider is MeshingProgressData, because its queued part ids are read from there.
        /// </summary>
        public void RemoveUnMeshedTopology(IMeshingState meshState = null)
        {
            meshState = meshState ?? _meshState;
            if (_meshingProgress == null || meshState == null)
            {
                return;
            }

            // The queued ids are copied with ToList before looping over them.
            foreach (uint partId in ((MeshingProgressData)_meshingProgress.MeshingProgressProvider).PartsToMesh.ToList())
            {
                List<IAnsysTopologyReference> bodyTopoRefs = _modelManager.QueryHelper.GetBodyReferencesByPartId(partId).ToList();
                foreach (IAnsysTopologyReference topoRef in bodyTopoRefs)
                {
                    if (topoRef == null)
                    {
                        continue;
                    }
                    // Meshed and failed bodies keep their flags; every other body of a queued part
                    // becomes inactive, so UpdateMesh's queue rule skips it until it is activated
                    // again.
                    if (meshState.isMeshed(topoRef.ReferenceId)|| meshState.isFailed(topoRef.ReferenceId)){
                        continue;
                    }
                    meshState.SetActive(topoRef.ReferenceId, false);
                }
            }
        }

        /// <summary>
        /// Deletes meshes for every part with display data, then clears display data, state engine,
        /// region mesh and driver, and drops the driver and engine so the next lazy initialization
        /// builds new ones. _meshState keeps pointing to the cleared state until InitializeDriver
        /// or Read runs.
        /// </summary>
        public void ResetMeshingDriver()
        {
            if (_meshDriver == null || _meshStateEngine == null)
            {
                return;
            }
            HashSet<DSRefData> refDataToDelete = new HashSet<DSRefData>();
            // Records carry only the part id; type and secondary id keep their default values.
            foreach (uint partId in _meshDisplayData.MeshedPartsDisplayData.Keys)
            {
                DSRefData refData = new DSRefData
                {
                    m_id = partId
                };
                refDataToDelete.AddUnique(refData);
            }
            _meshDriver.DeleteMeshOnTopology((uint) refDataToDelete.Count, refDataToDelete.ToArray());
            _meshDisplayData.Reset();
            _meshStateEngine.Clear();
            if (_regionMeshConfig != null)
            {
                _regionMeshConfig.RegionMeshConfigEdit.ClearMesh(false);
            }

            // clear the mesh driver
            _meshDriver.Clear();

            // finally setting to null so it will be reinitialized the next time it is needed
            _meshDriver = null;
            // InitializeDriver creates a new engine only when this field is null, so clearing it
            // forces a fresh engine instead of reusing the cleared one.
            _meshStateEngine = null;
        }
        
        #region Unused Methods for legacy reference count of topologies

        /// <summary>
        /// Returns 0 when the label resolves to no reference; 0 is also the id that the state
        /// setters skip.
        /// </summary>
        private uint GetRefeferenceIdFromEntityLabel(IAnsysTopologyLabel entityLabel)
        {
            IAnsysTopologyReference tRef = _modelManager.QueryHelper.GetTopologyReferenceFromTopologyLabel(entityLabel);
            if (tRef == null)
            {
                return 0;
            }

            return tRef.ReferenceId;
        }

        /// <summary>
        /// Collects the ReferenceId of each reference through AddUnique.
        /// </summary>
        private ICollection<uint> GetTopologyReferenceIds(ICollection<IAnsysTopologyReference> topologyReferences)
        {
            List<uint> topoIds = new List<uint>();
            foreach (IAnsysTopologyReference topoRef in topologyReferences)
            {
                topoIds.AddUnique(topoRef.ReferenceId);
            }

            return topoIds;
        }
        #endregion

        /// <summary>
        /// Keeps only ids the state already knows: null references, id 0 and uninitialized ids are
        /// dropped, so the engine receives no unknown reference.
        /// </summary>
        private IAnsUINTColl GetTopologyReferenceIdColl(ICollection<IAnsysTopologyReference> topologyReferences)
        {
            IAnsUINTColl ids = new AnsUINTColl();
            foreach (IAnsysTopologyReference topologyRef in topologyReferences)
            {
                if (topologyRef == null)
                {
                    continue;
                }
                uint id = topologyRef.ReferenceId;
                if (id == 0 || !_meshState.isReferenceInitialized(id))
                {
                    continue;
                }
                ids.Add(id);
            }

            return ids;
        }

        /// <summary>
        /// Prepends two library folders under the install directory to the process search path when
        /// they exist and are not already present. The variable is looked up as Path and then PATH,
        /// each in the process and then machine scope, and the new value is written back under the
        /// name that was found.
        /// </summary>
        private void ExtendEnvironmentPath()
        {
            // The value found at machine scope is still written at process scope, so the system
            // setting is not changed.
            string envVariable = "Path";
            string solverPath = Environment.GetEnvironmentVariable(envVariable);

            if (string.IsNullOrEmpty(solverPath))
            {
                solverPath = Environment.GetEnvironmentVariable(envVariable, EnvironmentVariableTarget.Machine);

                if (string.IsNullOrEmpty(solverPath))
                {
                    envVariable = "PATH";
                    solverPath = Environment.GetEnvironmentVariable(envVariable);
                    if (string.IsNullOrEmpty(solverPath))
                    {
                        solverPath = Environment.GetEnvironmentVariable(envVariable, EnvironmentVariableTarget.Machine);

                        if(string.IsNullOrEmpty(solverPath))
                            return;
                    }
                }
            }

            // Without an install directory there is nothing to add, and the path stays unchanged.
            if (string.IsNullOrEmpty(ANSYSInstallDir))
            {
                return;
            }

            string intelMklPath = Path.Combine(ANSYSInstallDir, "tp\\IntelMKL\\2020.0.166\\winx64");
            string intelCompilerPath = Path.Combine(ANSYSInstallDir, "tp\\IntelCompiler\\2019.5.281\\winx64");

            // An existing folder that is not yet present gets a trailing separator so it can be
            // joined directly in front of the current value.
            if (!Directory.Exists(intelMklPath) || PathHelper.ContainsPath(solverPath, intelMklPath))
            {
                intelMklPath = string.Empty;
            }
            else
            {
                intelMklPath += ";";
            }

            if (!Directory.Exists(intelCompilerPath) || PathHelper.ContainsPath(solverPath, intelCompilerPath))
            {
                intelCompilerPath = string.Empty;
            }
            else
            {
                intelCompilerPath += ";";
            }

            if (string.IsNullOrEmpty(intelMklPath) && string.IsNullOrEmpty(intelCompilerPath))
            {
                return;
            }
            // Example: only the first folder is new, so the result is that folder, a semicolon,
            // then the old path; when neither folder is new the method returned earlier.
            Environment.SetEnvironmentVariable(envVariable, string.Format("{0}{1}{2}", intelMklPath, intelCompilerPath, solverPath));
        }

        /// <summary>
        /// Adds a handler that loads certain missing libraries from fixed install subfolders and
        /// caches each loaded assembly by full name. Each call adds another handler with its own
        /// cache, and a handler returns null for any name it does not recognize.
        /// </summary>
        private void ResolveMissingLibraries()
        {
            Dictionary<string, Assembly> nameToAssembly = new Dictionary<string, Assembly>();

            // Runtime assembly resolution calls this handler only after normal binding fails for a
            // name.
            AppDomain.CurrentDomain.AssemblyResolve += (_, eventArgs) =>
            {
                const string prefixAnsys = "Ans.";
                const string prefixAnsysInterop = "Ansys.Common.Interop";
                const string prefixAnsysContract = "Ans.ModelManager.Interop";
                const string prefixAisol = "Ansys.ModelManager.Contracts";

                String fullAssemblyName = eventArgs.Name;
                AssemblyName ansAssemblyName = new AssemblyName(fullAssemblyName);

                var assemblyName = ansAssemblyName.Name;

                Assembly result;
                // These prefixes are checked first, so a name that starts with both one of them
                // and the shorter prefix below is loaded from the solver folder and skips the
                // version check.
                if (assemblyName.StartsWith(prefixAnsysInterop) || assemblyName.StartsWith(prefixAnsysContract) || assemblyName.StartsWith(prefixAisol))
                {
                    if (!nameToAssembly.TryGetValue(fullAssemblyName, out result))
                    {
                        if (String.IsNullOrEmpty(AisolFolder))
                        {
                            return null;
                        }
                        result = Assembly.LoadFile(Path.Combine(AisolFolder, assemblyName + ".dll"));
                        nameToAssembly[fullAssemblyName] = result;
                    }
                    return result;
                }
                if (assemblyName.StartsWith(prefixAnsys))
                {
                    Version version = ansAssemblyName.Version;

                    // Only versions whose major and minor numbers match the build are loaded; any
                    // other version gives null so binding fails as usual.
                    if (version.Major != BuildVersion.Instance.AnsysMajor || version.Minor != BuildVersion.Instance.AnsysMajorRevision)
                    {
                        return null;
                    }
                    Trace.WriteLine("AssemblyResolve (Ansys " + BuildVersion.Instance.AnsysShortVersionString + "): " + fullAssemblyName);
                    // Check if the library has already been loaded before and if so look at the cache
                    if (!nameToAssembly.TryGetValue(fullAssemblyName, out result))
                    {
                        // Check if the Framework Folder that we compute from the ANSYSInstallDir has been resolved
                        // It may be missing from the PATH variable or have another location
                        if (string.IsNullOrEmpty(FrameworkFolder))
                        {
                            return null;
                        }
                        result = Assembly.LoadFile(Path.Combine(FrameworkFolder, assemblyName + ".dll"));
                        nameToAssembly[fullAssemblyName] = result;
                    }

                    return result;
                }

                return null;
            };
        }

        /// <summary>
        /// Resolution order: cached value, then the build's configured root, then two fixed default
        /// locations tried by existence. A miss returns null without caching, so the next access
        /// searches again.
        /// </summary>
        private string ANSYSInstallDir {
            get {
                if (!string.IsNullOrEmpty(_AnsysInstallDir))
                {
                    // cached
                    return _AnsysInstallDir;
                }

                // The configured root is stored even when empty, and the empty check right after
                // decides whether to fall through to the fixed locations.
                _AnsysInstallDir = BuildVersion.Instance.AWPRoot;
                if (!string.IsNullOrEmpty(_AnsysInstallDir))
                {
                    // cached
                    return _AnsysInstallDir;
                }

                // Each fixed location ends in the build's short version string, so only an install
                // of the matching version is found.
                if (Directory.Exists("C:\\Program Files\\ANSYS Inc\\v" + BuildVersion.Instance.AnsysShortVersionString))
                {
                    return _AnsysInstallDir = "C:\\Program Files\\ANSYS Inc\\v" + BuildVersion.Instance.AnsysShortVersionString;
                }
                if (Directory.Exists("C:\\ANSYSDev\\ANSYS Inc\\v" + BuildVersion.Instance.AnsysShortVersionString))
                {
                    return _AnsysInstallDir = "C:\\ANSYSDev\\ANSYS Inc\\v" + BuildVersion.Instance.AnsysShortVersionString;
                }

                return null;
            }}

        /// <summary>
        /// Computed on every access; null when the install directory is unknown or the framework
        /// subfolder does not exist, and the resolver then gives up on that name.
        /// </summary>
        private string FrameworkFolder
        {
            get
            {
                if (string.IsNullOrEmpty(ANSYSInstallDir))
                {
                    return null;
                }

                string frameworkFolder = Path.Combine(ANSYSInstallDir, "Framework\\bin\\Win64");
                if (!Directory.Exists(frameworkFolder))
                {
                    return null;
                }
                return frameworkFolder;
            }
        }

        /// <summary>
        /// Same rule as FrameworkFolder for the solver subfolder used for interop and contract
        /// assemblies.
        /// </summary>
        private string AisolFolder
        {
            get
            {
                if (string.IsNullOrEmpty(ANSYSInstallDir))
                {
                    return null;
                }

                string ansolFolder = Path.Combine(ANSYSInstallDir, "aisol\\bin\\winx64");
                if (!Directory.Exists(ansolFolder))
                {
                    return null;
                }
                return ansolFolder;
            }
        }
    }
}
