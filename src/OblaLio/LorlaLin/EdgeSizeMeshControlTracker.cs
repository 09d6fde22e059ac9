using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// Tracks edge size controls and reports the edges they cover, meshed faces next to those edges
    /// for highlighting, and affected bodies.
    /// </summary>
    public class EdgeSizeMeshControlTracker : MeshControlTracker<IAnalysisMeshEdgeControl>, IMeshControlTracker
    {
        #region Construction

        // Instantiate the tracker object with the root part
        public EdgeSizeMeshControlTracker(IPart part, ILorlaLin meshModeler)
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
                // division mode with zero divisions, adds nothing: no edges, no highlighted faces
                // and no bodies.
                foreach (IAnalysisMeshEdgeControl control in Created.Concat(Modified))
                {
                    // If the mesh control is not set...
                    if (control.SizeMode == AnalysisEdgeControlSizeMode.ElementSize && (!control.ElementSize.HasValue || control.ElementSize <= 0))
                        continue;

                    // If the mesh control is not set...
                    if (control.SizeMode == AnalysisEdgeControlSizeMode.NumberOfDivisions && control.EdgeDivision == 0)
                        continue;

                    // Collect the edges
                    toplogyCollection.Edges.AddUnique(GetEdgeReferencesForEdgeControl(control));
                    
                    // Only adjacent faces that are already meshed are added to the highlight set.
                    this.AdditionalFaceReferencesToHighlight.AddUnique(GetAdjacentFaceReferencesForEdgeSizeControl(control));

                    // Collect the bounding body
                    bodies.AddUnique(control.Edges.Cast<IEvaluation>().ToList());
                }
                // Modified controls go through both loops. Their current edges are collected above
                // and their recorded removed edges here, so edges dropped from a control are still
                // updated.
                foreach (IAnalysisMeshEdgeControl control in Modified.Concat(Deleted))
                {
                    // Check if the deleted mesh control exists in the dictionary.
                    ICollection<IEvaluation> removedValues;
                    if (this.DeletedReferencesToControls.TryGetValues(control, out removedValues) && removedValues.Any())
                    {
                        // Directly add the deleted references of local mesh control since they cannot be queried after deletion (returns null).
                        List<IEvaluation> undeletedReferences = removedValues.Where((eval) => { return !eval.IsDeleted; }).ToList();
                        // Deleted references are filtered out before conversion, so only surviving
                        // edges are reported.
                        ICollection<IAnsysTopologyReference> referenceCollection = ConvertEvaluationsToTopologyReferences(undeletedReferences);

                        // Collect the edges
                        toplogyCollection.Edges.AddUnique(referenceCollection);

                        // The faces next to the surviving removed edges are highlighted as well.
                        this.AdditionalFaceReferencesToHighlight.AddUnique(GetAdjacentFaceReferencesForEvaluations(undeletedReferences));

                        // Collect the bounding body
                        bodies.AddUnique(undeletedReferences);
                    }
                }


                // Check direct body mesh control contained within the collected bodies.
                // Have to check manually as OCC bodies never get deleted (only generated)
                // Therefore, no clear rebuilds will ever occur.
                foreach (IAnsysTopologyReference reference in CheckForInflationBody(bodies)) // Inflation mesh
                {
                    // Each of the three checks adds a body only when it is meshed, with or without
                    // blocking. AddUnique keeps a body found by more than one check from
                    // repeating.
                    if (IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) ||
                            IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
                        toplogyCollection.Bodies.AddUnique(reference);
                }

                foreach (IAnsysTopologyReference reference in CheckForMatchControlBody(bodies)) // Match control
                {
                    if (IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) ||
                        IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
                        toplogyCollection.Bodies.AddUnique(reference);
                }

                foreach (IAnsysTopologyReference reference in CheckForSharedTopologyBodies(bodies)) // Edge sizing (on edges of connecting surface interface
                {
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

        /// <summary>
        /// Faces are filtered with IsTopologyMeshed before conversion, so unmeshed neighbours never
        /// reach the highlight set.
        /// </summary>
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
