/*
 * Works out which faces and bodies need remeshing when face size controls are created, modified or
 * deleted. GetUpdates calls CheckForUpdates first, then reads the Created, Modified and Deleted
 * sets from the base tracker. Faces of created or modified controls, plus faces recorded in
 * DeletedReferencesToControls for modified or deleted controls, go into the returned Faces list.
 * Every face gathered this way feeds three body checks: inflation, match control and shared
 * topology. Neighbouring meshed faces are added to the inherited
 * AdditionalFaceReferencesToHighlight collection rather than to the returned result.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;

namespace OblaLio.LorlaLin
{
   /// <summary>
   /// Class representing a face mesh control tracker.
   /// </summary>
   public class FaceSizeMeshControlTracker : MeshControlTracker<IAnalysisMeshFaceControl>, IMeshControlTracker
   {
      /// <summary>
      /// Constructor for the class.
      /// </summary>
      /// <param name="part">The part to track from.</param>
      /// <param name="meshModeler">The mesh modeler to track from.</param>
      public FaceSizeMeshControlTracker(IPart part, ILorlaLin meshModeler) : base(part, meshModeler)
      {
      }

      /// <summary>
      /// Gets the updates from the tracker.
      /// </summary>
      /// <returns>Collection of references.</returns>
      public IAnsysMeshUpdatedTopologyCollection GetUpdates()
      {
         CheckForUpdates();

         // If HasUpdates is false, this collection is returned empty.
         var updatedTopologyCollection = new AnsysMeshUpdatedTopologyCollection();
         // Gathers the attached face evaluations from both loops below so the body checks after
         // them see every affected face once.
         var meshControlEvaluations = new Collection<IEvaluation>();

         if (HasUpdates())
         {
            foreach (var meshControl in Created.Concat(Modified))
            {
               updatedTopologyCollection.Faces.AddUnique(GetFaceReferencesForFaceControl(meshControl));
               // Adjacent faces only go into the shared highlight collection, not into the
               // returned Faces list.
               AdditionalFaceReferencesToHighlight.AddUnique(GetAdjacentFaceReferencesForFaceSizeControl(meshControl));
               meshControlEvaluations.AddUnique(meshControl.Faces.Cast<IEvaluation>().ToList());
            }

            // Modified controls pass through both loops, so both their current faces and the
            // references stored for them in DeletedReferencesToControls are reported.
            foreach (var meshControl in Modified.Concat(Deleted))
            {
               if (DeletedReferencesToControls.TryGetValues(meshControl, out var deletedControlReferences))
               {
                  // A control with an empty stored list adds nothing.
                  if(deletedControlReferences.Any())
                  {
                     // Stored evaluations marked IsDeleted are dropped, so only topology that
                     // still exists is converted and passed on.
                     var validEntries = deletedControlReferences.Where(eval => !eval.IsDeleted).ToList();
                     var refs = this.ConvertEvaluationsToTopologyReferences(validEntries);
                     updatedTopologyCollection.Faces.AddUnique(refs);
                     AdditionalFaceReferencesToHighlight.AddUnique(GetAdjacentFaceReferencesForEvaluations(validEntries));
                     meshControlEvaluations.AddUnique(validEntries);
                  }
               }
            }

            // Update inflation control body due to at least one deleted or changed attachment.
            foreach (var reference in CheckForInflationBody(meshControlEvaluations))
            {
               // A body is reported only if it is meshed, normally or with blocking. This
               // condition repeats in the two loops below.
               if (this.IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) || this.IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
               {
                  updatedTopologyCollection.Bodies.AddUnique(reference);
               }
            }

            // Update match control body due to at least one deleted or changed attachment.
            foreach (var reference in CheckForMatchControlBody(meshControlEvaluations))
            {
               if (this.IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) || this.IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
               {
                  updatedTopologyCollection.Bodies.AddUnique(reference);
               }
            }

            // Update body due to at least one deleted or changed attachment that is on a shared topology.
            foreach (var reference in CheckForSharedTopologyBodies(meshControlEvaluations))
            {
               if (this.IsTopologyMeshed(GetEvaluationFromTopologyReference(reference)) || this.IsTopologyMeshedWithBlocking(GetEvaluationFromTopologyReference(reference)))
               {
                  updatedTopologyCollection.Bodies.AddUnique(reference);
               }
            }
         }

         return updatedTopologyCollection;
      }

      private IEnumerable<IAnsysTopologyReference> GetFaceReferencesForFaceControl(IAnalysisMeshFaceControl meshControl)
      {
         return ConvertEvaluationsToTopologyReferences(meshControl.Faces.Cast<IEvaluation>().ToList());
      }

      /// <summary>
      /// Collects meshed faces that share an edge with any face of the control. Unmeshed neighbours
      /// are filtered out before conversion.
      /// </summary>
      private IEnumerable<IAnsysTopologyReference> GetAdjacentFaceReferencesForFaceSizeControl(IAnalysisMeshFaceControl meshControl)
      {
         var adjacentFaceReferences = new Collection<IAnsysTopologyReference>();

         foreach (var face in meshControl.Faces)
         {
            foreach (var edge in face.Edges)
            {
               var meshedFaces = ConvertEvaluationsToTopologyReferences(edge.Faces.Where(IsTopologyMeshed).Cast<IEvaluation>().ToList());

               // AddUnique keeps a face listed once even when it borders the control along several
               // edges.
               adjacentFaceReferences.AddUnique(meshedFaces);
            }
         }

         return adjacentFaceReferences;
      }
   }
}
