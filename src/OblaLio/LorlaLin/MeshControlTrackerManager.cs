/*
 * Keeps one tracker of each of six mesh-control kinds per part and merges what they report into
 * one shared result. Track registers a part's trackers, and HasUpdates rebuilds the merged result
 * from them. Updates and HighlightTopology read that result, which holds only until the next
 * rebuild.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;

namespace OblaLio.LorlaLin
{
    public class MeshControlTrackerManager : IMeshControlTrackerManager
    {
        /// <summary>
        /// ClearUpdates empties this object's collections rather than replacing the object, so the
        /// instance handed out through Updates stays the same.
        /// </summary>
        private readonly IAnsysMeshUpdatedTopologyCollection _updatedTopology = new AnsysMeshUpdatedTopologyCollection();
        private readonly ICollection<IAnsysTopologyReference> _highlightTopology = new Collection<IAnsysTopologyReference>();


        // key for all is the IPart include to track

        private readonly IDictionary<IPart, EdgeSizeMeshControlTracker>    _edgeSizeMeshControlTrackers = new Dictionary<IPart, EdgeSizeMeshControlTracker>();
        private readonly IDictionary<IPart, FaceSizeMeshControlTracker>    _faceSizeMeshControlTrackers = new Dictionary<IPart, FaceSizeMeshControlTracker>();
        private readonly IDictionary<IPart, FaceStyleMeshControlTracker>   _faceStyleMeshControlTrackers = new Dictionary<IPart, FaceStyleMeshControlTracker>();
        private readonly IDictionary<IPart, InflationMeshControlTracker>   _inflationMeshControlTrackers = new Dictionary<IPart, InflationMeshControlTracker>();
        private readonly IDictionary<IPart, BeamSizeMeshControlTracker>    _beamSizeMeshControlTrackers  = new Dictionary<IPart, BeamSizeMeshControlTracker>();
        private readonly IDictionary<IPart, MatchMeshControlTracker>       _matchMeshControlTrackers     = new Dictionary<IPart, MatchMeshControlTracker>(); 




        /// <summary>
        /// Each kind is checked on its own, and a repeated call for the same part keeps the
        /// existing trackers, including the meshModeler given first.
        /// </summary>
        public void Track(IEvaluation partEval, ILorlaLin meshModeler)
        {
            // If partEval is not an IPart, part is null and the first ContainsKey call throws
            // ArgumentNullException.
            IPart part = partEval as IPart;
            if (!_edgeSizeMeshControlTrackers.ContainsKey(part))
            {
                _edgeSizeMeshControlTrackers.Add(part, new EdgeSizeMeshControlTracker(part, meshModeler));
            }

            if (!_faceSizeMeshControlTrackers.ContainsKey(part))
            {
                _faceSizeMeshControlTrackers.Add(part, new FaceSizeMeshControlTracker(part, meshModeler));
            }

            if (!_faceStyleMeshControlTrackers.ContainsKey(part))
            {
                _faceStyleMeshControlTrackers.Add(part, new FaceStyleMeshControlTracker(part, meshModeler));
            }

            if (!_inflationMeshControlTrackers.ContainsKey(part))
            {
                _inflationMeshControlTrackers.Add(part, new InflationMeshControlTracker(part, meshModeler));
            }

            if (!_beamSizeMeshControlTrackers.ContainsKey(part))
            {
                _beamSizeMeshControlTrackers.Add(part, new BeamSizeMeshControlTracker(part, meshModeler));
            }
            if (!_matchMeshControlTrackers.ContainsKey(part))
            {
                _matchMeshControlTrackers.Add(part, new MatchMeshControlTracker(part, meshModeler));
            }
        }

        private void ClearUpdates()
        {
            _updatedTopology.Bodies.Clear();
            _updatedTopology.Edges.Clear();
            _updatedTopology.Faces.Clear();
            _updatedTopology.Vertices.Clear();
            _updatedTopology.Beams.Clear();
            _highlightTopology.Clear();
        }

        /// <summary>
        /// A tracker whose GetUpdates result has no entries is skipped entirely, so its
        /// HighlightTopology is not added either.
        /// </summary>
        private void StoreUpdates(IEnumerable<IMeshControlTracker> trackers)
        {
            foreach (IMeshControlTracker tracker in trackers)
            {
                IAnsysMeshUpdatedTopologyCollection trackerUpdatedTopology = tracker.GetUpdates();
                if (trackerUpdatedTopology.IsValid)
                {
                    // Each kind goes into its matching shared collection, so topology from several
                    // trackers and parts ends up in one collection per kind.
                    _updatedTopology.Bodies.AddUnique(trackerUpdatedTopology.Bodies);
                    _updatedTopology.Faces.AddUnique(trackerUpdatedTopology.Faces);
                    _updatedTopology.Edges.AddUnique(trackerUpdatedTopology.Edges);
                    _updatedTopology.Vertices.AddUnique(trackerUpdatedTopology.Vertices);
                    _updatedTopology.Beams.AddUnique(trackerUpdatedTopology.Beams);
                    _highlightTopology.AddUnique(tracker.HighlightTopology);
                }
            }
        }

        /// <summary>
        /// This is not a pure check: it discards earlier results and polls every tracker in the
        /// fixed order edge size, face size, face style, inflation, beam size, match.
        /// </summary>
        public bool HasUpdates()
        {
            ClearUpdates();

            StoreUpdates(_edgeSizeMeshControlTrackers.Values);
            StoreUpdates(_faceSizeMeshControlTrackers.Values);
            StoreUpdates(_faceStyleMeshControlTrackers.Values);
            StoreUpdates(_inflationMeshControlTrackers.Values);
            StoreUpdates(_beamSizeMeshControlTrackers.Values);
            StoreUpdates(_matchMeshControlTrackers.Values);

            // For example, if only one edge-size tracker reports an edge, Edges holds it, the
            // other four kinds stay empty, and the result is true.
            return _updatedTopology.IsValid;
        }

        /// <summary>
        /// Afterwards Updates and HighlightTopology read empty until the next HasUpdates call.
        /// </summary>
        public void IgnoreUpdatesForUndoRedo()
        {
            // The return value is ignored, and the call is made so that GetUpdates runs on each
            // tracker.
            HasUpdates();

            ClearUpdates();
        }

        /// <summary>
        /// Returns the same internal object each time, and its contents change on the next
        /// HasUpdates or IgnoreUpdatesForUndoRedo call.
        /// </summary>
        public IAnsysMeshUpdatedTopologyCollection Updates => _updatedTopology;

        public ICollection<IAnsysTopologyReference> HighlightTopology => _highlightTopology;

    }
}
