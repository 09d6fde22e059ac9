using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using System.Collections;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// Helper function to transfer the Mesh Settings between topologies.
    /// </summary>
    public static class AnsysMeshSettingsTransferHelper
    {
        #region Copying Settings from a solid body.

        /// <summary>
        /// Transfers the Mesh Settings from a source solid body to a destination solid body.
        /// </summary>
        /// <param name="sourceBody">The source solid body.</param>
        /// <param name="destinationBodies">The destination bodies.</param>
        public static void TransferMeshBodySettings(INominalBody sourceBody, ICollection<INominalBody> destinationBodies)
        {
            // A null source or a null destination list makes the call a no-op; nothing is created
            // or copied.
            if (sourceBody == null || destinationBodies == null) return;

            // A deleted source body is not asked for its own settings, so the part-level lookup
            // below becomes the only source of settings.
            IAnalysisMeshBodySettings sourceBodySettings = sourceBody.IsDeleted ? null : AnalysisMeshBodySettings.GetSettings(sourceBody);

            // If no Mesh Settings were set on the specific body, check if the design component level Mesh Settings have any more updated values.
            if (sourceBodySettings == null && destinationBodies.Any())
            {
                // Searches the master part of the first destination body for a settings object
                // whose definition still lists the source body's moniker. That object is mapped
                // onto the source body's occurrence, and only the first match is used.
                sourceBodySettings = (from sample in Occurrence.GetMaster(destinationBodies.FirstOrDefault()).GetParent<IPart>().GetChildren<IAnalysisMeshBodySettings>()
                                      where sample.Definition.Bodies.Contains(sourceBody.Moniker)
                                      select Occurrence.GetEquivalentOccurrence(sourceBody, sample)).FirstOrDefault();

                // No settings were found at either level, so the destinations are left untouched.
                if (sourceBodySettings == null)
                {
                    return;
                }
            }

            // With an empty destination list and no settings of its own, this call receives null
            // and returns at once.
            TransferMeshBodyWithSettings(sourceBody, destinationBodies, sourceBodySettings);
        }

        /// <summary>
        /// Transfers the mesh body settings to the destination bodies.
        /// </summary>
        /// <param name="sourceBody">The source body.</param>
        /// <param name="destinationBodies">The destination bodies.</param>
        /// <param name="sourceBodySettings">The body settings.</param>
        /// <param name="bodySettingsFactory">The factory.</param>
        public static void TransferMeshBodyWithSettings(INominalBody sourceBody, ICollection<INominalBody> destinationBodies, IAnalysisMeshBodySettings sourceBodySettings,
            IAnalysisMeshBodySettingFactory bodySettingsFactory = null)
        {
            if (sourceBodySettings == null) return;

            // Settings for all destinations are fetched in one batch. When a factory is given, it
            // replaces the static lookup.
            IDictionary<INominalBody, IAnalysisMeshBodySettings> meshBodySettings = bodySettingsFactory != null ? bodySettingsFactory.GetSettings(destinationBodies)
                : AnalysisMeshBodySettings.GetSettings(destinationBodies);

            foreach (INominalBody destinationBody in destinationBodies)
            {
                IAnalysisMeshBodySettings destinationBodySettings;

                // A destination without settings gets a new settings object on its parent holding
                // only that body, so every destination ends up with a copy.
                if (!meshBodySettings.TryGetValue(destinationBody, out destinationBodySettings))
                {
                    destinationBodySettings = AnalysisMeshBodySettings.Create(destinationBody.Parent, new List<INominalBody>() { destinationBody }, null);
                }

                // The diagonal and defaults are assigned after the full copy, so they end up equal
                // to the source's whatever the copy did with them.
                destinationBodySettings.CopyAllSettings(sourceBodySettings);

                // Copy the default modifiable settings as well as body diagonal.
                destinationBodySettings.BodyDiagonal = sourceBodySettings.BodyDiagonal;
                destinationBodySettings.UpdateDefaults(sourceBodySettings.GetAllDefaultValues());
            }
        }

        /// <summary>
        /// Propagates the captured mesh to new bodies.
        /// </summary>
        /// <param name="sourceBody">The source body.</param>
        /// <param name="destinationBodies">The destination bodies.</param>
        /// <param name="meshModeler">The mesh modeler.</param>
        public static void PropagateMesh(INominalBody sourceBody, ICollection<INominalBody> destinationBodies, ILorlaLin meshModeler, bool dirtyTopology = false)
        {
            // The source is resolved through its master evaluation. With no equivalent references
            // there is no captured mesh to propagate.
            ICollection<IAnsysTopologyReference> evaluationEquivalents = meshModeler.ModelManager.QueryHelper.GetTopologyReferencesFromMasterEvaluation(sourceBody);
            if (evaluationEquivalents == null || evaluationEquivalents.IsEmpty())
            {
                return;
            }

            // Only the first reference is tested, and nothing is propagated unless it is active
            // and has a mesh.
            IAnsysTopologyReference sourceBodyReference = evaluationEquivalents.GetFirstMember();
            if (sourceBodyReference == null || !meshModeler.IsActiveAndHasMesh(sourceBodyReference))
            {
                return;
            }

            // Every equivalent reference is marked dirty, not just the first one.
            if (dirtyTopology)
            {
                meshModeler.SetEntityListToDirty(evaluationEquivalents); // force remeshing
            }

            // Any new body faces would have mesh settings that was previously from a generated body. However, this is not true if propagated, since the 
            // faces are copied over. Therefore, add the faces to the cached nodes to remove its individual face settings.
            meshModeler.CachedTopos.AddUnique(destinationBodies);
            // Only faces returned as keys by the settings lookup are cached, and AddUnique keeps
            // repeated calls from adding duplicates.
            foreach (INominalBody body in destinationBodies)
            {
                IDictionary<INominalFace, IAnalysisMeshFaceSettings> faceSettings = AnalysisMeshFaceSettings.GetSettings(body.Faces);
                meshModeler.CachedTopos.AddUnique(faceSettings.Keys);
            }
        }

        /// <summary>
        /// Validates the destination bodies and returns the first valid parent found.
        /// </summary>
        /// <param name="destEvaluations">The destination evaluations.</param>
        /// <returns></returns>
        public static INominalBody FindValidParentBodyFromEvals(ICollection<IEvaluation> destEvaluations)
        {
            // Precondition: destEvaluations must hold at least one item. On an empty collection
            // FirstOrDefault yields null, and reading IsDeleted then throws.
            IEvaluation eval = destEvaluations.FirstOrDefault();
            // If every item is deleted, the first one is kept, so the parent returned can belong
            // to a deleted evaluation.
            if (eval.IsDeleted)
            {
                // Check other destination bodies for a non-generated solid body.
                foreach (IEvaluation item in destEvaluations)
                {
                    if (!item.IsDeleted)
                    {
                        eval = item;
                        break;
                    }
                }
            }
            return eval.GetParent<INominalBody>();
        }
        #endregion

        #region Copying Settings from a surface body.


        /// <summary>
        /// Transfers all the mesh face settings in the source face to the destination faces.
        /// </summary>
        /// <param name="sourceFace">The source face.</param>
        /// <param name="destinationFaces">The destination faces.</param>
        public static void TransferMeshFaceSettings(INominalFace sourceFace, ICollection<INominalFace> destinationFaces)
        {
            // A deleted source face is not asked for its own settings, so the part-level lookup
            // below becomes the only source of settings.
            IAnalysisMeshFaceSettings sourceFaceSettings = sourceFace.IsDeleted ? null : AnalysisMeshFaceSettings.GetSettings(sourceFace);

            // If no Mesh Settings were set on the specific face, check if the design component level Mesh Settings have any more updated values.
            if (sourceFaceSettings == null && destinationFaces.Any())
            {
                // Attempt to find a destination body to find the body occurrence with the list of faces.
                INominalBody parBody = FindValidParentBodyFromEvals(destinationFaces.OfType<IEvaluation>().ToList());

                // Matches on the source face's moniker, but maps the found settings onto the
                // parent body's occurrence rather than onto the source face's.
                sourceFaceSettings = (from sample in Occurrence.GetMaster(parBody).GetParent<IPart>().GetChildren<IAnalysisMeshFaceSettings>()
                                      where sample.Definition.Faces.Contains(sourceFace.Moniker)
                                      select Occurrence.GetEquivalentOccurrence(parBody, sample)).FirstOrDefault();

                if (sourceFaceSettings == null)
                {
                    return;
                }
            }

            TransferMeshFaceWithSettings(sourceFace, destinationFaces, sourceFaceSettings);
        }

        /// <summary>
        /// Transfers all the mesh face settings in the source face to the destination faces.
        /// </summary>
        /// <param name="sourceFace">The source face.</param>
        /// <param name="destinationFaces">The destination faces.</param>
        /// <param name="sourceFaceSettings">The source face settings.</param>
        /// <param name="factory">The factory.</param>
        public static void TransferMeshFaceWithSettings(INominalFace sourceFace, ICollection<INominalFace> destinationFaces, IAnalysisMeshFaceSettings sourceFaceSettings,
            IAnalysisMeshFaceSettingFactory factory = null)
        {
            if (sourceFaceSettings == null)
            {
                return;
            }

            foreach (INominalFace dest in destinationFaces)
            {
                // Deleted destination faces are skipped. Unlike the body path, destinations are
                // looked up one at a time.
                if (dest.IsDeleted)
                {
                    continue;
                }

                IAnalysisMeshFaceSettings dstFaceSettings = factory != null ? factory.GetSettings(dest) : AnalysisMeshFaceSettings.GetSettings(dest);

                if (dstFaceSettings == null)
                {
                    // New settings are created on the face's owning part and hold only this face.
                    dstFaceSettings = AnalysisMeshFaceSettings.Create(dest.GetParent<IPart>(), new List<INominalFace>() { dest }, null);
                }

                // Unlike the body transfer, no body diagonal or default values are copied
                // afterwards.
                dstFaceSettings.CopyAllSettings(sourceFaceSettings);
            }
        }

        /// <summary>
        /// Propagates the captured mesh to new faces.
        /// </summary>
        /// <param name="sourceFace">The source face.</param>
        /// <param name="destinationFaces">The destination faces.</param>
        /// <param name="meshModeler">The mesh modeler.</param>
        public static void PropagateMesh(INominalFace sourceFace, ICollection<INominalFace> destinationFaces, ILorlaLin meshModeler)
        {
            ICollection<IAnsysTopologyReference> evaluationEquivalents = meshModeler.ModelManager.QueryHelper.GetTopologyReferencesFromMasterEvaluation(sourceFace);
            if (evaluationEquivalents == null || evaluationEquivalents.IsEmpty())
            {
                return;
            }

            IAnsysTopologyReference sourceFaceReference = evaluationEquivalents.GetFirstMember();
            // Unlike the body overload, there is no null test on the first reference and no dirty
            // option, and only the faces themselves are cached.
            if (!meshModeler.IsActiveAndHasMesh(sourceFaceReference))
            {
                return;
            }

            meshModeler.CachedTopos.AddUnique(destinationFaces);
        }

        /// <summary>
        /// Retrieves the first valid body from a collection of destination faces.
        /// </summary>
        /// <param name="destinationFaces"></param>
        /// <param name="meshModeler"></param>
        /// <returns></returns>
        public static IAnsysTopologyReference GetDestinationFacesBodyReference(ICollection<INominalFace> destinationFaces, ILorlaLin meshModeler)
        {
            // Returns the body reference of the first live face whose parent resolves. Returns
            // null when all faces are deleted or no parent resolves.
            foreach (INominalFace dest in destinationFaces)
            {
                // Check whether the destination face is still alive. (It can be deleted due to Match Control / Interference changes).
                if (!dest.IsDeleted)
                {
                    INominalBody destinationBody = dest.Parent;
                    IAnsysTopologyReference destinationBodyReference = meshModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(destinationBody);
                    if (destinationBodyReference != null)
                    {
                        return destinationBodyReference;
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
