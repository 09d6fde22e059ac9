/*
 * Reports which bodies need re-meshing or highlighting after match mesh controls on a part change.
 * GetUpdates first calls the base CheckForUpdates, which sorts controls into created, modified and
 * deleted against a stored baseline and then re-baselines, so each call reports only changes since
 * the last one. Affected bodies come from three sources: meshed bodies owning faces of created or
 * modified controls, bodies of faces that a modified or deleted control no longer references, and
 * meshed instances of any body whose part is shared by several instances.
 */
using AnsysInterfaces.MeshModeler;
using AnsysModelingInterfaces.QueryAPI.QueryTypes;
using OblaLio.AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.LorlaLin
{
    public class MatchMeshControlTracker : MeshControlTracker<IAnalysisMeshMatchControl>, IMeshControlTracker
    {
        public MatchMeshControlTracker(IPart part, ILorlaLin meshModeler)
            : base(part, meshModeler)
        {
        }

        /// <inheritdoc />
        public IAnsysMeshUpdatedTopologyCollection GetUpdates()
        {
            // Must run before reading Created, Modified, Deleted or DeletedReferencesToControls,
            // since it refills all four and resets the baseline.
            CheckForUpdates();

            var updates = new AnsysMeshUpdatedTopologyCollection();
            var dirtyEvalRefs = new Collection<IEvaluation>();
            if (HasUpdates())
            {
                // Only bodies already meshed, either normally or through blocking, are added here;
                // the control's faces are kept for the shared-topology check below.
                foreach (IAnalysisMeshMatchControl meshControl in Created.Concat(Modified))
                {
                    updates.Bodies.AddUnique(GetBodyReferencesForMatchControl(meshControl));

                    dirtyEvalRefs.AddUnique(meshControl.Faces.Cast<IEvaluation>().ToList());
                }

                foreach (IAnalysisMeshMatchControl meshControl in Modified.Concat(Deleted))
                {
                    // CheckForUpdates fills this with the references a control lost since the last
                    // baseline, or with all of its old references when it now has none, so a
                    // deleted control maps to every face it used to hold.
                    if (DeletedReferencesToControls.TryGetValues(meshControl, out var deletedRefs) && deletedRefs.Any())
                    {
                        // Don't care about deleted references - they are no longer valid to highlight.
                        var nonDeletedRefs = deletedRefs.Where((eval) => !eval.IsDeleted).ToList();

                        dirtyEvalRefs.AddUnique(nonDeletedRefs);

                        Collection<INominalBody> dirtyBodies = new Collection<INominalBody>();
                        foreach (IEvaluation evaluation in nonDeletedRefs)
                        {
                            INominalBody body = evaluation.GetParent<INominalBody>();
                            dirtyBodies.AddUnique(body);
                        }
                        // Unlike the created and modified path, these bodies are added whether or
                        // not they are meshed.
                        var bodies = ConvertEvaluationsToTopologyReferences(dirtyBodies.Cast<IEvaluation>().ToList());
                        updates.Bodies.AddUnique(bodies);
                    }
                }

                // need to check flooding here for the added faces
                foreach (var reference in CheckForSharedTopologyBodies(dirtyEvalRefs))
                {
                    // CheckForSharedTopologyBodies returns every body instance of a part that has
                    // more than one instance; IsTopologyMeshedWithBlocking can only be true for
                    // bodies, so the blocking check adds nothing for other topology.
                    if (IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) || IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
                    {
                        updates.Bodies.AddUnique(reference);
                    }
                }
            }

            return updates;
        }

        private IEnumerable<IAnsysTopologyReference> GetBodyReferencesForMatchControl(
            IAnalysisMeshMatchControl meshControl)
        {
            var bodies = new Collection<INominalBody>();
            foreach (var face in meshControl.Faces)
            {
                bodies.AddUnique(face.GetParent<INominalBody>());
            }

            var meshedBodies = new Collection<INominalBody>();
            foreach (var body in bodies)
            {
                if (IsTopologyMeshed(body) || IsTopologyMeshedWithBlocking(body))
                {
                    meshedBodies.AddUnique(body);
                }
            }

            // The collection already holds bodies, so the parent-or-self step in the conversion
            // leaves each entry unchanged.
            return ConvertDirtyBodyEvaluationsToTopologyReferences(meshedBodies.Cast<IEvaluation>().ToList());
        }

        /// <summary>
        /// controlsToSkip is changed in place and shared by every recursive call, so a control
        /// already in it is never entered again, which keeps the walk from looping forever when
        /// controls are mutually adjacent.
        /// </summary>
        private IEnumerable<IAnsysTopologyReference> GetAdjacentFaceReferencesForMatchControl(IAnalysisMeshMatchControl meshControl, ICollection<IAnalysisMeshMatchControl> controlsToSkip)
        {
            var references = new Collection<IAnsysTopologyReference>();

            // need to check if face is meshed
            var adjFaces = new Collection<INominalFace>();
            foreach (var face in meshControl.Faces)
            {
                foreach (var edge in face.Edges)
                {
                    // Faces reached across an edge count only if they are meshed; the control's
                    // own faces are included too, because each edge also lists the face it came
                    // from.
                    var ctrlFaces = edge.Faces.Where(IsTopologyMeshed);
                    adjFaces.AddUnique(ctrlFaces);
                    var topoRef = ConvertEvaluationsToTopologyReferences(edge.Faces.Where(IsTopologyMeshed).Cast<IEvaluation>().ToList());
                    references.AddUnique(topoRef);
                }
            }

            // Other match controls need to have their adjacent faces highlighted too if those faces aren't already
            // under part of the match control. Also, make sure you skip any match controls that we've already
            // traversed.
            //
            // e.g. C -> B -> A. C will try to cascade B & A again unless we add that cached collection.
            var adjMeshControls = new Collection<IAnalysisMeshMatchControl>();
            // Faces the control itself owns are removed, so the only neighbouring controls found
            // are ones reached through a different face.
            foreach (var face in adjFaces.Except(meshControl.Faces))
            {
                var adjMeshControl = AnalysisMeshMatchControl.GetControl(face);
                if (adjMeshControl != null && !controlsToSkip.Contains(adjMeshControl))
                {
                    adjMeshControls.AddUnique(adjMeshControl);
                }
            }
            // Add these to skip list. We want to make sure the adjacent faces under this node aren't traversed again.
            controlsToSkip.AddUnique(adjMeshControls);

            // Recursion order is depth-first, and because neighbours are added to the skip list
            // before recursing, siblings found at the same level are not visited twice through
            // each other.
            foreach (var adjMeshControl in adjMeshControls)
                references.AddUnique(GetAdjacentFaceReferencesForMatchControl(adjMeshControl, controlsToSkip));

            return references;
        }
    }
}
