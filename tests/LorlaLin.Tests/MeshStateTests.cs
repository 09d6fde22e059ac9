/*
 * Drives the plugin's mesh state directly on a meshed test model. It marks entities dirty,
 * suppressed, modified or deleted and checks the queries, the numeric state codes and what the
 * next Mesh or UpdateMesh produces. Other tests cover deleting meshes and resetting the driver,
 * undo keys, writing state files and reloading them into a new plugin instance, and the messages
 * returned by the log writers. Element counts come from a structured hex grid: the small unit box
 * gets 64 cells at size 0.25 and 8 at size 0.5, and the large body gets 32 at size 0.5. Uniform(0)
 * settings make meshing fail.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.HydraMesh;
using AnsysInterfaces.MeshModeler;
using OblaLio;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using Xunit;
using Plugin = OblaLio.LorlaLin.LorlaLin;

namespace LorlaLinTests
{
    /// <summary>Mesh state queries and edits, delete and undo, save and reload, logs.</summary>
    public class MeshStateTests
    {
        /// <summary>
        /// Wraps the arguments in the list type that the plugin's state methods take.
        /// </summary>
        private static IList<IAnsysTopologyReference> Refs(params IAnsysTopologyReference[] refs) => refs.ToList();

        /// <summary>
        /// A random name keeps every save and every log folder apart.
        /// </summary>
        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lorlalin-state-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void StateEditsShowInTheQueriesAndInTheNextUpdate()
        {
            var model = new TestModel();
            model.Mesh();
            Plugin lorlaLin = model.LorlaLin;
            IAnsysTopologyReference small = model.Small.TopologyReference;
            IAnsysTopologyReference large = model.Large.TopologyReference;

            Assert.True(lorlaLin.IsActiveAndHasMesh(small));
            // Straight after meshing, nothing is dirty and no part is listed as updated.
            Assert.False(lorlaLin.IsMeshingStateDirty());
            Assert.Empty(lorlaLin.GetUpdatedPartRefs());
            Assert.Equal(new IEvaluation[] { model.Small, model.Large },
                lorlaLin.GetEntitiesWithStateOnPart(model.Part.ReferenceId, _MeshingProcessState.eMeshingStateMeshed, eTopologyType.Body));

            lorlaLin.SetEntityListToDirty(Refs(small));
            lorlaLin.SetSuppressionState(Refs(large), true);
            lorlaLin.SetBodiesListToNeedsMeshed(Refs(large));
            Assert.True(lorlaLin.IsTopologyDirty(small));
            Assert.True(lorlaLin.IsMeshingStateDirty());
            // Three edits touched two bodies of the same part, yet that part is listed only once.
            Assert.Equal(model.Part.ReferenceId, lorlaLin.GetUpdatedPartRefs().Single().Id);
            Assert.Equal(new IEvaluation[] { model.Large },
                lorlaLin.GetEntitiesWithStateOnPart(model.Part.ReferenceId, _MeshingProcessState.eMeshingStateSuppressed, eTopologyType.Body));

            model.Settings = AnsysMeshSettingsParameters.Uniform(0.5);
            model.Mesh();
            // At size 0.5 the small box gets 2 × 2 × 2 = 8 elements. The suppressed large body
            // stays unmeshed.
            Assert.Equal(8, model.Elements(small));
            Assert.False(lorlaLin.IsTopologyMeshed(large));

            lorlaLin.SetSuppressionState(Refs(small, large), false);
            model.UpdateMesh();
            Assert.True(lorlaLin.IsTopologyMeshed(large));
            // Once the large body is unsuppressed, UpdateMesh meshes it at 0.5 into 4 × 4 × 2 = 32
            // cells.
            Assert.Equal(32, model.Elements(large));

            lorlaLin.SetEntityListToModified(Refs(model.Small.FaceList[0].TopologyReference));
            lorlaLin.SetBodiesListToNeedsConnected(Refs(large));
            // Marking a single face of the small body as modified leaves the body itself reported
            // dirty.
            Assert.True(lorlaLin.IsTopologyDirty(small));
            lorlaLin.SetGlobalStateToNeedsMeshed();
            Assert.True(lorlaLin.IsMeshingStateDirty());
            lorlaLin.SetEntityListToDeleted(Refs(large));
            // An entity marked deleted reports state code 0.
            Assert.Equal(0, lorlaLin.GetMeshStateForEntity(large));
        }

        [Fact]
        public void MeshStateCodesFollowTheStateOfEachEntity()
        {
            var model = new TestModel();
            Assert.Equal(0, model.LorlaLin.GetMeshStateForEntity(model.Small.TopologyReference));

            model.Settings.MeshBasedDefeaturing = MeshBasedDefeaturingType.Manual;
            model.Settings.DefeaturingTolerance = 1.5;
            model.Mesh();
            NominalEdge edge = model.Small.EdgeList[0];
            // The codes checked in this test are 0 before any mesh, 2 once meshed, 4 once marked
            // dirty, −1 for a body whose mesh was deleted, 1 for an edge of that body, and 3 after
            // a failed mesh.
            Assert.Equal(2, model.LorlaLin.GetMeshStateForEntity(model.Small.TopologyReference));
            model.LorlaLin.SetEntityListToDirty(Refs(model.Large.TopologyReference));
            Assert.Equal(4, model.LorlaLin.GetMeshStateForEntity(model.Large.TopologyReference));

            model.LorlaLin.DeleteMesh(Refs(model.Small.TopologyReference));
            Assert.Equal(1, model.LorlaLin.GetMeshStateForEntity(edge.TopologyReference));
            Assert.Equal(-1, model.LorlaLin.GetMeshStateForEntity(model.Small.TopologyReference));

            var failing = new TestModel { Settings = AnsysMeshSettingsParameters.Uniform(0) };
            failing.Mesh();
            Assert.Equal(3, failing.LorlaLin.GetMeshStateForEntity(failing.Small.TopologyReference));
        }

        [Fact]
        public void DeleteMeshAndResetRemoveTheMeshAndTellTheRepairMessages()
        {
            var model = new TestModel();
            model.Mesh(Refs(model.Large.TopologyReference));
            model.Settings = AnsysMeshSettingsParameters.Uniform(0);
            model.Mesh(Refs(model.Small.TopologyReference));
            // Meshing the small body at Uniform(0) fails and leaves one repair message naming it.
            Assert.Contains(model.Small.TopologyReference, model.LorlaLin.MeshRepairMessages.Messages.Single().Objects);
            uint before = model.LorlaLin.CurrentMeshKey;

            // Naming one large face is enough to delete the whole large mesh, including face 1.
            // The repair messages are cleared, and the mesh key goes up by exactly one.
            model.LorlaLin.DeleteMesh(Refs(model.Small.TopologyReference, model.Large.FaceList[0].TopologyReference));

            Assert.Empty(model.LorlaLin.MeshRepairMessages.Messages);
            Assert.Equal(0, model.Elements(model.Large.TopologyReference));
            Assert.Equal(0, model.Elements(model.Large.FaceList[1].TopologyReference));
            Assert.False(model.LorlaLin.IsTopologyMeshed(model.Large.TopologyReference));
            Assert.Equal(before + 1, model.LorlaLin.CurrentMeshKey);

            // After a reset the driver is no longer initialized and the failed flag is gone.
            // Meshing afterwards works again.
            model.LorlaLin.ResetMeshingDriver();
            Assert.False(model.LorlaLin.IsInitialized);
            Assert.False(model.LorlaLin.IsTopologyFailed(model.Small.TopologyReference));
            model.Settings = AnsysMeshSettingsParameters.Uniform(0.5);
            model.Mesh();
            Assert.Equal(32, model.Elements(model.Large.TopologyReference));
        }

        [Fact]
        public void UndoKeysReturnTheMeshToAnOlderState()
        {
            var model = new TestModel();
            model.Mesh(Refs(model.Small.TopologyReference));
            // A key is taken after each mesh step, so each one marks a state to roll back to.
            uint oneBody = model.LorlaLin.CurrentMeshKey;
            model.Mesh(Refs(model.Large.TopologyReference));
            uint twoBodies = model.LorlaLin.CurrentMeshKey;
            model.LorlaLin.DeleteMesh(model.Bodies);
            Assert.Equal(0, model.Nodes(model.Large.TopologyReference));

            // Rolling back to the two-body key brings back the large mesh that DeleteMesh removed.
            model.LorlaLin.RollbackMesh(twoBodies);
            Assert.Equal(256, model.Elements(model.Large.TopologyReference));
            Assert.True(model.LorlaLin.IsTopologyMeshed(model.Large.TopologyReference));
            // Rolling back with false to the one-body key leaves only the small body meshed.
            model.LorlaLin.RollbackMesh(oneBody, false);
            Assert.Equal(64, model.Elements(model.Small.TopologyReference));
            Assert.Equal(0, model.Elements(model.Large.TopologyReference));
            Assert.False(model.LorlaLin.IsTopologyMeshed(model.Large.TopologyReference));

            model.Mesh(Refs(model.Large.TopologyReference));
            // Discarding back to the one-body key, then updating the undo key, drops the new large
            // mesh and returns the current key to that one.
            model.LorlaLin.DiscardMeshOperation(oneBody);
            model.LorlaLin.UpdateUndoKey();
            Assert.Equal(0, model.Elements(model.Large.TopologyReference));
            Assert.Equal(oneBody, model.LorlaLin.CurrentMeshKey);

            model.Mesh(Refs(model.Large.TopologyReference));
            // Once SaveMeshOperation has run, rolling back to the one-body key no longer removes
            // the large mesh.
            model.LorlaLin.SaveMeshOperation();
            model.LorlaLin.RollbackMesh(oneBody, false);
            Assert.Equal(256, model.Elements(model.Large.TopologyReference));
        }

        [Fact]
        public void WriteAndReloadRestoresMeshedAndFailedStates()
        {
            var model = new TestModel();
            model.Settings = AnsysMeshSettingsParameters.Uniform(0);
            model.Mesh(Refs(model.Large.TopologyReference));
            model.Settings = AnsysMeshSettingsParameters.Uniform(0.25);
            // The large body fails at size 0 while the small one meshes at 0.25 into 4 × 4 × 4
            // cells. That gives the 125 nodes and 64 elements named in the report line.
            model.Mesh(Refs(model.Small.TopologyReference));
            string dir = TempDir();
            model.LorlaLin.Write(dir);
            Assert.True(File.Exists(Path.Combine(dir, "MeshingStateEngine.bin")));
            Assert.True(File.Exists(Path.Combine(dir, "MeshingContext.bin")));
            Assert.Contains("Meshing body " + model.Small.TopologyReference.ReferenceId + ": 125 nodes, 64 elements",
                File.ReadAllLines(Path.Combine(dir, "MeshingDriverReport.txt")));

            // The new instance reads the saved folder. After ExecutePostLoadActions it knows which
            // body is meshed and which one failed.
            var reloaded = new Plugin(dir, model.ModelManager);
            reloaded.ExecutePostLoadActions(dir);
            Assert.True(reloaded.IsTopologyMeshed(model.Small.TopologyReference));
            Assert.True(reloaded.IsTopologyFailed(model.Large.TopologyReference));
            int elements;
            int nodes;
            reloaded.MeshStatistics.GetMeshStatistics(model.Small.TopologyReference, out elements, out nodes);
            Assert.Equal(64, elements);
            NominalEdge edge = model.Small.EdgeList[0];
            // Track is never called on the reloaded plugin, yet its tracker still reports the new
            // edge control.
            var control = (AnalysisMeshEdgeControl)AnalysisMeshEdgeControl.Create(model.Part, new List<INominalEdge> { edge }, null, 8);
            control.SizeMode = AnalysisEdgeControlSizeMode.Divisions;
            Assert.True(reloaded.MeshControlTrackerManager.HasUpdates());
            Assert.Contains(edge.TopologyReference, reloaded.MeshControlTrackerManager.Updates.Edges);

            // After a reset and a fresh driver start, importing the saved engine file brings back
            // the failed state of the large body.
            model.LorlaLin.ResetMeshingDriver();
            model.LorlaLin.InitializeDriver();
            model.LorlaLin.ImportMeshStateEngine(Path.Combine(dir, "MeshingStateEngine.bin"));
            Assert.True(model.LorlaLin.IsTopologyFailed(model.Large.TopologyReference));
        }

        [Fact]
        public void LogsReturnTheirResourceStringsAndTheErrorWhenTheEngineCannotLog()
        {
            var model = new TestModel();
            model.Mesh();
            Plugin lorlaLin = model.LorlaLin;

            Assert.Equal("The meshing state log was written.", lorlaLin.WriteMeshingStateLog());
            // Both bodies share one part, so an empty list and a list of both bodies each write
            // one region mesh log.
            Assert.Equal("1 region mesh logs were written.",
                lorlaLin.WriteRegionMeshLogFile(new List<IAnsysTopologyReference>(), LogFileTypeEnum.LogFileType_Detailed));
            Assert.Equal("1 region mesh logs were written.",
                lorlaLin.WriteRegionMeshLogFile(Refs(model.Small.TopologyReference, model.Large.TopologyReference), LogFileTypeEnum.LogFileType_Detailed));
            Assert.Equal("Success.", lorlaLin.WriteAssemblyMeshFile());

            // The log folders are pointed at a folder that was never created, so every write fails
            // and each method returns its error text.
            string missing = Path.Combine(TempDir(), "missing");
            ((MeshingState)lorlaLin.MeshStateEngine.GetMeshingState(new _MeshingContext { _ConfigId = model.ModelManager.RootAssembly.Id, _MeshId = 1 })).LogDirectory = missing;
            ((RegionMeshConfig)lorlaLin.RegionMeshConfig).LogDirectory = missing;
            ((RegionMesh)lorlaLin.RegionMeshConfig.GetRegionMesh(model.Part.ReferenceId)).LogDirectory = missing;
            Assert.Equal("Error writing the meshing state log.", lorlaLin.WriteMeshingStateLog());
            Assert.Equal("1 region mesh logs could not be written.",
                lorlaLin.WriteRegionMeshLogFile(new List<IAnsysTopologyReference>(), LogFileTypeEnum.LogFileType_Detailed));
            // When a body is named, the message reports both counts: zero logs written and one
            // that could not be written.
            Assert.Equal("0 region mesh logs were written. 1 region mesh logs could not be written.",
                lorlaLin.WriteRegionMeshLogFile(Refs(model.Small.TopologyReference), LogFileTypeEnum.LogFileType_Detailed));
        }
    }
}
