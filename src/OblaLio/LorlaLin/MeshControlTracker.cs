using OblaLio.AnsysInterfaces.MeshModeler;
using AnsysModelingInterfaces.QueryAPI.QueryTypes;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// Compares objects, using their Id as the comparison property.
    /// </summary>
    public class EvaluationComparer : IEqualityComparer<IEvaluation>
    {
        /// <summary>
        /// Equality is by Id, so two distinct objects for the same entity compare equal. The
        /// reference check also makes two nulls equal.
        /// </summary>
        public bool Equals(IEvaluation x, IEvaluation y)
        {
            if (x == y)
                return true;

            // Handle equality checks with null before calling .Id on an object.
            if (x != null && y != null)
                return x.Id.Equals(y.Id);

            return false;
        }

        /// <summary>
        /// Dereferencing Id means a null argument throws.
        /// </summary>
        public int GetHashCode(IEvaluation obj)
        {
            return obj.Id.GetHashCode();
        }
    }

    /// <summary>
    /// Tracks updates to a single mesh control type. Note that it's up to the derived implementation to decide how updates
    /// are computed and to notify meshers on desired changes.
    /// </summary>
    /// <typeparam name="TMeshControl">The type of mesh control to monitor.</typeparam>
    /// <remarks>
    /// To make sure that any local mesher models are notified of mesh control updates, this class tracks creation,
    /// modification, and deletion of meshes controls.
    ///
    /// To make this happen, the tracker will need to run during every AnalysisModel.Update. This is to make sure that
    /// the baseline is correct and to make sure any updates are detected during Mesh. Additionally, the tracker must
    /// also run after AnalysisModel.Update on Mesh Preview/Update since you can make certain scenarios dirty without
    /// triggering an update.
    ///
    /// The sequence of events and operations to track mesh control updates.
    /// As part of Mesh Preview/ Mesh Update.
    /// 1) Clean original Project to merge changes and secondary changes into main tree.
    /// 2) Run AnalysisModel.Update on original project to set baseline.
    /// 3) Detect changes since last baseline on tree and inform local meshers, which will setup based on changes.
    /// 4) Import Sls after local mesher sanity is setup for mesher functionality. MeshModel is regenerated at this
    /// step since there are structural changes, which invalidates the Sls update.
    /// 5) On next Mesh Preview / Update, repeat steps 1-4.
    ///
    /// NOTE: This step 3, where we set the baseline and detect changes often occurs when you modify the mesh control
    /// tree. Once you modify the mesh setup, the local mesher will be invalid and will need to be baselined before you
    /// can use it. Detecting changes after AnalysisModel.Update is required, where scenarios can be "dirty" after
    /// update, and it is desirable to revert back to a clean state after Mesh Preview / Update.
    /// </remarks>
    public abstract class MeshControlTracker<TMeshControl> where TMeshControl : class, IEvaluation
    {
        private readonly IPart _part;
        private readonly ILorlaLin _meshManager;

        // Contains update state for original part. Useful to detect changes to mesh controls during an Update.
        private readonly IDictionary<TMeshControl, ObjectId> _updateStates = new Dictionary<TMeshControl, ObjectId>();

        // Contains mapping of a mesh control to a its bounding objects. For example, a ResizeMatchControl maps to a list
        // of faces that makes up its constrained faces. Useful to detect when mesh controls are modified after an
        // Update.
        private readonly MultiValueDictionary<TMeshControl, IEvaluation> _meshControlsToObjects =
            new MultiValueDictionary<TMeshControl, IEvaluation>();

        // Contains mapping meshcontrol to deleted references. This is used since after updates mesh controls won't
        // contain deleted reference on evaluation.
        protected readonly MultiValueDictionary<TMeshControl, IEvaluation> DeletedReferencesToControls =
            new MultiValueDictionary<TMeshControl, IEvaluation>();

        /// <summary>
        /// This is exposed through HighlightTopology and is cleared by every CheckForUpdates that
        /// gets past the deleted-part check.
        /// </summary>
        protected readonly ICollection<IAnsysTopologyReference> AdditionalFaceReferencesToHighlight =
            new Collection<IAnsysTopologyReference>();

        protected MeshControlTracker(IPart part, ILorlaLin meshManager)
        {
            _part = part;
            _meshManager = meshManager;
            Created = new Collection<TMeshControl>();
            Modified = new Collection<TMeshControl>();
            Deleted = new Collection<TMeshControl>();
            // The baseline is taken at construction, so the first check reports only changes made
            // after this tracker was created.
            ResetBaseline();
        }

        /// <summary>
        /// Gets the created mesh controls.
        /// </summary>
        public ICollection<TMeshControl> Created { get; private set; }

        /// <summary>
        /// Gets the modified mesh controls.
        /// </summary>
        public ICollection<TMeshControl> Modified { get; private set; }

        /// <summary>
        /// Gets the deleted mesh controls.
        /// </summary>
        public ICollection<TMeshControl> Deleted { get; private set; }

        /// <summary>
        /// Check if mesh control has updates.
        /// </summary>
        /// <returns>True if there are updates.</returns>
        public bool HasUpdates()
        {
            return !Created.IsEmpty() || !Modified.IsEmpty() || !Deleted.IsEmpty();
        }

        public ICollection<IAnsysTopologyReference> HighlightTopology => AdditionalFaceReferencesToHighlight;

        /// <summary>
        /// Resets update baseline.
        /// </summary>
        protected void ResetBaseline()
        {
            _updateStates.Clear();
            _meshControlsToObjects.Clear();

            var master = Occurrence.GetMaster(_part);
            foreach (var meshControl in master.GetChildren<TMeshControl>())
            {
                // The definition's UpdateState is the stamp compared on the next check.
                // Dictionary.Add throws if the same control is listed twice among the children.
                _updateStates.Add(meshControl, meshControl.Definition.UpdateState);
                // Beam size controls read their references through the beam extension, and every
                // other control uses the general one.
                if (meshControl is IAnalysisMeshBeamSizeControl)
                {
                    _meshControlsToObjects.AddRange(meshControl, AnalysisMeshControlBeamExtensionMethods.GetReferences(meshControl));
                }
                else
                {
                    _meshControlsToObjects.AddRange(meshControl, AnalysisMeshControlExtensionMethods.GetReferences(meshControl));
                }
            }
        }

        /// <summary>
        /// Checks for updates on MeshControl. If mesh controls are changed, they are placed in their respective dictionaries based on the modification.
        /// </summary>
        protected void CheckForUpdates()
        {
            // sanity checks, if the part is already deleted
            var master = Occurrence.GetMaster(_part);
            // Returning here leaves Created, Modified, Deleted and DeletedReferencesToControls
            // holding the previous call's results, and the baseline is not reset.
            if (master.IsDeleted)
                return;

            var currentMeshControls = master.GetChildren<TMeshControl>();

            Created.Clear();
            Modified.Clear();
            Deleted.Clear();

            AdditionalFaceReferencesToHighlight.Clear();

            // Store off a copy of the mesh control objects so we can determine if any of the mesh controls
            // were modified.
            var oldMeshControlsToObjects = new MultiValueDictionary<TMeshControl, IEvaluation>(_meshControlsToObjects);

            // Detect which mesh controls are added, changed, and deleted.
            foreach (TMeshControl meshControl in currentMeshControls)
            {
                ObjectId updateId;
                // A baseline control with a different UpdateState is Modified, and one missing
                // from the baseline is Created. Each current control lands in at most one of these
                // lists.
                if (_updateStates.TryGetValue(meshControl, out updateId))
                {
                    if (meshControl.Definition.UpdateState != updateId)
                        Modified.Add(meshControl);
                }
                else
                {
                    Created.Add(meshControl);
                }
            }

            foreach (var kvp in _updateStates)
            {
                if (!currentMeshControls.Contains(kvp.Key))
                {
                    Deleted.Add(kvp.Key);
                }
            }

            // Since we are about to update the references to the bounding faces of the mesh control, we need to save off
            // the old references so that we can determine which faces were removed from the control during an update.
            DeletedReferencesToControls.Clear();
            
            // Reset baselines since we RunAnalysisModelOnProject everytime before we're notified of a mesh control change.
            ResetBaseline();
            
            // Sanity check. If we don't have any new mesh control references, then all mesh controls have been deleted.
            // In that case we can just return the other mesh controls without having to intersect collections.
            if (!_meshControlsToObjects.Any())
            {
                // When the new baseline holds no references at all, every old reference is
                // recorded as deleted under its old control.
                DeletedReferencesToControls.AddRange(oldMeshControlsToObjects);
                return;
            }

            // Since the old object might not exist in the new collection, we need to iterate over old collection to match
            // old and new references.
            foreach (var meshControl in oldMeshControlsToObjects.Keys)
            {
                ICollection<IEvaluation> oldRefs;
                // A control whose old reference list was empty contributes nothing.
                if (oldMeshControlsToObjects.TryGetValues(meshControl, out oldRefs) && oldRefs.Any())
                {
                    ICollection<IEvaluation> newRefs;
                    // Deleted references are the old set minus the new set, matched by Id. For
                    // example, old {f1, f2, f3} and new {f2, f4} record f1 and f3. f4 is not
                    // recorded here, and a re-resolved object for f2 does not count as deleted.
                    if (_meshControlsToObjects.TryGetValues(meshControl, out newRefs) && newRefs.Any())
                    {
                        // Sanity check. Only add the deleted references. This is done by doing a difference on the old and new set.
                        var oldRefsList = oldRefs.Except(newRefs, new EvaluationComparer()).ToList();
                        if (oldRefsList.Any())
                            DeletedReferencesToControls.AddRange(meshControl, oldRefsList);
                    }
                    else
                    {
                        // Sanity check. If the new reference list doesn't exist, just add the old one.
                        DeletedReferencesToControls.AddRange(meshControl, oldRefs);
                    }
                }
            }
        }

        /// <summary>
        /// Converts collection of evaluations to collection of topology references.
        /// </summary>
        /// <param name="evaluations"></param>
        /// <returns>Updated collection of topological references.</returns>
        protected ICollection<IAnsysTopologyReference> ConvertEvaluationsToTopologyReferences(ICollection<IEvaluation> evaluations)
        {
            // Only bodies, faces, edges, edge points and beams are converted. Other kinds, and
            // those with no topology reference, are dropped, so the result can be shorter than the
            // input.
            var topologyReferences = new List<IAnsysTopologyReference>();

            // Conversion works on the equivalent occurrences within _part, not on the objects
            // passed in.
            foreach (var eval in _part.GetEquivalentOccurrences(evaluations))
            {
                if (eval is INominalBody || eval is INominalFace || eval is INominalEdge || eval is IEdgePoint || eval is IBeam)
                {
                    IAnsysTopologyReference ansysRef;
                    // Edge points resolve from the evaluation itself. All other kinds go through
                    // their moniker, and the cast requires IHasMoniker.
                    if (eval is IEdgePoint)
                    {
                        ansysRef = _meshManager.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(eval);
                    }
                    else
                    {
                        ansysRef = _meshManager.ModelManager.QueryHelper.GetTopologyReferenceFromMoniker(((IHasMoniker<IEvaluation>)eval).Moniker);
                    }

                    if (ansysRef != null)
                        topologyReferences.Add(ansysRef);
                }
            }

            return topologyReferences;
        }

        /// <summary>
        /// Gets all adjacent faces for a collection of evaluations.
        /// </summary>
        /// <param name="evals"></param>
        /// <returns>Updated collection of topological references.</returns>
        protected IEnumerable<IAnsysTopologyReference> GetAdjacentFaceReferencesForEvaluations(IEnumerable<IEvaluation> evals)
        {
            var adjacentFaces = new Collection<IAnsysTopologyReference>();
            foreach (var eval in _part.GetEquivalentOccurrences(evals))
            {
                // Only meshed inputs contribute. For an edge, this adds the faces on that edge.
                // For a face, it adds every face sharing one of its edges, which includes the face
                // itself.
                if (IsTopologyMeshed(eval))
                {
                    var edge = eval as INominalEdge;
                    if (edge != null)
                    {
                        var topoRefForEdge = ConvertEvaluationsToTopologyReferences(edge.Faces.Cast<IEvaluation>().ToList());
                        adjacentFaces.AddUnique(topoRefForEdge);
                    }

                    var face = eval as INominalFace;
                    if (face != null)
                    {
                        foreach (var faceEdge in face.Edges)
                        {
                            var topoRefForFace = ConvertEvaluationsToTopologyReferences(faceEdge.Faces.Cast<IEvaluation>().ToList());
                            adjacentFaces.AddUnique(topoRefForFace);
                        }
                    }
                }                
            }

            return adjacentFaces;
        }

        /// <summary>
        /// Return Evaluation from Topology Ref.
        /// </summary>
        protected IEvaluation GetEvaluationFromTopologyReference(IAnsysTopologyReference topoRef)
        {
            return _meshManager.ModelManager.QueryHelper.GetEvaluationFromTopologyReference(topoRef);
        }

        /// <summary>
        /// Converts collection of dirty body evaluations to collection of topology references.
        /// </summary>
        /// <param name="evaluations"></param>
        /// <returns>Updated collection of topological references.</returns>
        protected ICollection<IAnsysTopologyReference> ConvertDirtyBodyEvaluationsToTopologyReferences(ICollection<IEvaluation> evaluations)
        {
            var topologyReferences = new List<IAnsysTopologyReference>();
            var dirtyBodies = new Collection<IEvaluation>();
            foreach (var eval in evaluations)
            {
                // Each input is replaced by its parent or itself. Add is used rather than
                // AddUnique, so inputs with a shared parent stay duplicated.
                var parentEval = eval.GetParentOrSelf<IEvaluation>();
                dirtyBodies.Add(parentEval);
            }

            foreach (var eval in _part.GetEquivalentOccurrences(dirtyBodies))
            {
                IAnsysTopologyReference ansysRef = _meshManager.ModelManager.QueryHelper.GetTopologyReferenceFromMoniker(((IHasMoniker<IEvaluation>)eval).Moniker);
                if (ansysRef != null)
                    topologyReferences.Add(ansysRef);                
            }

            return topologyReferences;
        }

        public bool IsTopologyMeshed(IEvaluation eval)
        {
            var eqivEval = _part.GetEquivalentOccurrence(eval);

            // With no topology reference for the equivalent occurrence, the mesh manager is never
            // asked and the result is false.
            var topoRef = _meshManager.ModelManager.QueryHelper.GetTopologyReferenceFromMoniker(((IHasMoniker<IEvaluation>)eqivEval).Moniker);
            if (topoRef == null)
                return false;
            return _meshManager.IsTopologyMeshed(topoRef);
        }

        public bool IsTopologyMeshedWithBlocking(IEvaluation eval)
        {
            // Anything that is not a body is always reported as unmeshed.
            var body = eval as INominalBody;
            if (body != null)
            {
                var blockingEvalObj = Blocking.GetBlocking(Occurrence.GetMaster(body));
                if (blockingEvalObj != null)
                {
                    IHexaBlocking hexaBlocking = blockingEvalObj.GetHexaBlocking();
                    if (hexaBlocking == null)
                        return false;
                    IAnsysBlockMesh anasysBlockMesh = hexaBlocking.GetBlockMesh();
                    // A body counts as meshed only when its master's blocking has a hexa blocking
                    // with a non-empty block mesh in the Meshed state.
                    if ((anasysBlockMesh == null) || anasysBlockMesh.IsEmpty)
                        return false;

                    return (anasysBlockMesh.MeshState == AnsysMeshState.Meshed);
                }
            }

            return false;
        }

        public ICollection<IAnsysTopologyReference> CheckForInflationBody(ICollection<IEvaluation> evalFaces)
        {
            var bodiesWithInflation = new Collection<IAnsysTopologyReference>();
            // Null input yields an empty collection, never null.
            if (evalFaces == null)
                return bodiesWithInflation;

            var eqivFaces = _part.GetEquivalentOccurrences(evalFaces);
            if (eqivFaces == null)
                return bodiesWithInflation;
            bodiesWithInflation.AddUnique(AnalysisMeshBoundaryLayersControl.GetAdjacentBodiesWithBoundaryLayersControl(_meshManager.ModelManager, eqivFaces));
            return bodiesWithInflation;
        }

        public ICollection<IAnsysTopologyReference> CheckForMatchControlBody(ICollection<IEvaluation> evals)
        {
            var bodiesWithMatchControl = new Collection<IAnsysTopologyReference>();
            if (evals == null)
                return bodiesWithMatchControl;

            var eqivEvals = _part.GetEquivalentOccurrences(evals);
            if (eqivEvals == null)
                return bodiesWithMatchControl;
            bodiesWithMatchControl.AddUnique(AnalysisMeshMatchControl.GetBodiesWithMatchControl(_meshManager.ModelManager, eqivEvals));
            return bodiesWithMatchControl;
        }

        public ICollection<IAnsysTopologyReference> CheckForSharedTopologyBodies(ICollection<IEvaluation> evals)
        {
            var dirtyBodies = new Collection<IAnsysTopologyReference>();
            if (evals == null)
                return dirtyBodies;

            var eqivEvals = _part.GetEquivalentOccurrences(evals);
            if (eqivEvals == null)
                return dirtyBodies;

            foreach (var evalFace in eqivEvals)
            {
                // Only evaluations whose direct parent is a body contribute, so the argument is
                // expected to hold faces or other direct children of bodies.
                var body = evalFace.Parent as INominalBody;

                if (body != null)
                {
                    var bodyRef = _meshManager.ModelManager.QueryHelper.GetTopologyReferenceFromMoniker(body.Moniker);
                    if (bodyRef == null)
                        continue;

                    var partRef = _meshManager.ModelManager.QueryHelper.GetParentPartReference(bodyRef);
                    if (partRef != null)
                    {
                        var bodyEvals = _meshManager.ModelManager.QueryHelper.GetEvaluationFromPartReference(partRef).ToList();

                        // check only there are multiple instances
                        if (bodyEvals.Any() && bodyEvals.Count > 1)
                        {
                            foreach (var bodyEval in bodyEvals)
                            {
                                var tempBody = bodyEval as INominalBody;
                                if (tempBody != null)
                                {
                                    var tempBodyRef = _meshManager.ModelManager.QueryHelper.GetTopologyReferenceFromMoniker(tempBody.Moniker);
                                    if (tempBodyRef != null)
                                        dirtyBodies.AddUnique(tempBodyRef);
                                }
                            }
                        }
                    }
                }
            }

            return dirtyBodies;
        }
    }
}
