using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// Tracks beam size controls and reports the beams they cover, plus meshed bodies that share
    /// topology with them.
    /// </summary>
    public class BeamSizeMeshControlTracker : MeshControlTracker<IAnalysisMeshBeamSizeControl>, IMeshControlTracker
    {
        #region Construction

        // Instantiate the tracker object with the root part
        public BeamSizeMeshControlTracker(IPart part, ILorlaLin meshModeler)
            : base(part, meshModeler)
        { }

        #endregion

        #region Public methods

        public IAnsysMeshUpdatedTopologyCollection GetUpdates()
        {
            // Runs before HasUpdates and before the Created, Modified and Deleted sets are read
            // below.
            CheckForUpdates();

            // Create the collection
            AnsysMeshUpdatedTopologyCollection toplogyCollection = new AnsysMeshUpdatedTopologyCollection();

            // Collect the body references from the link definitions
            Collection<IEvaluation> bodies = new Collection<IEvaluation>();

            if (this.HasUpdates())
            {
                // A control in element-size mode with no size or a non-positive size, or in
                // division mode with zero divisions, adds nothing.
                foreach (IAnalysisMeshBeamSizeControl control in Created.Concat(Modified))
                {
                    // If the mesh control is not set...
                    if (control.SizeMode == AnalysisEdgeControlSizeMode.ElementSize && (!control.ElementSize.HasValue || control.ElementSize <= 0))
                        continue;

                    // If the mesh control is not set...
                    if (control.SizeMode == AnalysisEdgeControlSizeMode.NumberOfDivisions && control.EdgeDivision == 0)
                        continue;

                    // Collect the beams
                    toplogyCollection.Beams.AddUnique(GetBeamReferencesForBeamSizeControl(control));

                    // Collect the bounding body
                    bodies.AddUnique(control.Beams.Cast<IEvaluation>().ToList());
                }
                // Modified controls go through both loops. Their current beams are collected above
                // and their recorded removed beams here, so beams dropped from a control are still
                // updated.
                foreach (IAnalysisMeshBeamSizeControl control in Modified.Concat(Deleted))
                {
                    // Check if the deleted mesh control exists in the dictionary.
                    ICollection<IEvaluation> removedValues;
                    if (this.DeletedReferencesToControls.TryGetValues(control, out removedValues) && removedValues.Any())
                    {
                        // Directly add the deleted references of local mesh control since they cannot be queried after deletion (returns null).
                        List<IEvaluation> undeletedReferences = removedValues.Where((eval) => { return !eval.IsDeleted; }).ToList();
                        // Only references that are still alive are converted; deleted ones are
                        // filtered out first.
                        ICollection<IAnsysTopologyReference> referenceCollection = ConvertEvaluationsToTopologyReferences(undeletedReferences);

                        // Collect the beams
                        toplogyCollection.Beams.AddUnique(referenceCollection);

                        // Collect the bounding body
                        bodies.AddUnique(undeletedReferences);
                    }
                }

                // Check direct body mesh control contained within the collected bodies.
                // Have to check manually as OCC bodies never get deleted (only generated)
                // Therefore, no clear rebuilds will ever occur.
                foreach (IAnsysTopologyReference reference in CheckForSharedTopologyBodies(bodies)) // Edge sizing (on edges of connecting surface interface
                {
                    // A shared-topology body is reported only if it is meshed, with or without
                    // blocking.
                    if (IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) ||
                            IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
                        toplogyCollection.Bodies.AddUnique(reference);
                }
            }
            return toplogyCollection;
        }

        #endregion

        #region Private Methods

        private IEnumerable<IAnsysTopologyReference> GetEdgeReferencesForEdgeControl(IAnalysisMeshEdgeControl meshControl)
        {
            return ConvertEvaluationsToTopologyReferences(meshControl.Edges.Cast<IEvaluation>().ToList());
        }

        private IEnumerable<IAnsysTopologyReference> GetBeamReferencesForBeamSizeControl(IAnalysisMeshBeamSizeControl meshControl)
        {
            return ConvertEvaluationsToTopologyReferences(meshControl.Beams.Cast<IEvaluation>().ToList());
        }

        private IEnumerable<IAnsysTopologyReference> GetAdjacentFaceReferencesForEdgeSizeControl(IAnalysisMeshEdgeControl meshControl)
        {
            Collection<IAnsysTopologyReference> faceReferences = new Collection<IAnsysTopologyReference>();

            foreach (INominalEdge edge in meshControl.Edges)
            {
                ICollection<IAnsysTopologyReference> adjacentFaceReferences = ConvertEvaluationsToTopologyReferences(edge.Faces.Where(IsTopologyMeshed).Cast<IEvaluation>().ToList());
                faceReferences.AddUnique(adjacentFaceReferences);
            }

            return faceReferences;
        }
        #endregion

    }
}
