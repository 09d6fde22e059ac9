using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;

namespace OblaLio.LorlaLin
{
   /// <summary>
   /// Class representing a boundary layers (inflation) mesh control tracker.
   /// </summary>
   public class InflationMeshControlTracker : MeshControlTracker<IAnalysisMeshBoundaryLayersControl>, IMeshControlTracker
   {
      /// <summary>
      /// Constructor for the class.
      /// </summary>
      /// <param name="part">The part to track from.</param>
      /// <param name="meshModeler">The mesh modeler to track from.</param>
      public InflationMeshControlTracker(IPart part, ILorlaLin meshModeler) : base(part, meshModeler)
      {
      }

      /// <summary>
      /// Gets the updates from the tracker.
      /// </summary>
      /// <returns>Collection of updated references.</returns>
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
               // Inflation changes are reported as bodies, never as faces.
               updatedTopologyCollection.Bodies.AddUnique(GetBodyReferencesForBoundaryLayersControl(meshControl));
               // Only the control's faces feed the shared-topology check; direction targets are
               // not added.
               meshControlEvaluations.AddUnique(meshControl.Faces.Cast<IEvaluation>().ToList());
            }

            foreach (var meshControl in Modified.Concat(Deleted))
            {
               if (DeletedReferencesToControls.TryGetValues(meshControl, out var deletedControlReferences))
               {
                  if (deletedControlReferences.Any())
                  {
                     var validEntries = deletedControlReferences.Where(eval => !eval.IsDeleted).ToList();
                     meshControlEvaluations.AddUnique(validEntries);
                     var uniqueBodies = new Collection<INominalBody>();

                     foreach (var eval in validEntries)
                     {
                        // Parent bodies of removed faces are reported whether or not they are
                        // meshed; only the created and modified path filters by mesh state.
                        var parentBody = eval.GetParent<INominalBody>();
                        uniqueBodies.AddUnique(parentBody);
                     }

                     var refs = this.ConvertEvaluationsToTopologyReferences(uniqueBodies.Cast<IEvaluation>().ToList());
                     updatedTopologyCollection.Bodies.AddUnique(refs);
                  }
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

      /// <summary>
      /// Returns the meshed parent bodies of the inflated faces and, when the control has edges, of
      /// its direction targets as well.
      /// </summary>
      private IEnumerable<IAnsysTopologyReference> GetBodyReferencesForBoundaryLayersControl(IAnalysisMeshBoundaryLayersControl meshControl)
      {
         var bodies = new Collection<INominalBody>();

         // Identify parent bodies of all inflated faces.
         foreach (var meshedFace in meshControl.Faces)
         {
            bodies.AddUnique(meshedFace.GetParent<INominalBody>());
         }

         // Identify parent bodies of direction targets (which can be faces or edges by attachment).
         if (meshControl.Edges.Any())
         {
            // This block is gated on Edges, not on DirectionTargets, so with no edges the targets
            // are ignored.
            foreach (var eval in meshControl.DirectionTargets)
            {
               bodies.AddUnique(eval.GetParent<INominalBody>());
            }
         }

         // Make sure these will update.
         var dirtyBodyList = new Collection<INominalBody>();

         foreach (var body in bodies)
         {
            // Bodies with neither kind of mesh are dropped.
            if (IsTopologyMeshed(body) || IsTopologyMeshedWithBlocking(body))
            {
               dirtyBodyList.AddUnique(body);
            }
         }

         // Convert the meshed bodies to topology references.
         return ConvertDirtyBodyEvaluationsToTopologyReferences(dirtyBodyList.Cast<IEvaluation>().ToList());
      }
   }
}
