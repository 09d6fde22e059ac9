/*
 * Drives the plug-in through whole mesh runs on the two box bodies of TestModel, then checks the
 * outcome through topology state, mesh statistics and repair messages. Most tests build a fresh
 * model, add controls to its dictionaries, call Mesh, and read counts back with Elements and
 * Nodes. The interrupt test repeats the steps of Mesh by hand so that it can call InterruptMeshing
 * between initialization and UpdateMesh. One test builds a match-control collection directly,
 * without meshing.
 */
using System.Collections.Generic;
using System.Linq;
using AnsysInterfaces.MeshModeler;
using OblaLio;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using Xunit;

namespace LorlaLinTests
{
    public class MeshingTests
    {
        [Fact]
        public void GlobalSettingsMeshEveryBodyAndASmallerSizeGivesMoreElements()
        {
            var model = new TestModel();
            model.Mesh();

            Assert.True(model.LorlaLin.IsTopologyMeshed(model.Small.TopologyReference));
            Assert.True(model.LorlaLin.IsTopologyMeshed(model.Large.TopologyReference));
            // At size 0.25 the unit box matches a 4 x 4 x 4 grid, giving 64 elements and 5 x 5 x 5
            // = 125 nodes. The 2 x 2 x 1 box gives 8 x 8 x 4 = 256.
            Assert.Equal(64, model.Elements(model.Small.TopologyReference));
            Assert.Equal(125, model.Nodes(model.Small.TopologyReference));
            Assert.Equal(256, model.Elements(model.Large.TopologyReference));

            var finer = new TestModel { Settings = AnsysMeshSettingsParameters.Uniform(0.125) };
            finer.Mesh();
            // Halving the size to 0.125 gives 8 x 8 x 8 = 512 elements for the unit box.
            Assert.Equal(512, finer.Elements(finer.Small.TopologyReference));
        }

        [Fact]
        public void AFaceSizingControlRefinesItsBody()
        {
            var model = new TestModel();
            NominalFace face = model.Small.FaceList[4];
            model.FaceControls.Add(new AnsysMeshFaceControlParameters { ElementSize = 0.125 },
                new List<IAnsysTopologyReference> { face.TopologyReference });
            model.Mesh();

            Assert.True(model.Elements(model.Small.TopologyReference) > 64);
            // The control sits on a face of the small body only, so the large body keeps its
            // global count.
            Assert.Equal(256, model.Elements(model.Large.TopologyReference));
        }

        [Fact]
        public void AnEdgeSizingControlRefinesItsBody()
        {
            var model = new TestModel();
            NominalEdge edge = model.Large.EdgeList[0];
            model.EdgeControls.Add(new AnsysMeshEdgeControlParameters
                {
                    SizeMode = AnalysisEdgeControlSizeMode.Divisions,
                    EdgeDivision = 16
                },
                new List<IAnsysTopologyReference> { edge.TopologyReference });
            model.Mesh();

            Assert.Equal(64, model.Elements(model.Small.TopologyReference));
            Assert.True(model.Elements(model.Large.TopologyReference) > 256);
            // Sixteen divisions on one edge put 17 nodes on it, counting both ends.
            Assert.Equal(17, model.LorlaLin.MeshStatistics.GetNumNodesPerEdge(edge.TopologyReference));
        }

        [Fact]
        public void AMatchControlKeepsEveryComponentOfItsAxes()
        {
            var match = new LorlaLin.MatchControlCollection();
            match.AddHighAxisZVZ(new[] { 0.0, 0.0, 1.0 });
            match.AddLowAxisZVZ(new[] { 0.0, 0.0, 1.0 });
            match.AddLowAxisZVX(new[] { 1.0, 0.0, 0.0 });

            // Equal compares the arrays element by element, so all three components of each axis
            // must survive.
            Assert.Equal(match.HighAxisZVZ, match.LowAxisZVZ);
            Assert.Equal(new[] { 1.0, 0.0, 0.0 }, match.LowAxisZVX);
        }

        [Fact]
        public void ABodyTheEngineRejectsEndsFailedWithAnErrorMessage()
        {
            // A size of zero is expected to make the engine reject the body, which must then count
            // as failed rather than meshed.
            var model = new TestModel { Settings = AnsysMeshSettingsParameters.Uniform(0) };
            model.Mesh();

            Assert.True(model.LorlaLin.IsTopologyFailed(model.Small.TopologyReference));
            Assert.False(model.LorlaLin.IsTopologyMeshed(model.Small.TopologyReference));
            IMeshingMessage error = model.LorlaLin.MeshRepairMessages.Messages.First();
            Assert.Equal(MeshMessageType.Error, error.MessageType);
            Assert.Contains(model.Small.TopologyReference, error.Objects);
            Assert.True(model.LorlaLin.MeshRepairMessages.HasErrors);
        }

        [Fact]
        public void AnInterruptEndsWithStoppedByUserAndLeavesTheRestInactive()
        {
            var model = new TestModel();
            model.LorlaLin.InitializeProgress();
            foreach (IAnsysTopologyReference body in model.Bodies)
            {
                model.LorlaLin.InitializeTopologyForMesh(body, true, model.Settings, null);
            }
            // Every body is initialized, and the interrupt comes before UpdateMesh.
            // RemoveUnMeshedTopology then runs, so the checks below look at bodies that are
            // neither meshed nor active.
            model.LorlaLin.InterruptMeshing();
            IMeshingResults results = model.UpdateMesh();
            model.LorlaLin.RemoveUnMeshedTopology();

            // The stop notice is expected as the last result, after anything else the run
            // reported.
            Assert.Equal("Meshing was stopped by user.", results[results.Count - 1].Message);
            Assert.True(model.LorlaLin.IsMeshingStateDirty());
            foreach (IAnsysTopologyReference body in model.Bodies)
            {
                Assert.False(model.LorlaLin.IsTopologyMeshed(body));
                Assert.False(model.LorlaLin.IsActiveMeshBody(body));
            }
        }
    }
}
