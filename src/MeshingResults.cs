/*
 * Collects the outcome of a meshing run: an ordered list of user-facing messages, a Success flag,
 * and sets or lists of topology references for bodies, beams, faces and edges that were created,
 * modified, removed, completed or interrupted. Most Add methods do one or both of two things:
 * build a message from a resource string, picking the singular or plural form by item count, and
 * record the references in a field that a matching property later exposes. Every stored message
 * passes through AddMessage(IMeshingMessage), which clears Success on an error and raises
 * AddMeshModelerResultsMessage. Grouped messages and the mesh-state undo map are buffered and must
 * be flushed or read explicitly, and Clear resets most of the state for the next run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Text;
using AnsysInterfaces.CAEInterface;
using LorlaLin.Properties;
using Ansys.Common.Interop.AnsMeshingDriver;
using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.Collections;
using System.Linq;
namespace LorlaLin
{
    /// <summary>
    /// Implements IMeshingResults as a mutable accumulator. Callers feed it during a run, then read
    /// the properties, the indexer and the event.
    /// </summary>
    public class MeshingResults : IMeshingResults
    {
        /// <summary>
        /// Ordered store behind Count and the indexer. Only AddMessage(IMeshingMessage) appends to
        /// it, so messages keep the order in which they were added.
        /// </summary>
        private readonly IList<IMeshingMessage> messages = new List<IMeshingMessage>();
        /// <summary>
        /// A HashSet, so a reference added more than once is held once. NewBodiesToMesh exposes it
        /// only as a copy.
        /// </summary>
        private HashSet<IAnsysTopologyReference> _newBodies = new HashSet<IAnsysTopologyReference>();
        /// <summary>
        /// Filled by AddFacesToMesh and exposed as a copy through NewFacesToMesh.
        /// </summary>
        private HashSet<IAnsysTopologyReference> _activatedMeshOnFaces = new HashSet<IAnsysTopologyReference>();
        /// <summary>
        /// Filled by RemoveBodiesFromMesh and RemoveFacesFromMesh. AddMeshUpdateInfo reports them
        /// only when no completion-status list has entries.
        /// </summary>
        private HashSet<IAnsysTopologyReference> _removedMeshOnBodies = new HashSet<IAnsysTopologyReference>();
        private HashSet<IAnsysTopologyReference> _removedMeshOnFaces = new HashSet<IAnsysTopologyReference>();
        /// <summary>
        /// The modified lists are appended through AddUnique, and their properties hand out the
        /// live list, so a caller's changes write straight into this object.
        /// </summary>
        private ICollection<IAnsysTopologyReference> _modifiedBodies = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _modifiedBeams = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _modifiedFaces = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _modifiedEdges = new List<IAnsysTopologyReference>();
        /// <summary>
        /// Completion-status lists. AddMeshUpdateInfo reads all four to decide which summary
        /// messages to emit.
        /// </summary>
        private ICollection<IAnsysTopologyReference> _completedBodies = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _notStartedBodies = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _notCompletedBodies = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _notCompletedTopos = new List<IAnsysTopologyReference>();
        /// <summary>
        /// Accumulated by the AddXForSettingsChange methods. They are emptied either by the
        /// dedicated Clear methods or by Clear.
        /// </summary>
        private ICollection<IAnsysTopologyReference> _bodiesForSettingsChange = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _facesForSettingsChange = new List<IAnsysTopologyReference>();
        private ICollection<IAnsysTopologyReference> _additionalFacesToHighlight = new List<IAnsysTopologyReference>();
        /// <summary>
        /// Holds at most one pending message per object id. These messages stay out of the messages
        /// list and raise no event until AddAllGroupedMessages runs.
        /// </summary>
        private IDictionary<uint, IMeshingMessage> _groupedMessages = new Dictionary<uint, IMeshingMessage>();
        /// <summary>
        /// Clear does not touch this set. It changes only through AddFacesToMeshStateTrackingList
        /// and RemoveFacesFromMeshStateTrackingList.
        /// </summary>
        private readonly HashSet<IAnsysTopologyReference> faceListForMeshState = new HashSet<IAnsysTopologyReference>();
        /// <summary>
        /// Maps a parent body to (face, state) pairs. AddMeshStateToUndoMap keeps only one pair per
        /// face under each body.
        /// </summary>
        private readonly Dictionary<IAnsysTopologyReference, HashSet<KeyValuePair<IAnsysTopologyReference, uint>>> meshStateUndoMap = new Dictionary<IAnsysTopologyReference, HashSet<KeyValuePair<IAnsysTopologyReference, uint>>>();
        /// <summary>
        /// Nothing in this class adds to these two maps. They are handed out live through
        /// properties and emptied by Clear.
        /// </summary>
        private readonly Dictionary<IAnsysTopologyReference, List<IAnsysTopologyReference>> modifiedBodiesToChildFacesMap = new Dictionary<IAnsysTopologyReference, List<IAnsysTopologyReference>>();
        private readonly Dictionary<IAnsysTopologyReference, List<IAnsysTopologyReference>> modifiedBodiesToChildEdgesMap = new Dictionary<IAnsysTopologyReference, List<IAnsysTopologyReference>>();
        /// <summary>
        /// This type is used by subscribers to AddMeshModelerResultsMessage event
        /// </summary>
        /// <param name="resultMessage">A IMeshingMessage instance that contains MeshModeler message</param>
        public delegate void MessageEventHandler(IMeshingMessage resultMessage);
        /// <summary>
        /// Runs Clear so that a new instance starts with Success set to true.
        /// </summary>
        public MeshingResults()
        {
            Clear();
        }

        /// <summary>
        /// Resets the messages, Success, every status and modification collection, the grouped
        /// messages and the undo map, but not faceListForMeshState. Event subscribers also stay
        /// attached.
        /// </summary>
        public void Clear()
        {
            messages.Clear();
            Success = true;
            _newBodies.Clear();
            _removedMeshOnBodies.Clear();
            _removedMeshOnFaces.Clear();
            _activatedMeshOnFaces.Clear();
            _modifiedBodies.Clear();
            _modifiedFaces.Clear();
            _modifiedEdges.Clear();
            _modifiedBeams.Clear();
            modifiedBodiesToChildEdgesMap.Clear();
            modifiedBodiesToChildFacesMap.Clear();
            _completedBodies.Clear();
            _notStartedBodies.Clear();
            _notCompletedBodies.Clear();
            _notCompletedTopos.Clear();
            _groupedMessages.Clear();
            _bodiesForSettingsChange.Clear();
            _facesForSettingsChange.Clear();
            _additionalFacesToHighlight.Clear();
            meshStateUndoMap.Clear();
        }

        /// <summary>
        /// Clear sets this to true. An Error message passed to AddMessage, or an error severity
        /// seen in AddMeshingStateMessages, sets it to false. Apart from Clear, only the public
        /// setter turns it back to true.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Counts only stored messages. Pending grouped messages are not included until
        /// AddAllGroupedMessages flushes them.
        /// </summary>
        public int Count
        {
            get { return messages.Count; }
        }

        public ICollection<IAnsysTopologyReference> NewBodiesToMesh
        {
            // Builds a new list on every read, so changing the returned collection leaves the
            // internal set unchanged.
            get { return _newBodies.ToList(); }
        }

        public ICollection<IAnsysTopologyReference> NewFacesToMesh
        {
            get { return _activatedMeshOnFaces.ToList(); }
        }

        public ICollection<IAnsysTopologyReference> ModifiedBodies
        {
            // Returns the live field itself, unlike the HashSet-backed properties, which return
            // copies.
            get { return _modifiedBodies; }
        }

        public ICollection<IAnsysTopologyReference> ModifiedBeams
        {
            get { return _modifiedBeams; }
        }

        public ICollection<IAnsysTopologyReference> ModifiedFaces
        {
            get { return _modifiedFaces; }
        }

        public ICollection<IAnsysTopologyReference> ModifiedEdges
        {
            get { return _modifiedEdges; }
        }

        public ICollection<IAnsysTopologyReference> RemovedMeshOnBodies
        {
            // A fresh copy of the set, so the order of the returned items is not insertion order.
            get { return _removedMeshOnBodies.ToList(); }
        }
        public ICollection<IAnsysTopologyReference> RemovedMeshOnFaces
        {
            get { return _removedMeshOnFaces.ToList(); }
        }
        /// <summary>
        /// Live list filled by AddAdditionalFacesToBeHighlighted.
        /// </summary>
        public ICollection<IAnsysTopologyReference> AdditionalFacesToHighlight
        {
            get { return _additionalFacesToHighlight; }
        }

        public ICollection<IAnsysTopologyReference> FaceListForMeshState
        {
            // A copy, so a caller can iterate it and call RemoveFacesFromMeshStateTrackingList
            // without changing the set it is walking.
            get { return faceListForMeshState.ToList(); }
        }

        public void AddFacesToMeshStateTrackingList(ICollection<IAnsysTopologyReference> modifiedFaces)
        {
            // An empty input returns early. Faces that are already tracked are absorbed by the
            // HashSet.
            if (modifiedFaces.IsEmpty())
            {
                return;
            }

            faceListForMeshState.AddRange(modifiedFaces);
        }

        public void RemoveFacesFromMeshStateTrackingList(ICollection<IAnsysTopologyReference> updatedFaces)
        {
            // Faces that are not tracked are filtered out first, so passing unknown faces has no
            // effect.
            foreach (IAnsysTopologyReference face in updatedFaces.Where(face => faceListForMeshState.Contains(face)))
            {
                faceListForMeshState.Remove(face);
            }
        }

        /// <summary>
        /// Records the latest mesh state of a face under its parent body, creating the body's set
        /// on first use.
        /// </summary>
        public void AddMeshStateToUndoMap(IAnsysTopologyReference parentBodyId, IAnsysTopologyReference faceId, uint state)
        {
            if (!meshStateUndoMap.ContainsKey(parentBodyId))
            {
                meshStateUndoMap.Add(parentBodyId, new HashSet<KeyValuePair<IAnsysTopologyReference, uint>>());
            }
            // Drops any earlier pair for the same face before adding. Example: calling with (B1,
            // F1, 2) and then (B1, F1, 5) leaves only (F1, 5) under B1, so each face keeps only
            // its latest recorded state.
            meshStateUndoMap[parentBodyId].RemoveWhere(pair => pair.Key.Equals(faceId));
            meshStateUndoMap[parentBodyId].Add(new KeyValuePair<IAnsysTopologyReference, uint>(faceId, state));
        }

        public IDictionary<IAnsysTopologyReference, System.Collections.Generic.IList<KeyValuePair<IAnsysTopologyReference, uint>>> GetMeshStateUndoMap()
        {
            // Snapshot into new lists before clearing. Within each list the pairs follow HashSet
            // enumeration, not call order.
            var mapToReturn = meshStateUndoMap.ToDictionary(pair => pair.Key, pair => pair.Value.ToList() as System.Collections.Generic.IList<KeyValuePair<IAnsysTopologyReference, uint>>);
            // Reading is destructive: a second call with no adds in between returns an empty
            // dictionary.
            meshStateUndoMap.Clear();
            return mapToReturn;
        }

        /// <summary>
        /// Only reports how many bodies were created. The references themselves are not recorded
        /// anywhere in this class.
        /// </summary>
        public void AddNewBodiesToBrep(ICollection<IAnsysTopologyReference> createdBodies, TimeSpan time)
        {
            if (!createdBodies.Any())
            {
                return;
            }
            int count = createdBodies.Count;
            // The count picks the resource form and fills {0}. Example: one body selects
            // BodyAddedToMesh with 1, and three bodies select BodiesAddedToMesh with 3.
            AddMessage(new MeshingMessage(string.Format((count > 1) ?
                        LorlaLin.Properties.Resources.BodiesAddedToMesh :
                        LorlaLin.Properties.Resources.BodyAddedToMesh, count)));
        }
        /// <summary>
        /// Emits separate Info messages, carrying no objects, for changed edges and for changed
        /// faces. A count of zero or less produces no message.
        /// </summary>
        public void AddSCTrackerInfo(int eCount, int fCount)
        {
            if (eCount > 0)
            {
                AddMessage(new MeshingMessage(string.Format((eCount >
                        1) ? LorlaLin.Properties.Resources.EdgesMarkedAsChanged :
                        LorlaLin.Properties.Resources.EdgeMarkedAsChanged, eCount), MeshMessageType.Info, null));
            }
            if (fCount > 0)
            {
                AddMessage(new MeshingMessage(string.Format((fCount >
                        1) ? LorlaLin.Properties.Resources.FacesMarkedAsChanged :
                        LorlaLin.Properties.Resources.FaceMarkedAsChanged, fCount), MeshMessageType.Info, null));
            }
        }
        /// <summary>
        /// Produces end-of-update summaries in two mutually exclusive branches: completion status
        /// when any status list has entries, otherwise mesh removals.
        /// </summary>
        public void AddMeshUpdateInfo(TimeSpan time)
        {
            // If even one status list is non-empty, this branch runs and the removal sets are not
            // reported in this call, even when they hold entries.
            if (_completedBodies.Count > 0 || _notCompletedBodies.Count > 0 || _notStartedBodies.Count > 0 || _notCompletedTopos.Count > 0)
            {
                if (_completedBodies.Count > 0)
                {
                    // The elapsed time fills {1} with two decimals. Example: 12.3456 seconds
                    // becomes "12.35", and 0.004 seconds becomes "0.00".
                    AddMessage(new MeshingMessage(string.Format((_completedBodies.Count >
                            1) ? LorlaLin.Properties.Resources.MeshingCompletedOnBodies :
                            LorlaLin.Properties.Resources.MeshingCompletedOnBody, _completedBodies.Count,
                            string.Format("{0:0.00}", time.TotalSeconds)), MeshMessageType.Info, _completedBodies));
                }
                if (_notStartedBodies.Count > 0)
                {
                    AddMessage(new MeshingMessage(string.Format((_notStartedBodies.Count >
                            1) ? LorlaLin.Properties.Resources.MeshingNotStartedOnBodies :
                            LorlaLin.Properties.Resources.MeshingNotStartedOnBody, _notStartedBodies.Count),
                            MeshMessageType.Info, _notStartedBodies));
                }
                if (_notCompletedBodies.Count > 0)
                {
                    AddMessage(new MeshingMessage(string.Format((_notCompletedBodies.Count >
                            1) ? LorlaLin.Properties.Resources.MeshingInterruptedOnBodies :
                            LorlaLin.Properties.Resources.MeshingInterruptedOnBody, _notCompletedBodies.Count),
                            MeshMessageType.Info, _notCompletedBodies));
                }
                if (_notCompletedTopos.Count > 0)
                {
                    AddMessage(new MeshingMessage(string.Format((_notCompletedTopos.Count >
                            1) ? LorlaLin.Properties.Resources.MeshingInterruptedOnObjects :
                            LorlaLin.Properties.Resources.MeshingInterruptedOnObject, _notCompletedTopos.Count),
                            MeshMessageType.Info, _notCompletedTopos));
                }
            }
            else
            {
                // Removal messages take Error level whenever Success is already false, for example
                // after an earlier Error message. Otherwise they are Info.
                var msgLevel = MeshMessageType.Info;
                if (!Success)
                {
                    msgLevel = MeshMessageType.Error;
                }
                if (!_removedMeshOnBodies.IsEmpty())
                {
                    string msg = string.Format((_removedMeshOnBodies.Count >
                            1) ? LorlaLin.Properties.Resources.RemovedBodiesFromMesh :
                            LorlaLin.Properties.Resources.RemovedBodyFromMesh, _removedMeshOnBodies.Count,
                            string.Format("{0:0.00}", time.TotalSeconds));
                    AddMessage(new MeshingMessage(msg, msgLevel, _removedMeshOnBodies));
                }
                if (!_removedMeshOnFaces.IsEmpty())
                {
                    string msg = string.Format((_removedMeshOnFaces.Count >
                            1) ? LorlaLin.Properties.Resources.RemovedFacesFromMesh :
                            LorlaLin.Properties.Resources.RemovedFaceFromMesh, _removedMeshOnFaces.Count,
                            string.Format("{0:0.00}", time.TotalSeconds));
                    AddMessage(new MeshingMessage(msg, msgLevel, _removedMeshOnFaces));
                }
            }
        }

        /// <summary>
        /// Joins the edge text and the face text into a single Info message, separated by one
        /// space. Example: eCount 2 and fCount 1 give "&lt;EdgesAddedToMesh text&gt;
        /// &lt;FaceAddedToMesh text&gt;". When both counts are zero or less, no message is added.
        /// </summary>
        public void AddBrepUpdateInfo(int eCount, int fCount, TimeSpan time)
        {
            string msg = string.Empty;
            if (eCount > 0)
            {
                msg = string.Format((eCount > 1) ?
                        LorlaLin.Properties.Resources.EdgesAddedToMesh :
                        LorlaLin.Properties.Resources.EdgeAddedToMesh, eCount,
                        string.Format("{0:0.00}", time.TotalSeconds));
            }
            if (fCount > 0)
            {
                // The separator is added only when edge text already exists, so a face-only
                // message has no leading space.
                msg += (string.IsNullOrEmpty(msg) ? string.Empty : " ") + string.Format((fCount > 1) ? LorlaLin.Properties.Resources.FacesAddedToMesh :
                        LorlaLin.Properties.Resources.FaceAddedToMesh, fCount,
                        string.Format("{0:0.00}", time.TotalSeconds));
            }
            if (!string.IsNullOrEmpty(msg))
            {
                AddMessage(msg, MeshMessageType.Info, null);
            }
        }
        /// <summary>
        /// Null or empty input is ignored. Otherwise the references are merged into the completed
        /// list with AddUnique.
        /// </summary>
        public void AddCompletedMeshBodies(ICollection<IAnsysTopologyReference> bodyIds)
        {
            if (bodyIds == null || bodyIds.Count <= 0)
                return;

            _completedBodies.AddUnique(bodyIds);
        }

        /// <summary>
        /// Same guard as the other collection overloads. The body ends up in the list that
        /// AddMeshUpdateInfo reports as not started.
        /// </summary>
        public void AddBodiesNotStarted(ICollection<IAnsysTopologyReference> bodyIds)
        {
            if (bodyIds == null || bodyIds.Count <= 0)
                return;

            _notStartedBodies.AddUnique(bodyIds);
        }

        public void AddBodiesNotCompleted(ICollection<IAnsysTopologyReference> bodyIds)
        {
            if (bodyIds == null || bodyIds.Count <= 0)
                return;

            _notCompletedBodies.AddUnique(bodyIds);
        }

        /// <summary>
        /// Interrupted topology of any type goes here, separately from the bodies, and is reported
        /// with the MeshingInterruptedOnObject(s) texts.
        /// </summary>
        public void AddToposInterupted(ICollection<IAnsysTopologyReference> topoIds)
        {
            if (topoIds == null || topoIds.Count <= 0)
                return;

            _notCompletedTopos.AddUnique(topoIds);
        }

        /// <summary>
        /// The single-reference overloads have no null guard and pass the reference straight to
        /// AddUnique.
        /// </summary>
        public void AddCompletedMeshBodies(IAnsysTopologyReference bodyId)
        {
            _completedBodies.AddUnique(bodyId);
        }

        public void AddBodiesNotStarted(IAnsysTopologyReference bodyId)
        {
            _notStartedBodies.AddUnique(bodyId);
        }

        public void AddBodiesNotCompleted(IAnsysTopologyReference bodyId)
        {
            _notCompletedBodies.AddUnique(bodyId);
        }

        /// <summary>
        /// Stores the references for NewBodiesToMesh without adding a message. Null or empty input
        /// is ignored.
        /// </summary>
        public void AddNewBodiesToMesh(ICollection<IAnsysTopologyReference> newBodiesToMesh)
        {
            if (newBodiesToMesh == null || newBodiesToMesh.IsEmpty())
            {
                return;
            }
            _newBodies.AddRange(newBodiesToMesh);
        }
        /// <summary>
        /// Only records the bodies. Any message about them comes later from the removal branch of
        /// AddMeshUpdateInfo.
        /// </summary>
        public void RemoveBodiesFromMesh(ICollection<IAnsysTopologyReference> bodiesToRemove)
        {
            if (bodiesToRemove == null || bodiesToRemove.IsEmpty())
            {
                return;
            }
            _removedMeshOnBodies.AddRange(bodiesToRemove);
        }

        public void RemoveFacesFromMesh(ICollection<IAnsysTopologyReference> facesToRemove)
        {
            if (facesToRemove == null || facesToRemove.IsEmpty())
            {
                return;
            }
            _removedMeshOnFaces.AddRange(facesToRemove);
        }

        /// <summary>
        /// Builds one message per part for modified, then created, then deleted topology, grouping
        /// bodies, faces and edges by their PartId. A null collection, or one whose HasUpdates is
        /// false, produces nothing.
        /// </summary>
        public void AddMessagesGroupedByPartId(IAnsysTopologyUpdateCollection topologyUpdates)
        {
            if (topologyUpdates == null || topologyUpdates.HasUpdates == false)
                return;

            string updateMsg = LorlaLin.Properties.Resources.MeshingResultsModified;
            Dictionary<uint, List<IAnsysTopologyReference>> modifiedPartsMap = new Dictionary<uint, List<IAnsysTopologyReference>>();
            // Example: modified body B1 and face F1 in part 7, plus face F2 in part 9, give two
            // messages: part 7 carrying [B1, F1] and part 9 carrying [F2].
            foreach (IAnsysTopologyReference body in topologyUpdates.Modified.Bodies.Concat(topologyUpdates.Modified.Faces).Concat(topologyUpdates.Modified.Edges))
            {
                List<IAnsysTopologyReference> bodies;
                if (modifiedPartsMap.TryGetValue(body.PartId, out bodies) == false)
                {
                    // The first reference of a part seeds the list directly, and later references
                    // of that part go through AddUnique.
                    modifiedPartsMap.Add(body.PartId, new List<IAnsysTopologyReference>() { body });
                }
                else
                {
                    bodies.AddUnique(body);
                }
            }
            foreach (KeyValuePair<uint, List<IAnsysTopologyReference>> kvp in modifiedPartsMap)
            {
                // The part id fills {0} of MeshingResultsModified, and the grouped references
                // become the message objects.
                AddMessage(string.Format(updateMsg, kvp.Key), MeshMessageType.Info, kvp.Value);
            }

            updateMsg = LorlaLin.Properties.Resources.MeshingResultsCreated;
            Dictionary<uint, List<IAnsysTopologyReference>> createdPartsMap = new Dictionary<uint, List<IAnsysTopologyReference>>();
            foreach (IAnsysTopologyReference body in topologyUpdates.Created.Bodies.Concat(topologyUpdates.Created.Faces).Concat(topologyUpdates.Created.Edges))
            {
                List<IAnsysTopologyReference> bodies;
                if (createdPartsMap.TryGetValue(body.PartId, out bodies) == false)
                {
                    createdPartsMap.Add(body.PartId, new List<IAnsysTopologyReference>() { body });
                }
                else
                {
                    bodies.AddUnique(body);
                }
            }
            foreach (KeyValuePair<uint, List<IAnsysTopologyReference>> kvp in createdPartsMap)
            {
                AddMessage(string.Format(updateMsg, kvp.Key), MeshMessageType.Info, kvp.Value);
            }

            // The deleted topology is grouped the same way, but each part's message reports counts
            // per type instead of objects.
            Dictionary<uint, List<IAnsysTopologyReference>> deletedPartsMap = new Dictionary<uint, List<IAnsysTopologyReference>>();
            foreach (IAnsysTopologyReference body in topologyUpdates.Deleted.Bodies.Concat(topologyUpdates.Deleted.Faces).Concat(topologyUpdates.Deleted.Edges))
            {
                List<IAnsysTopologyReference> bodies;
                if (deletedPartsMap.TryGetValue(body.PartId, out bodies) == false)
                {
                    deletedPartsMap.Add(body.PartId, new List<IAnsysTopologyReference>() { body });
                }
                else
                {
                    bodies.AddUnique(body);
                }
            }
            foreach (KeyValuePair<uint, List<IAnsysTopologyReference>> topoInfo in deletedPartsMap)
            {
                int bodyCount = 0;
                int faceCount = 0;
                int edgeCount = 0;
                foreach (IAnsysTopologyReference obj in topoInfo.Value)
                {
                    // Only Body, Face and Edge are counted. References of any other TopologyType
                    // are grouped but add nothing to the message text.
                    switch (obj.TopologyType)
                    {
                        case eTopologyType.Body:
                            bodyCount++;
                            break;
                        case eTopologyType.Face:
                            faceCount++;
                            break;
                        case eTopologyType.Edge:
                            edgeCount++;
                            break;
                    }
                }

                // Starts from MeshingResultsDeleted and appends one count fragment per non-zero
                // type. Example: one body and three faces in a part append BodyCount with 1 and
                // then FacesCount with 3, and add no edge text.
                StringBuilder sb = new StringBuilder(LorlaLin.Properties.Resources.MeshingResultsDeleted);

                if (bodyCount > 0)
                {
                    sb.AppendFormat(string.Format((bodyCount > 1) ? Resources.MeshingResultsDeletedBodiesCount : Resources.MeshingResultsDeletedBodyCount, bodyCount));
                }
                if (faceCount > 0)
                {
                    sb.AppendFormat(string.Format((faceCount > 1) ? Resources.MeshingResultsDeletedFacesCount : Resources.MeshingResultsDeletedFaceCount, faceCount));
                }
                if (edgeCount > 0)
                {
                    sb.AppendFormat(string.Format((edgeCount > 1) ? Resources.MeshingResultsDeletedEdgesCount : Resources.MeshingResultsDeletedEdgeCount, edgeCount));
                }

                // Deleted-topology messages carry an empty object list.
                AddMessage(sb.ToString(), MeshMessageType.Info, new List<IAnsysTopologyReference>());
            }
        }

        public void AddModifiedBodies(ICollection<IAnsysTopologyReference> modifiedBodies)
        {
            if (modifiedBodies == null || modifiedBodies.Count <= 0)
                return;

            // The message is added before the references are recorded, and it carries the caller's
            // collection as its objects.
            AddMessage(new MeshingMessage(string.Format((modifiedBodies.Count > 1) ?
                        LorlaLin.Properties.Resources.BodiesModified :
                        LorlaLin.Properties.Resources.BodyModified, modifiedBodies.Count),
                        MeshMessageType.Info, modifiedBodies));
            _modifiedBodies.AddUnique(modifiedBodies);
        }
        public void AddModifiedBeams(ICollection<IAnsysTopologyReference> modifiedBeams)
        {
            if (modifiedBeams == null || modifiedBeams.Count <= 0)
                return;

            // Beams reuse the body texts (BodyModified/BodiesModified) but are recorded in
            // _modifiedBeams.
            AddMessage(new MeshingMessage(string.Format((modifiedBeams.Count > 1) ?
                        LorlaLin.Properties.Resources.BodiesModified :
                        LorlaLin.Properties.Resources.BodyModified, modifiedBeams.Count),
                        MeshMessageType.Info, modifiedBeams));
            _modifiedBeams.AddUnique(modifiedBeams);
        }
        public void AddFacesToMesh(ICollection<IAnsysTopologyReference> facesAdded)
        {
            if (facesAdded == null || facesAdded.IsEmpty())
            {
                return;
            }
            // Reports the faces and then adds them to the set behind NewFacesToMesh. Only the
            // count fills the resource text.
            AddMessage(new MeshingMessage(string.Format((facesAdded.Count > 1) ?
                        LorlaLin.Properties.Resources.FacesAddedToMesh :
                        LorlaLin.Properties.Resources.FaceAddedToMesh, facesAdded.Count),
                        MeshMessageType.Info, facesAdded));
            _activatedMeshOnFaces.AddRange(facesAdded);
        }
        public void AddModifiedFaces(ICollection<IAnsysTopologyReference> modifiedFaces)
        {
            if (modifiedFaces == null || modifiedFaces.Count <= 0)
                return;

            // Faces are reported and then merged into _modifiedFaces. Null or empty input produces
            // neither a message nor a change.
            AddMessage(new MeshingMessage(string.Format((modifiedFaces.Count > 1) ?
                        LorlaLin.Properties.Resources.FacesModified :
                        LorlaLin.Properties.Resources.FaceModified, modifiedFaces.Count),
                        MeshMessageType.Info, modifiedFaces));
            _modifiedFaces.AddUnique(modifiedFaces);
        }
        public void AddModifiedEdges(ICollection<IAnsysTopologyReference> modifiedEdges)
        {
            if (modifiedEdges == null || modifiedEdges.Count <= 0)
                return;

            // Edges follow the same pattern as faces and end up in _modifiedEdges.
            AddMessage(new MeshingMessage(string.Format((modifiedEdges.Count > 1) ?
                        LorlaLin.Properties.Resources.EdgesModified :
                        LorlaLin.Properties.Resources.EdgeModified, modifiedEdges.Count),
                        MeshMessageType.Info, modifiedEdges));
            _modifiedEdges.AddUnique(modifiedEdges);
        }
        public void AddDeletedBodies(ICollection<IAnsysTopologyReference> deletedBodies)
        {
            if (deletedBodies == null || deletedBodies.Count <= 0)
                return;

            // The deleted-topology methods only add a message. The references are not stored in
            // any collection here.
            AddMessage(new MeshingMessage(string.Format((deletedBodies.Count > 1) ?
                        LorlaLin.Properties.Resources.BodiesDeleted :
                        LorlaLin.Properties.Resources.BodyDeleted, deletedBodies.Count),
                        MeshMessageType.Info, deletedBodies));
        }
        public void AddDeletedFaces(ICollection<IAnsysTopologyReference> deletedFaces)
        {
            if (deletedFaces == null || deletedFaces.Count <= 0)
                return;

            AddMessage(new MeshingMessage(string.Format((deletedFaces.Count > 1) ?
                        LorlaLin.Properties.Resources.FacesDeleted :
                        LorlaLin.Properties.Resources.FaceDeleted, deletedFaces.Count), MeshMessageType.Info, deletedFaces));
        }
        public void AddDeletedEdges(ICollection<IAnsysTopologyReference> deletedEdges)
        {
            if (deletedEdges == null || deletedEdges.Count <= 0)
                return;

            AddMessage(new MeshingMessage(string.Format((deletedEdges.Count > 1) ?
                        LorlaLin.Properties.Resources.EdgesDeleted :
                        LorlaLin.Properties.Resources.EdgeDeleted, deletedEdges.Count),
                        MeshMessageType.Info, deletedEdges));
        }

        public void AddAdditionalFacesToBeHighlighted(ICollection<IAnsysTopologyReference> facesToHighlight)
        {
            if (facesToHighlight == null || facesToHighlight.Count <= 0)
                return;

            // The faces are merged with AddUnique. Null or empty input is ignored.
            _additionalFacesToHighlight.AddUnique(facesToHighlight);
        }
        public void AddBodiesForSettingsChange(ICollection<IAnsysTopologyReference> modifiedBodies)
        {
            if (modifiedBodies == null || modifiedBodies.Count <= 0)
                return;

            // The bodies are merged with AddUnique, so later reads see the combined list from
            // every call since the last clear.
            _bodiesForSettingsChange.AddUnique(modifiedBodies);
        }
        public void AddFacesForSettingsChange(ICollection<IAnsysTopologyReference> modifiedFaces)
        {
            if (modifiedFaces == null || modifiedFaces.Count <= 0)
                return;

            _facesForSettingsChange.AddUnique(modifiedFaces);
        }
        public ICollection<IAnsysTopologyReference> GetBodiesForSettingsChange()
        {
            // Returns the live list, which stays filled until ClearBodiesForSettingsChange or
            // Clear runs.
            return _bodiesForSettingsChange;
        }
        public ICollection<IAnsysTopologyReference> GetFacesForSettingsChange()
        {
            // Returns the live list, which stays filled until ClearFacesForSettingsChange or Clear
            // runs.
            return _facesForSettingsChange;
        }

        public void ClearBodiesForSettingsChange()
        {
            _bodiesForSettingsChange.Clear();
        }
        public void ClearFacesForSettingsChange()
        {
            _facesForSettingsChange.Clear();
        }

        //IMeshingResults
        public void AddMessage(IMeshingMessage msg)
        {
            // All AddMessage overloads and AddAllGroupedMessages end here. An Error message turns
            // Success off, while Info and Warning leave it unchanged.
            if (msg.MessageType == MeshMessageType.Error)
            {
                Success = false;
            }
            messages.Add(msg);
            // The event fires after the message is stored, so a handler that reads Count or the
            // indexer already sees the new message.
            OnAddMeshModelerResultsMessage(msg);
        }

        /// <summary>
        /// Wraps the text with the single-argument MeshingMessage constructor, so type and objects
        /// come from that constructor's defaults.
        /// </summary>
        public void AddMessage(String msg)
        {
            this.AddMessage(new MeshingMessage(msg));
        }

        public void AddMessage(String msg, MeshMessageType level, ICollection<IAnsysTopologyReference> objects)
        {
            this.AddMessage(new MeshingMessage(msg, level, objects));
        }

        /// <summary>
        /// The first call for an objectId fixes the message text and level. Later calls for the
        /// same id only merge their objects into that message, so differing text or severity from
        /// those calls is dropped. Example: calls for id 4 with objects [A] and then [A, B] leave
        /// one pending message with objects [A, B]. Success is not changed here.
        /// </summary>
        public void AddGroupedMessage(uint objectId, String msg, MeshMessageType level, ICollection<IAnsysTopologyReference> objects)
        {
            IMeshingMessage meshingMessage;
            if (_groupedMessages.TryGetValue(objectId, out meshingMessage))
            {
                meshingMessage.Objects.AddUnique(objects);
            }
            else
            {
                meshingMessage = new MeshingMessage(msg, level, objects);
                _groupedMessages.Add(objectId, meshingMessage);
            }
        }

        public void AddAllGroupedMessages()
        {
            // Returns early when nothing is pending.
            if (_groupedMessages.Count == 0)
                return;

            // Each pending message goes through AddMessage, so Success and the event are handled
            // only at this point.
            foreach (IMeshingMessage message in _groupedMessages.Values)
            {
                AddMessage(message);
            }
            // Emptying the buffer means a second call adds nothing, and new groups can start from
            // scratch.
            _groupedMessages.Clear();
        }

        /// <summary>
        /// translate message code to real message
        /// </summary>
        /// <param name="origMessage"></param>
        /// <returns></returns>
        public string TranslateMessages(string origMessage)
        {
            // Null or empty input returns an empty string. Otherwise each space-separated token is
            // looked up as a resource name, and an unknown token is kept as written. Every token
            // is followed by a space, so the result ends with one. Example: "A B" with only A
            // defined yields "<A text> B ".
            if (string.IsNullOrEmpty(origMessage))
            {
                return string.Empty;
            }
            StringBuilder resultMessage = new StringBuilder();
            string[] messageParts = origMessage.Split(new char[] { ' ' });
            foreach (string messageToken in messageParts)
            {
                string messageValue = Properties.Resources.ResourceManager.GetString(messageToken);
                if (string.IsNullOrEmpty(messageValue))
                {
                    // no resource found for this message, keep original work
                    messageValue = messageToken;
                }
                resultMessage.Append(messageValue + " ");
            }
            return resultMessage.ToString();
        }

        /// <summary>
        /// Turns a native message's reference ids into topology references resolved through the
        /// model manager.
        /// </summary>
        private ICollection<IAnsysTopologyReference> GetGeometryReferencesFromMessage(MeshingMessageInfo message, IAnsysModelManager modelManager)
        {
            List<ulong> msgRefIds = new List<ulong>();
            if (message._NumRefIds > 0)
            {
                int[] intArray = new int[message._NumRefIds];
                // Copies _NumRefIds ints from the unmanaged pointer _RefIdList, so that pointer
                // must address at least that many ints.
                Marshal.Copy(message._RefIdList, intArray, 0, (int)message._NumRefIds);
                msgRefIds.AddRange(intArray.Select(id => (ulong)id));
            }

            Collection<IAnsysTopologyReference> refs = new Collection<IAnsysTopologyReference>();
            foreach (ulong id in msgRefIds)
            {
                // Id 0 is skipped, ids that resolve to null are dropped, and duplicates are merged
                // with AddUnique.
                if (id > 0)
                {
                    IAnsysTopologyReference reference = modelManager.QueryHelper.GetTopologyReferenceById((uint)id);
                    if (reference != null)
                    {
                        refs.AddUnique(reference);
                    }
                }
            }

            return refs;
        }

        /// <summary>
        /// Reads every message the meshing state holds and stores them as Info, Warning or Error
        /// messages. Messages with an object reference id are grouped per object.
        /// </summary>
        public void AddMeshingStateMessages(IMeshingState meshingState, IAnsysModelManager modelManager)
        {
            uint numberOfMessages = meshingState.GetNumberofMessageInfo();

            // Declared outside the loop, so a severity not listed in the switch keeps the type of
            // the previous message, or Info for the first one.
            MeshMessageType msgType = MeshMessageType.Info;
            // The state's message indices are 1-based, and the loop runs from 1 to
            // numberOfMessages inclusive. A count of 0 skips the loop.
            for (uint i = 1; i <= numberOfMessages; ++i)
            {
                MeshingMessageInfo message = meshingState.GetMessageInfoByIndex(i);
                switch (message._MessageSeverity)
                {
                    case MessageSeverity.mSev_Inform:
                    case MessageSeverity.mSev_Data:
                        msgType = MeshMessageType.Info;
                        break;
                    case MessageSeverity.mSev_Warning:
                        msgType = MeshMessageType.Warning;
                        break;
                    case MessageSeverity.mSev_Error:
                        msgType = MeshMessageType.Error;
                        // Success is set to false here as well, because grouped messages reach
                        // AddMessage only later, at the flush.
                        Success = false;
                        break;
                }
                ICollection<IAnsysTopologyReference> refs = GetGeometryReferencesFromMessage(message, modelManager);

                // A non-zero _ObjRefId merges messages for the same object into one pending
                // message. Otherwise _MessageId is stored directly as the message text.
                if (message._ObjRefId != 0)
                {
                    AddGroupedMessage(message._ObjRefId, message._MessageId, msgType, refs);
                }
                else
                {
                    AddMessage(message._MessageId, msgType, refs);
                }
            }
            // Grouped messages are flushed after the loop, so they follow all ungrouped messages
            // in the list. The state's message info is then cleared, so a second call does not
            // re-read it.
            AddAllGroupedMessages();
            meshingState.ClearMessageInfo();
        }

        /// <summary>
        /// Subscribes the handler to the event, which is raised once for each message stored
        /// through AddMessage.
        /// </summary>
        public void HandleAddMeshModelerResultsMessage(MessageEventHandler handler)
        {
            AddMeshModelerResultsMessage += handler;
        }

        private void OnAddMeshModelerResultsMessage(IMeshingMessage resultMessage)
        {
            // The null check covers the case where no handler has subscribed.
            if (AddMeshModelerResultsMessage != null)
            {
                AddMeshModelerResultsMessage(resultMessage);
            }
        }

        /// <summary>
        /// Event to be fired when mesher fires a message
        /// </summary>
        public event MessageEventHandler AddMeshModelerResultsMessage;
        /// <summary>
        /// Exposes the live dictionary, so callers fill and read it directly.
        /// </summary>
        public IDictionary<IAnsysTopologyReference, List<IAnsysTopologyReference>> ModifiedBodiesToChildFacesMap
        {
            get
            {
                return modifiedBodiesToChildFacesMap;
            }
        }
        public IDictionary<IAnsysTopologyReference, List<IAnsysTopologyReference>> ModifiedBodiesToChildEdgesMap
        {
            get
            {
                return modifiedBodiesToChildEdgesMap;
            }
        }

        /// <summary>
        /// indexer for reach the results correspond to specific mesher run
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IMeshingMessage this[int index]
        {
            // Zero-based in insertion order. It reads the underlying IList directly, with no
            // bounds check of its own.
            get { return messages[index]; }
        }

    }
}
