/*
 * Checks, as xUnit facts on a TestModel, what happens to mesh settings and mesh controls when a
 * body of the model's part is copied, or deleted and then copied, which the tests treat as a move.
 * Each fact puts settings or controls on a source body and calls Copy with an offset. It then
 * looks the copy's settings or controls up through the copy's faces, edges or vertices and
 * compares their values and the entities they hold. The last fact also calls
 * AnsysMeshControlTransferHelper directly with maps it builds by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.LorlaLin;
using Xunit;

namespace LorlaLinTests
{
    /// <summary>
    /// The host copies a body (NominalBody.NominalBodyCopied); LorlaLin gives the copy the source's mesh
    /// settings and controls and, when the source was meshed, caches the copy's topology for the mesh to be propagated.
    /// </summary>
    public class BodyCopyTransferTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each fact, so each fact starts from a model
        /// of its own.
        /// </summary>
        private readonly TestModel _model = new TestModel();

        [Fact]
        public void ACopyGetsTheBodyAndFaceSettingsAndIsCachedWhenTheSourceWasMeshed()
        {
            NominalBody small = _model.Small;
            var bodySettings = (AnalysisMeshBodySettings)AnalysisMeshBodySettings.Create(_model.Part, new List<INominalBody> { small }, null);
            bodySettings.MaximumSize = 0.2;
            bodySettings.BodyDiagonal = small.Diagonal;
            // GrowthRate is given only as a default string, never set explicitly, yet the copy
            // reads 1.5, so defaults travel with the copy.
            bodySettings.UpdateDefaults(new Dictionary<string, string> { { "GrowthRate", "1.5" } });
            var faceSettings = (AnalysisMeshFaceSettings)AnalysisMeshFaceSettings.Create(_model.Part, new List<INominalFace> { small.FaceList[4] }, null);
            faceSettings.MinimumSize = 0.05;

            // This copy is made before any meshing and leaves the cache empty. Only copies made
            // after Mesh are cached, and this one is not expected in the list checked at the end.
            small.Copy(new[] { 0.0, 3.0, 0.0 });
            Assert.Empty(_model.LorlaLin.CachedTopos);

            _model.Mesh();
            NominalBody copy = small.Copy(new[] { 0.0, 0.0, 2.0 });

            IAnalysisMeshBodySettings copied = AnalysisMeshBodySettings.GetSettings(copy);
            // The copy gets a settings object of its own, not a shared reference to the source's.
            Assert.NotSame(bodySettings, copied);
            Assert.Equal(0.2, copied.MaximumSize);
            Assert.Equal(1.5, copied.GrowthRate);
            // BodyDiagonal was set from small.Diagonal, which this test expects to be √3.
            Assert.Equal(Math.Sqrt(3), copied.BodyDiagonal);
            Assert.Equal(0.05, AnalysisMeshFaceSettings.GetSettings(copy.FaceList[4]).MinimumSize);
            // Source face 0 had no face settings, so the matching face of the copy gets none
            // either.
            Assert.Null(AnalysisMeshFaceSettings.GetSettings(copy.FaceList[0]));
            // Sorting by Id keeps the check from relying on cache order. It expects the copy body
            // followed by its faces in FaceList order, and no edges.
            Assert.Equal(new IEvaluation[] { copy }.Concat(copy.FaceList), _model.LorlaLin.CachedTopos.OrderBy(eval => eval.Id.Value));
        }

        [Fact]
        public void ACopyGetsAControlOfEachKindOnItsOwnFacesAndEdges()
        {
            NominalBody large = _model.Large;
            var faceSize = (AnalysisMeshFaceControl)AnalysisMeshFaceControl.Create(_model.Part, new List<INominalFace> { large.FaceList[4] }, null);
            faceSize.ElementSize = 0.1;
            var mapped = (AnalysisMeshFaceStyleControl)AnalysisMeshFaceStyleControl.Create(_model.Part, new List<INominalFace> { large.FaceList[0] }, null, null);
            mapped.SetVertices(new[] { 0, 2, 4, 6 }.Select(i => large.Vertices[i]), null, null);
            mapped.NumberDivision = 4;
            var match = (AnalysisMeshMatchControl)AnalysisMeshMatchControl.Create(_model.Part, new List<INominalFace> { large.FaceList[1], large.FaceList[2] },
                new List<INominalFace> { large.FaceList[2] }, null, null, null);
            match.RotationAngle = 90;
            // The direction target map sends face 3 to itself. On the copy the target is expected
            // to be the copy's own face 3.
            var inflation = (AnalysisMeshBoundaryLayersControl)AnalysisMeshBoundaryLayersControl.Create(_model.Part, new List<INominalEdge> { large.EdgeList[11] },
                null, new Dictionary<IEvaluation, IEvaluation> { { large.FaceList[3], large.FaceList[3] } });
            inflation.NumLayers = 3;
            var edgeSize = (AnalysisMeshEdgeControl)AnalysisMeshEdgeControl.Create(_model.Part, new List<INominalEdge> { large.EdgeList[0], large.EdgeList[8] }, null, null);
            edgeSize.SizeMode = AnalysisEdgeControlSizeMode.NumberOfDivisions;
            edgeSize.EdgeDivision = 6;

            NominalBody copy = large.Copy(new[] { 0.0, 3.0, 0.0 });

            IAnalysisMeshFaceControl copiedFaceSize = AnalysisMeshFaceControl.GetControl(copy.FaceList[4]);
            Assert.NotSame(faceSize, copiedFaceSize);
            Assert.Equal(0.1, copiedFaceSize.ElementSize);
            // Copying leaves the source's control on the source face. It is not moved to the copy.
            Assert.Same(faceSize, AnalysisMeshFaceControl.GetControl(large.FaceList[4]));

            IAnalysisMeshFaceStyleControl copiedMapped = AnalysisMeshFaceStyleControl.GetControl(copy.FaceList[0]);
            Assert.Equal(4, copiedMapped.NumberDivision);
            Assert.Equal(new[] { 0, 2, 4, 6 }.Select(i => copy.Vertices[i]), copiedMapped.CornerVertices);

            IAnalysisMeshMatchControl copiedMatch = AnalysisMeshMatchControl.GetControl(copy.FaceList[1]);
            Assert.Equal(new[] { copy.FaceList[1] }, copiedMatch.Faces);
            Assert.Equal(new[] { copy.FaceList[2] }, copiedMatch.LowFaces);
            Assert.Equal(90, copiedMatch.RotationAngle);

            IAnalysisMeshBoundaryLayersControl copiedInflation = AnalysisMeshBoundaryLayersControl.GetControl(copy.EdgeList[11]);
            Assert.Equal(3, copiedInflation.NumLayers);
            Assert.Equal(new[] { copy.EdgeList[11] }, copiedInflation.Edges);
            Assert.Equal(new[] { copy.FaceList[3] }, copiedInflation.DirectionTargets);

            // a copy keeps all the control's edges in one body: the whole share of the divisions
            IAnalysisMeshEdgeControl copiedEdgeSize = AnalysisMeshEdgeControl.GetControl(copy.EdgeList[0]);
            Assert.Equal(new[] { copy.EdgeList[0], copy.EdgeList[8] }, copiedEdgeSize.Edges);
            Assert.Equal(6, copiedEdgeSize.EdgeDivision);
            // Definition.Edges holds the monikers of the control's edges, in the same order as
            // Edges.
            Assert.Equal(copiedEdgeSize.Edges.Select(edge => edge.Moniker), copiedEdgeSize.Definition.Edges);
        }

        [Fact]
        public void AMovedBodySharesEdgeDivisionsOutByEdgeLength()
        {
            NominalBody large = _model.Large;
            var edgeSize = (AnalysisMeshEdgeControl)AnalysisMeshEdgeControl.Create(_model.Part, new List<INominalEdge> { large.EdgeList[0], large.EdgeList[8] }, null, null);
            edgeSize.SizeMode = AnalysisEdgeControlSizeMode.NumberOfDivisions;
            edgeSize.EdgeDivision = 6;
            // This match control has no low faces. Faces 1 and 2 are both in its main list.
            AnalysisMeshMatchControl.Create(_model.Part, new List<INominalFace> { large.FaceList[1], large.FaceList[2] }, null, null, null, null);

            // moved: the source is gone when the copy arrives, so each edge takes its share (lengths 2 and 1)
            large.Delete();
            NominalBody moved = large.Copy(new[] { 0.0, 3.0, 0.0 });

            // Six divisions split by edge length 2 : 1 gives 6 × 2/3 = 4 and 6 × 1/3 = 2. The two
            // different counts show that each moved edge has a control of its own.
            Assert.Equal(4, AnalysisMeshEdgeControl.GetControl(moved.EdgeList[0]).EdgeDivision);
            Assert.Equal(2, AnalysisMeshEdgeControl.GetControl(moved.EdgeList[8]).EdgeDivision);
            // The source control ends up deleted after the move.
            Assert.True(edgeSize.IsDeleted);
            // and each face of a moved match control gets a whole control of its own
            Assert.Equal(new[] { moved.FaceList[1] }, AnalysisMeshMatchControl.GetControl(moved.FaceList[1]).Faces);
            Assert.Equal(new[] { moved.FaceList[2] }, AnalysisMeshMatchControl.GetControl(moved.FaceList[2]).Faces);
        }

        [Fact]
        public void AnInflationGoesOverWithoutATargetItsEdgesDoNotTouchAndOnASheetKeepsFacesAndEdgesApart()
        {
            NominalBody small = _model.Small;
            // The target is a face that does not have the inflated edge among its edges.
            INominalFace farFace = small.FaceList.First(face => !face.Edges.Contains(small.EdgeList[0]));
            var inflation = (AnalysisMeshBoundaryLayersControl)AnalysisMeshBoundaryLayersControl.Create(_model.Part, new List<INominalEdge> { small.EdgeList[0] },
                null, new Dictionary<IEvaluation, IEvaluation> { { farFace, farFace } });
            inflation.NumLayers = 3;

            NominalBody copy = small.Copy(new[] { 0.0, 3.0, 0.0 });

            IAnalysisMeshBoundaryLayersControl copied = AnalysisMeshBoundaryLayersControl.GetControl(copy.EdgeList[0]);
            Assert.Equal(3, copied.NumLayers);
            // A target that does not touch the edge is dropped on the copy, but the layer count
            // still carries over.
            Assert.Empty(copied.DirectionTargets);

            // Both corners lie at z = 0, so the box has no depth; the test treats it as a sheet.
            NominalBody sheet = _model.Part.AddBoxBody(new[] { 0.0, 5.0, 0.0 }, new[] { 1.0, 6.0, 0.0 }, false);
            // The face and edge maps are empty. Only the inflation control is mapped, to one face
            // and one edge of the sheet.
            AnsysMeshControlTransferHelper.TransferMeshBoundaryLayersControl(new Dictionary<INominalFace, HashSet<INominalFace>>(),
                new Dictionary<INominalEdge, HashSet<INominalEdge>>(),
                new Dictionary<IAnalysisMeshBoundaryLayersControl, HashSet<IEvaluation>> { { inflation, new HashSet<IEvaluation> { sheet.FaceList[2], sheet.EdgeList[1] } } });

            // Looked up by face, the control's Faces holds only that face. Looked up by edge, its
            // Edges holds only that edge.
            Assert.Equal(new[] { sheet.FaceList[2] }, AnalysisMeshBoundaryLayersControl.GetControl(sheet.FaceList[2]).Faces);
            Assert.Equal(new[] { sheet.EdgeList[1] }, AnalysisMeshBoundaryLayersControl.GetControl(sheet.EdgeList[1]).Edges);
        }
    }
}
