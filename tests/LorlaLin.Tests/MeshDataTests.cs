/*
 * Checks the read-only views of a meshed test model: statistics, quality metrics, per-face display
 * data, the finish hook that refreshes host graphics, and the global mesh option defaults together
 * with sweep detection. Most expected numbers come from a structured hex grid. At the default size
 * the small unit box gets 4 by 4 by 4 cells and the large body gets 8 by 8 by 4. Uniform(0)
 * settings make meshing fail, which the tests use to reach the failed and empty paths. Each test
 * builds its own TestModel, so no state carries over between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ansys.Common.Interop.AnsMeshingDriver;
using AnsysInterfaces.MeshModeler;
using DxWrapper;
using LorlaLin;
using LorlaLin.MeshDisplayData;
using Foundation;
using OblaLio;
using OblaLio.AnsysMeshDisplay;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.LorlaLin;
using Xunit;

namespace LorlaLinTests
{
    /// <summary>Mesh statistics, metrics, display data, global mesh options.</summary>
    public class MeshDataTests
    {
        private static double Value(Dictionary<string, string> settings, string name)
        {
            return Convert.ToDouble(settings[name]);
        }

        [Fact]
        public void StatisticsCountTheGridOfEachBodyFaceAndEdge()
        {
            var model = new TestModel();
            model.Mesh();
            IMeshingStatistics statistics = model.LorlaLin.MeshStatistics;
            IAnsysTopologyReference face = model.Small.FaceList[0].TopologyReference;
            IAnsysTopologyReference edge = model.Large.EdgeList[0].TopologyReference;

            // The counts fit the grid: 8 × 8 × 4 = 256 large cells give 9 × 9 × 5 = 405 nodes. A
            // small face of 4 × 4 = 16 quads has 25 nodes, and a large edge of 8 segments has 9
            // nodes.
            Assert.Equal(405, model.Nodes(model.Large.TopologyReference));
            Assert.Equal(16, model.Elements(face));
            Assert.Equal(25, model.Nodes(face));
            Assert.Equal(8, model.Elements(edge));
            Assert.Equal(9, statistics.GetNumNodesPerEdge(edge));
            int elements;
            int nodes;
            // The totals add the two bodies: 64 + 256 elements and 125 + 405 nodes.
            statistics.GetMeshStatistics(model.Bodies, out elements, out nodes);
            Assert.Equal(64 + 256, elements);
            Assert.Equal(125 + 405, nodes);

            int mid, corner, shared, line, beam, tri, quad, wedge, pyramid, tet, hex, poly;
            statistics.GetNodeAndElementDistributions(new[] { model.Small.TopologyReference, face }, out mid, out corner, out shared,
                out line, out beam, out tri, out quad, out wedge, out pyramid, out tet, out hex, out poly);
            // The distribution adds up the counts of each listed entity. The small body gives 125
            // corner nodes and 64 hexes, and its face adds 25 corner nodes and 16 quads. No
            // mid-side nodes means linear elements.
            Assert.Equal(new[] { 0, 125 + 25, 64, 16, 0 }, new[] { mid, corner, hex, quad, tet });

            IMeshStatisticsInfo info = statistics.GetMeshStatisticsInfo(model.Bodies);
            Assert.Equal(530, info.TotalNodes);
            Assert.Equal(320, info.NumberOfHexahedralElements);
            // A MeshStatistics built with null as its first argument reports zero nodes.
            Assert.Equal(0, new MeshStatistics(null, model.ModelManager).GetMeshStatisticsInfo(model.Bodies).TotalNodes);

            model.Settings = AnsysMeshSettingsParameters.Uniform(0);
            model.Mesh(new[] { model.Large.TopologyReference });
            statistics.GetNodeAndElementDistributions(new[] { model.Large.TopologyReference }, out mid, out corner, out shared,
                out line, out beam, out tri, out quad, out wedge, out pyramid, out tet, out hex, out poly);
            // The failed re-mesh leaves the large body with no nodes or hexes, while the small
            // body keeps its 64 elements.
            Assert.Equal(new[] { 0, 0, 0, 64 }, new[] { corner, shared, hex, model.Elements(model.Small.TopologyReference) });

            // a body deleted before it was ever meshed has no mesh in its meshed part: it counts nothing
            var partial = new TestModel();
            partial.Mesh(new[] { partial.Large.TopologyReference });
            partial.Small.Delete();
            partial.LorlaLin.MeshStatistics.GetNodeAndElementDistributions(new[] { partial.Small.TopologyReference }, out mid, out corner, out shared,
                out line, out beam, out tri, out quad, out wedge, out pyramid, out tet, out hex, out poly);
            // With the large body meshed and the small one deleted before any mesh, asking about
            // the small body counts nothing.
            Assert.Equal(new[] { 0, 0 }, new[] { corner, hex });
        }

        [Fact]
        public void MetricsSummariseTheChosenMetricOnlyWhenTheFlagIsOn()
        {
            // At size 0.4 the unit box gets 3 cells per side. The large body gets 5 × 5 × 3 = 75
            // cells.
            var model = new TestModel { Settings = AnsysMeshSettingsParameters.Uniform(0.4) };
            model.Mesh();
            model.LorlaLin.MetricType = MetricTypeEnum.AspectRatio;
            double max, min, avg, std;
            model.LorlaLin.MeshMetrics.GetMeshMetrics(model.Bodies, out max, out min, out avg, out std);
            // With ShowAmiMeshQualityFlag off, all four results are zero even though a metric type
            // is chosen.
            Assert.Equal(new[] { 0.0, 0.0, 0.0, 0.0 }, new[] { max, min, avg, std });

            model.LorlaLin.ShowAmiMeshQualityFlag = true;
            model.LorlaLin.MeshMetrics.GetMeshMetrics(model.Bodies, out max, out min, out avg, out std);
            // small: 27 cubes (aspect 1), large: 75 of 0.4 x 0.4 x 1/3 (aspect 1.2)
            Assert.Equal(1.2, max, 9);
            Assert.Equal(1.0, min, 9);
            // The average is (27 + 90) / 102 = 117 / 102 ≈ 1.147. The standard deviation of 27
            // values at 1.0 and 75 at 1.2 is 0.2·√(27·75)/102 = 0.2·45/102 ≈ 0.088.
            Assert.Equal((27 * 1.0 + 75 * 1.2) / 102, avg, 9);
            Assert.Equal(Math.Sqrt(27.0 * 75.0) / 102 * 0.2, std, 9);

            model.LorlaLin.MeshMetrics.GetMeshMetrics(model.Large.FaceList[0].TopologyReference, out max, out min, out avg, out std);
            // Every element on one large face has aspect ratio 1.2, so max equals min and the
            // deviation is zero.
            Assert.Equal(new[] { 1.2, 1.2, 0.0 }, new[] { max, min, std }.Select(v => Math.Round(v, 9)));
        }

        [Fact]
        public void DisplayDataReportsFaceStatesCountsAndEdgeSizing()
        {
            var model = new TestModel();
            // The false argument together with zero height in z gives a sheet body. Its face is
            // reported as Defeatured.
            NominalBody sheet = model.Part.AddBoxBody(new[] { 0.0, 3.0, 0.0 }, new[] { 1.0, 4.0, 0.0 }, false);
            NominalEdge edge = model.Large.EdgeList[0];
            model.EdgeControls.Add(new AnsysMeshEdgeControlParameters { SizeMode = AnalysisEdgeControlSizeMode.Divisions, EdgeDivision = 16 },
                new List<IAnsysTopologyReference> { edge.TopologyReference });
            model.Mesh(new[] { model.Small.TopologyReference, model.Large.TopologyReference, sheet.TopologyReference });
            // Marking a large face as modified after meshing makes the display data report that
            // face as NeverMeshed.
            model.LorlaLin.SetEntityListToModified(new[] { model.Large.FaceList[2].TopologyReference });
            var display = (PartMeshDisplayDataHYDRA)model.LorlaLin.GetPartMeshDisplayData(model.Part.PartReference);

            IAnsysFaceMesh faceMesh;
            Assert.True(display.TryGetMesh(model.Small.FaceList[0], out faceMesh));
            Assert.Equal(AnsysMeshState.Meshed, ((FaceMeshDisplayDataHYDRA)faceMesh).MeshState);
            display.TryGetMesh(model.Large.FaceList[2], out faceMesh);
            Assert.Equal(AnsysMeshState.NeverMeshed, ((FaceMeshDisplayDataHYDRA)faceMesh).MeshState);
            display.TryGetMesh(sheet.FaceList[0], out faceMesh);
            Assert.Equal(AnsysMeshState.Defeatured, ((FaceMeshDisplayDataHYDRA)faceMesh).MeshState);
            Assert.Equal(25, display.GetNodeCount(model.Small.FaceList[0]));
            Assert.Equal(16, display.GetElementCount(model.Small.FaceList[0]));

            var renderData = (List<Vector3[]>)display.EdgeSizeControlRenderData(edge, null);
            // Sixteen divisions give 17 points. They step 2/16 along x from x = 2, so index 3 sits
            // at 2.375.
            Assert.Equal(17, renderData[0].Length);
            Assert.Equal(2.0 + 2.0 * 3 / 16, renderData[0][3].X, 9);

            // Uniform(0) makes meshing fail, and the face state shows Failed.
            var failing = new TestModel { Settings = AnsysMeshSettingsParameters.Uniform(0) };
            failing.Mesh();
            var failedDisplay = (PartMeshDisplayDataHYDRA)failing.LorlaLin.GetPartMeshDisplayData(failing.Part.PartReference);
            failedDisplay.TryGetMesh(failing.Small.FaceList[0], out faceMesh);
            Assert.Equal(AnsysMeshState.Failed, ((FaceMeshDisplayDataHYDRA)faceMesh).MeshState);
        }

        [Fact]
        public void FinishUpdatesTheHostGraphicsAndDisplayDataMovesToANewPart()
        {
            var model = new TestModel();
            model.Mesh();
            MainForm mainForm = ApplicationHelper.Instance.MainForm;
            mainForm.ClearMeshingGraphicsUpdates();

            // A finish with Information severity asks for no graphics update. Warning asks for
            // exactly one, covering both bodies of the part.
            model.LorlaLin.PartMeshDisplayFinish(model.Part.PartReference, MessageSeverity.Information);
            Assert.Equal(0, mainForm.UpdateMeshingGraphicsCount);
            model.LorlaLin.PartMeshDisplayFinish(model.Part.PartReference, MessageSeverity.Warning);
            Assert.Equal(new IEvaluation[] { model.Small, model.Large }, mainForm.MeshingGraphicsUpdates.Single().Evaluations);

            Part newPart = model.Document.AddPart("Part2");
            NominalBody moved = newPart.AddBoxBody(new[] { 0.0, 0.0, 0.0 }, new[] { 1.0, 1.0, 1.0 });
            // After the body moves to the new part, its display data sits under the new part's id
            // and its topology is queued for deletion. The small body's state code reads 0.
            model.LorlaLin.UpdatePartMeshDisplayData(model.Part.PartReference, new[] { moved.TopologyReference });
            Assert.Equal(newPart.ReferenceId, ((PartMeshDisplayDataHYDRA)model.LorlaLin.MeshDisplayData.MeshedPartsDisplayData[newPart.ReferenceId]).PartId);
            Assert.Contains(moved.TopologyReference, model.LorlaLin.ToposToDelete);
            Assert.Equal(0, model.LorlaLin.GetMeshStateForEntity(model.Small.TopologyReference));
        }

        [Fact]
        public void GlobalOptionDefaultsFollowTheDiagonalAndPhysicsAndBoxesSweepAlongTheirLongestAxis()
        {
            var model = new TestModel();
            Part flatPart = model.Document.AddPart("Flat");
            flatPart.AddBoxBody(new[] { 5.0, 0.0, 0.0 }, new[] { 6.0, 0.0, 1.0 });
            model.Mesh();
            IAnsysGlobalMeshOptions options = model.LorlaLin.GlobalMeshOptions;

            // The defaults scale with the 4.0 diagonal: MaximumFaceSize 4/20 = 0.2, MaximumSize
            // 4/10 = 0.4 and MinimumSize 4/500 = 0.008. With false, MaximumSize becomes 4/50 =
            // 0.08.
            Dictionary<string, string> solid = options.CalculateInitialDefaultSettings(4.0, true);
            Assert.Equal(0.2, Value(solid, "MaximumFaceSize"), 9);
            Assert.Equal(0.4, Value(solid, "MaximumSize"), 9);
            Assert.Equal(0.008, Value(solid, "MinimumSize"), 9);
            Assert.Equal(0.08, Value(options.CalculateInitialDefaultSettings(4.0, false), "MaximumSize"), 9);

            // The CFD curvature normal angle is π/3, which is 60°. The electromagnetic angle of
            // 91° is also given in radians.
            Assert.Equal(1.8, Value(options.CalculateDefaultsForModifiedPhysicsType(PhysicsType.Mechanical), "GrowthRate"), 9);
            Dictionary<string, string> cfd = options.CalculateDefaultsForModifiedPhysicsType(PhysicsType.CFD);
            Assert.Equal(1.2, Value(cfd, "GrowthRate"), 9);
            Assert.Equal(Math.PI / 3, Value(cfd, "CurvatureNormalAngle"), 9);
            Assert.Equal("2", cfd["ProximityDirection"]);
            Dictionary<string, string> em = options.CalculateDefaultsForModifiedPhysicsType(PhysicsType.Electromagnetic, 2.0);
            Assert.Equal(0.5, Value(em, "DefeaturingTolerance"), 9);
            Assert.Equal(91 * Math.PI / 180, Value(em, "CurvatureNormalAngle"), 9);
            Assert.Equal(0.02, AnsysGlobalMeshOptions.GetDefeatureSizeBasedOnSizeFunction(SizeFunctionType.FSF_Uniform, 2.0, 0.4, 0.6), 9);
            Assert.Equal(0.2, AnsysGlobalMeshOptions.GetDefeatureSizeBasedOnSizeFunction(SizeFunctionType.FSF_Both, 2.0, 0.4, 0.6), 9);

            Assert.True(options.IsBodySweepable(model.Large.TopologyReference));
            Assert.Equal(new IEvaluation[] { model.Small, model.Large }, options.FindSweepableBodiesOnPart(model.Part.ReferenceId));
            ICollection<IEvaluation> bodies, sourceTarget, mappable;
            // a part with nothing to sweep or map is passed over
            Assert.True(options.FindAllSweepableBodiesInfoOnParts(new List<uint> { flatPart.ReferenceId, model.Part.ReferenceId }, out bodies, out sourceTarget, out mappable));
            Assert.Equal(2, bodies.Count);
            Assert.Equal(4, sourceTarget.Count);
            Assert.True(options.FindSourceTargetFacesOnSweepableBody(model.Large.TopologyReference, out sourceTarget, out mappable));
            // The large body sweeps between faces 0 and 1. Its other four faces are the mappable
            // ones.
            Assert.Equal(new IEvaluation[] { model.Large.FaceList[0], model.Large.FaceList[1] }, sourceTarget);
            Assert.Equal(4, mappable.Count);
        }
    }
}
