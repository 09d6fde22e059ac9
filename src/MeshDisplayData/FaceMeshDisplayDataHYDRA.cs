/*
 * Tracks display-side mesh status for one face of a part: its topology reference, owning part
 * data, a cached mesh state, a setting source and an update counter. UpdateMeshState queries the
 * owner's meshing state, picks a state for the face, and falls back to the part when the face
 * reference is not initialized. It bumps the counter whenever the cached state changes, and
 * IsEmpty is true while the counter is zero. Edges lazily lists the face's non-defeatured edges as
 * pairs of modeler edge key and reference id.
 */
using System;
using System.Collections.Generic;
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.AnsStdObjects;
using Ansys.Modeling.Modeler;
using OblaLio;
using OblaLio.AnsysMeshDisplay;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.ModelerAPI;

namespace LorlaLin.MeshDisplayData
{
    public class FaceMeshDisplayDataHYDRA : IAnsysFaceMesh, IHasMesh, IAnsysMeshState
    {
        /// <summary>
        /// Counter of observed changes: zero means nothing to display; reset to zero when the part
        /// is uninitialized or unmeshed, incremented otherwise.
        /// </summary>
        private int updateState;
        private AnsysMeshState faceMeshState;
        private AnsysSettingSource settingSource;
        public IAnsysTopologyReference FaceTopoRef { get; private set; }
        public PartMeshDisplayDataHYDRA OwnerPartMeshDisplayData { get; private set; }

        public FaceMeshDisplayDataHYDRA(PartMeshDisplayDataHYDRA partMeshData,
                                        IAnsysTopologyReference faceTopoRef)
        {
            OwnerPartMeshDisplayData = partMeshData;
            FaceTopoRef = faceTopoRef;
            updateState = 0;
            faceMeshState = AnsysMeshState.Unknown;
            settingSource = AnsysSettingSource.None;
        }

        public bool IsEmpty
        {
            // True until UpdateMeshState first records a change, and again after a reset to zero.
            get { return updateState == 0; }
        }

        public int UpdateState
        {
            get { return updateState; }
        }

        public AnsysMeshState MeshState
        {
            get { return faceMeshState; }
        }

        public void SetMeshState(AnsysMeshState setState)
        {
            // Unlike UpdateMeshState, setting the state here never touches the update counter.
            if (setState.Equals(faceMeshState))
                return;

            faceMeshState = setState;
        }

        public void UpdateMeshState()
        {
            // Without a meshing state the cached state and counter stay as they are.
            IMeshingState meshingState = OwnerPartMeshDisplayData.GetMeshingState;
            if (meshingState == null)
                return;

            AnsysMeshState foundState;
            try
            {
                uint refId = FaceTopoRef.ReferenceId;
                if (!meshingState.isReferenceInitialized(refId))
                {
                    // When neither the face nor its part is initialized, the counter drops to zero
                    // but the cached state is kept.
                    if (!meshingState.isReferenceInitialized(FaceTopoRef.PartId))
                    {
                        updateState = 0;
                        return;
                    }

                    // if the part is meshed, but the reference has not been initialized,
                    // it should be displayed as meshed and can be displayed 
                    if (meshingState.isMeshed(FaceTopoRef.PartId))
                    {
                        foundState = AnsysMeshState.Meshed;
                        // The counter can rise twice in one call: with cached Unknown and counter
                        // 0, a meshed part gives 1 here and 2 at the change check below.
                        ++updateState;
                    }
                    else
                    {
                        foundState = AnsysMeshState.Unknown;
                        // The counter is zeroed, but if the cached state differs from Unknown the
                        // change check sets it back to 1: cached Meshed, unmeshed part gives
                        // counter 1 and IsEmpty false.
                        updateState = 0;
                    }
                }
                else
                {

                    // Check order sets priority: defeatured beats meshed, meshed beats failed, and
                    // NeverMeshed needs both dirty and active.
                    if (meshingState.isDefeatured(refId))
                    {
                        foundState = AnsysMeshState.Defeatured;
                    }
                    else if (meshingState.isMeshed(refId))
                    {
                        foundState = AnsysMeshState.Meshed;
                    }
                    else if (meshingState.isFailed(refId))
                    {
                        foundState = AnsysMeshState.Failed;
                    }
                    else if (meshingState.isDirty(refId) && (meshingState.isActive(refId)))
                    {
                        foundState = AnsysMeshState.NeverMeshed;
                    }
                    else
                    {
                        foundState = AnsysMeshState.Unknown;
                    }
                }
            }
            catch (Exception)
            {
                // Any query exception returns before the change check, leaving cached state and
                // counter untouched.
                return;
            }

            if (faceMeshState != foundState)
            {
                faceMeshState = foundState;
                ++updateState;
            }
        }

        public uint ReferenceId
        {
            get { return FaceTopoRef.ReferenceId; }
        }

        public AnsysSettingSource SettingSource
        {
            get { return settingSource; }
        }

        public void SetSettingSource(AnsysSettingSource setSource)
        {
            if (setSource.Equals(settingSource))
                return;

            settingSource = setSource;
        }

        public IEnumerable<ModelerEdgeKeyEdgeRefIdPair> Edges
        {
            get
            {
                // Edges is an iterator, so none of this runs until enumerated, and it queries
                // afresh on every enumeration; a non-nominal-face evaluation yields nothing.
                var nominalFace = OwnerPartMeshDisplayData.ModelManager.QueryHelper.GetEvaluationFromTopologyReference(FaceTopoRef) as INominalFace;
                if (nominalFace == null)
                    yield break;

                IMeshingState meshingState
                    = OwnerPartMeshDisplayData.GetMeshingState;
                if (meshingState == null)
                    yield break;

                foreach (INominalEdge edge in nominalFace.Edges)
                {
                    IAnsysTopologyReference topoRef = OwnerPartMeshDisplayData.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(edge);
                    // Edges without a topology reference are skipped rather than yielded with a
                    // missing id.
                    if(topoRef == null)
                        continue;

                    if (meshingState.isDefeatured(topoRef.ReferenceId))
                        continue;

                    // The key comes from the edge's master cast to IDesignEdge; a master of
                    // another type makes the cast throw during enumeration.
                    yield return new ModelerEdgeKeyEdgeRefIdPair(((IDesignEdge)Occurrence.GetMaster(edge)).ModelerEdge.Key.Value, topoRef.ReferenceId);
                }
            }
        }
    }
}
