using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;

namespace OblaLio.LorlaLin
{
   /// <summary>
   /// Class representing a face style mesh control tracker.
   /// </summary>
   public class FaceStyleMeshControlTracker : MeshControlTracker<IAnalysisMeshFaceStyleControl>, IMeshControlTracker
   {
      /// <summary>
      /// Constructor for the class.
      /// </summary>
      /// <param name="part">The part to track from.</param>
      /// <param name="meshModeler">The mesh modeler to track from.</param>
      public FaceStyleMeshControlTracker(IPart part, ILorlaLin meshModeler) : base(part, meshModeler)
      {
      }

      /// <summary>
      /// Gets the updates for this tracker.
      /// </summary>
      /// <returns>Object containing faces/bodies updates.</returns>
      public IAnsysMeshUpdatedTopologyCollection GetUpdates()
      {
         // Called before HasUpdates and before any read of Created, Modified, Deleted or
         // DeletedReferencesToControls, so keep it first.
         CheckForUpdates();

         var updatedTopologyCollection = new AnsysMeshUpdatedTopologyCollection();
         var meshControlEvaluations = new Collection<IEvaluation>();

         if (HasUpdates())
         {
            foreach (var meshControl in Created.Concat(Modified))
            {
               updatedTopologyCollection.Faces.AddUnique(GetFaceReferencesForFaceStyleControl(meshControl));
               // The list starts with the control itself, so the recursive neighbour search never
               // expands it a second time.
               AdditionalFaceReferencesToHighlight.AddUnique(GetAdjacentFaceReferencesForFaceStyleControl(meshControl, new List<IAnalysisMeshFaceStyleControl>() { meshControl }));
               meshControlEvaluations.AddUnique(meshControl.Faces.Cast<IEvaluation>().ToList());
            }

            foreach (var meshControl in Modified.Concat(Deleted))
            {
               if (DeletedReferencesToControls.TryGetValues(meshControl, out var deletedControlReferences))
               {
                  if (deletedControlReferences.Any())
                  {
                     var validEntries = deletedControlReferences.Where(eval => !eval.IsDeleted).ToList();
                     var refs = this.ConvertEvaluationsToTopologyReferences(validEntries);
                     updatedTopologyCollection.Faces.AddUnique(refs);
                     AdditionalFaceReferencesToHighlight.AddUnique(GetAdjacentFaceReferencesForEvaluations(validEntries));
                     meshControlEvaluations.AddUnique(validEntries);
                  }
               }
            }

            // Update inflation control body due to at least one deleted attachment.
            foreach (var reference in CheckForInflationBody(meshControlEvaluations))
            {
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

            // Each swept body is added once, however many of its faces changed.
            var sweptBodies = new HashSet<INominalBody>();

            // Find any swept bodies affected by changes to face style controls by finding
            // the parent bodies of the controls.
            foreach (var eval in meshControlEvaluations)
            {
               var parentBody = eval.GetParentOrSelf<INominalBody>();

               // Only bodies meshed with blocking are added here; bodies with an ordinary mesh
               // come in only through the checks above.
               if (parentBody != null && IsTopologyMeshedWithBlocking(parentBody))
               {
                  sweptBodies.AddUnique(parentBody);
               }
            }

            updatedTopologyCollection.Bodies.AddUnique(ConvertEvaluationsToTopologyReferences(sweptBodies.ToArray()));
         }

         return updatedTopologyCollection;
      }

      private IEnumerable<IAnsysTopologyReference> GetFaceReferencesForFaceStyleControl(IAnalysisMeshFaceStyleControl meshControl)
      {
         return ConvertEvaluationsToTopologyReferences(meshControl.Faces.Cast<IEvaluation>().ToList());
      }

      /// <summary>
      /// Recursively collects meshed faces next to this control and next to every other face style
      /// control that touches them. controlsToSkip is shared by the whole recursion and grows as
      /// controls are found, so each control is expanded at most once and cycles end. The caller's
      /// list is changed.
      /// </summary>
      private IEnumerable<IAnsysTopologyReference> GetAdjacentFaceReferencesForFaceStyleControl(IAnalysisMeshFaceStyleControl meshControl, ICollection<IAnalysisMeshFaceStyleControl> controlsToSkip)
      {
         var adjacentFaceReferences = new Collection<IAnsysTopologyReference>();
         var allTouchingMeshedFaces = new Collection<INominalFace>();

         // Find meshed face references that are adjacent to the current face control.
         foreach (var face in meshControl.Faces)
         {
            foreach (var edge in face.Edges)
            {

               var meshedFaces = edge.Faces.Where(IsTopologyMeshed);

               allTouchingMeshedFaces.AddUnique(meshedFaces);

               // The same filter runs again for conversion; allTouchingMeshedFaces keeps the face
               // objects that the control lookup below needs.
               var refs = ConvertEvaluationsToTopologyReferences(edge.Faces.Where(IsTopologyMeshed).Cast<IEvaluation>().ToList());

               adjacentFaceReferences.AddUnique(refs);
            }
         }

         // Any meshed face touching this control must be a member of another control since
         // this can't exist by itself in SwMo.  Recursively find which other controls and add
         // the faces of the other controls to the list of adjacent references.
         var additionalControls = new Collection<IAnalysisMeshFaceStyleControl>();

         // Faces of the current control are excluded so that it does not find itself.
         foreach(var adjacentFace in allTouchingMeshedFaces.Except(meshControl.Faces))
         {
            // A face with no face style control gives null and is ignored.
            var mfscToAdd = AnalysisMeshFaceStyleControl.GetControl(adjacentFace);

            if(mfscToAdd != null && !controlsToSkip.Contains(mfscToAdd))
            {
               additionalControls.AddUnique(mfscToAdd);
            }
         }

         // The new controls are marked as visited before recursing, so sibling branches do not
         // expand the same control again.
         controlsToSkip.AddUnique(additionalControls);
            
         foreach (var control in additionalControls)
         {
            adjacentFaceReferences.AddUnique(GetAdjacentFaceReferencesForFaceStyleControl(control, controlsToSkip));
         }

         return adjacentFaceReferences;
      }
   }
}
