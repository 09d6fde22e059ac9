/*
 * Checks which topology the mesh control tracker reports for re-meshing after mesh controls are
 * created, changed and deleted. Each test gets a model that is meshed before tracking starts. The
 * test then edits one control and reads HasUpdates, Updates (edges, faces, beams, bodies) and
 * HighlightTopology. Ids turns every result into sorted reference ids, so each assertion compares
 * sets and does not depend on order. Reading the updates clears them, so each later assertion sees
 * only the changes made after the last read.
 */
using System.Collections.Generic;
using System.Linq;
using AnsysInterfaces.MeshModeler;
using OblaLio;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using Xunit;

namespace LorlaLinTests
{
    /// <summary>
    /// The host meshes both bodies, tracks the part, then creates, changes and deletes mesh controls of each
    /// kind; HasUpdates, Updates and HighlightTopology tell what to mesh again. Both bodies sit in one part, so a
    /// touched meshed body also flags its meshed neighbour (shared topology).
    /// </summary>
    public class ControlTrackingTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test starts from its
        /// own fresh model.
        /// </summary>
        private readonly TestModel _model = new TestModel();
        private readonly IMeshControlTrackerManager _tracker;

        public ControlTrackingTests()
        {
            // The expected highlights and body lists are meshed topology, so the mesh has to exist
            // before tracking starts and before any control changes.
            _model.Mesh();
            _model.LorlaLin.MeshControlTrackerManager.Track(_model.Part, _model.LorlaLin);
            _tracker = _model.LorlaLin.MeshControlTrackerManager;
        }

        /// <summary>
        /// Sorting the ids makes the assertions set comparisons. The overload below does the same
        /// for bare references.
        /// </summary>
        private static uint[] Ids(IEnumerable<ITopologyObject> items)
        {
            return items.Select(item => item.TopologyReference.ReferenceId).OrderBy(id => id).ToArray();
        }

        private static uint[] Ids(IEnumerable<IAnsysTopologyReference> references)
        {
            return references.Select(reference => reference.ReferenceId).OrderBy(id => id).ToArray();
        }

        /// <summary>
        /// This is the expected body list whenever a change spreads to whole bodies. Both bodies
        /// share one part, so touching either one flags both.
        /// </summary>
        private uint[] BothBodies
        {
            get { return Ids(new ITopologyObject[] { _model.Small, _model.Large }); }
        }

        /// <summary>
        /// Turns face indices of the small body into topology objects, for the expected highlight
        /// sets.
        /// </summary>
        private ITopologyObject[] SmallFaces(params int[] indices)
        {
            return indices.Select(i => (ITopologyObject)_model.Small.FaceList[i]).ToArray();
        }

        [Fact]
        public void EdgeSizingCreatedModifiedAndDeletedGivesItsEdgesAndTheirMeshedFaces()
        {
            NominalEdge edge0 = _model.Small.EdgeList[0];
            NominalEdge edge1 = _model.Small.EdgeList[1];
            var control = (AnalysisMeshEdgeControl)AnalysisMeshEdgeControl.Create(_model.Part, new List<INominalEdge> { edge0, edge1 }, null, null);
            // Only this size makes the control count. Creating it with no size reports nothing, as
            // the next test shows.
            control.ElementSize = 0.1;

            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { edge0, edge1 }), Ids(_tracker.Updates.Edges));
            // Faces 2, 3 and 4 are the meshed faces on the two edges. After the delete below,
            // edge0 alone gives faces 2 and 4, so edge1 is the one that adds face 3.
            Assert.Equal(Ids(SmallFaces(2, 3, 4)), Ids(_tracker.HighlightTopology));
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));
            // The reads above consumed the pending changes, so nothing is reported until the
            // control changes again.
            Assert.False(_tracker.HasUpdates());

            // an edge taken off the control still needs meshing again
            control.RemoveEdges(new List<INominalEdge> { edge1 });
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { edge0, edge1 }), Ids(_tracker.Updates.Edges));

            control.Delete();
            Assert.True(_tracker.HasUpdates());
            // Only edge0 is left because edge1 was already reported when it was taken off. The
            // highlight shrinks to the two faces around edge0.
            Assert.Equal(Ids(new[] { edge0 }), Ids(_tracker.Updates.Edges));
            Assert.Equal(Ids(SmallFaces(2, 4)), Ids(_tracker.HighlightTopology));
        }

        [Fact]
        public void AnEdgeSizingWithoutASizeIsSkippedUntilItHasOne()
        {
            NominalEdge edge = _model.Large.EdgeList[8];
            var control = (AnalysisMeshEdgeControl)AnalysisMeshEdgeControl.Create(_model.Part, new List<INominalEdge> { edge }, null, null);
            Assert.False(_tracker.HasUpdates());

            control.SizeMode = AnalysisEdgeControlSizeMode.NumberOfDivisions;
            // A division count of zero still counts as no size, so the tracker stays quiet.
            control.EdgeDivision = 0;
            Assert.False(_tracker.HasUpdates());

            control.EdgeDivision = 4;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { edge }), Ids(_tracker.Updates.Edges));
        }

        [Fact]
        public void FaceSizingCreatedModifiedAndDeletedGivesItsFaceAndTheMeshedFacesAround()
        {
            NominalFace face = _model.Small.FaceList[4];
            // Unlike the edge sizing, the face sizing is reported as soon as it is created,
            // without any size being set.
            var control = (AnalysisMeshFaceControl)AnalysisMeshFaceControl.Create(_model.Part, new List<INominalFace> { face }, null);
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { face }), Ids(_tracker.Updates.Faces));
            // This is face 4 plus its four neighbours 0 to 3. The opposite face 5 is left out.
            Assert.Equal(Ids(SmallFaces(0, 1, 2, 3, 4)), Ids(_tracker.HighlightTopology));
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));

            control.ElementSize = 0.1;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { face }), Ids(_tracker.Updates.Faces));

            control.Delete();
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { face }), Ids(_tracker.Updates.Faces));
            Assert.Equal(Ids(SmallFaces(0, 1, 2, 3, 4)), Ids(_tracker.HighlightTopology));
        }

        [Fact]
        public void MappedFaceCreatedModifiedAndDeletedAlsoHighlightsAroundATouchingMappedFace()
        {
            // Face 0 is mapped first so that the highlight for face 4 can spread past it in the
            // next step.
            AnalysisMeshFaceStyleControl.Create(_model.Part, new List<INominalFace> { _model.Small.FaceList[0] }, null, null);
            Assert.True(_tracker.HasUpdates());

            // the -Z face touches the mapped -X face, whose neighbours (the +Z face among them) light up too
            NominalFace face = _model.Small.FaceList[4];
            var control = (AnalysisMeshFaceStyleControl)AnalysisMeshFaceStyleControl.Create(_model.Part, new List<INominalFace> { face }, null, null);
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { face }), Ids(_tracker.Updates.Faces));
            // Face 5 now joins faces 0 to 4 because it neighbours the mapped face 0.
            Assert.Equal(Ids(SmallFaces(0, 1, 2, 3, 4, 5)), Ids(_tracker.HighlightTopology));

            control.NumberDivision = 5;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { face }), Ids(_tracker.Updates.Faces));

            control.Delete();
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { face }), Ids(_tracker.Updates.Faces));
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));
        }

        [Fact]
        public void InflationCreatedModifiedAndDeletedGivesTheMeshedBodies()
        {
            var control = (AnalysisMeshBoundaryLayersControl)AnalysisMeshBoundaryLayersControl.Create(
                _model.Part, new List<INominalFace> { _model.Large.FaceList[5] }, null, new Dictionary<IEvaluation, HashSet<IEvaluation>>());
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));
            // Inflation spreads to whole meshed bodies, so no single face is listed.
            Assert.Empty(_tracker.Updates.Faces);

            control.NumLayers = 5;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));

            control.Delete();
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));
        }

        [Fact]
        public void BeamSizingCreatedModifiedAndDeletedGivesItsBeam()
        {
            // The beam lies apart from both bodies, at y = 3 from x = 0 to x = 4. Its control
            // therefore lists the beam and no body.
            Beam beam = _model.Part.AddBeam(new[] { 0.0, 3.0, 0.0 }, new[] { 4.0, 3.0, 0.0 });
            var control = (AnalysisMeshBeamSizeControl)AnalysisMeshBeamSizeControl.Create(_model.Part, new List<IBeam> { beam }, null);
            control.ElementSize = 0.5;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { beam }), Ids(_tracker.Updates.Beams));
            Assert.Empty(_tracker.Updates.Bodies);

            control.ElementSize = 0.25;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { beam }), Ids(_tracker.Updates.Beams));

            control.Delete();
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(Ids(new[] { beam }), Ids(_tracker.Updates.Beams));
        }

        [Fact]
        public void MatchCreatedModifiedAndDeletedGivesTheMeshedBodies()
        {
            var control = (AnalysisMeshMatchControl)AnalysisMeshMatchControl.Create(_model.Part,
                new List<INominalFace> { _model.Small.FaceList[1], _model.Large.FaceList[0] }, new List<INominalFace> { _model.Large.FaceList[0] },
                null, null, null);
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));

            // Changing only the rotation angle still flags both meshed bodies.
            control.RotationAngle = 90;
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));

            control.Delete();
            Assert.True(_tracker.HasUpdates());
            Assert.Equal(BothBodies, Ids(_tracker.Updates.Bodies));
        }

        [Fact]
        public void UndoRedoChangesAreIgnored()
        {
            IAnalysisMeshFaceControl control = AnalysisMeshFaceControl.Create(_model.Part, new List<INominalFace> { _model.Small.FaceList[4] }, null);
            // Ignoring the updates for undo/redo drops what was pending. Updates then turns
            // invalid and nothing is highlighted.
            _tracker.IgnoreUpdatesForUndoRedo();
            Assert.False(_tracker.Updates.IsValid);
            Assert.Empty(_tracker.HighlightTopology);

            control.Delete();
            // Calling it again after the delete leaves nothing pending.
            _tracker.IgnoreUpdatesForUndoRedo();
            Assert.False(_tracker.HasUpdates());
        }
    }
}
