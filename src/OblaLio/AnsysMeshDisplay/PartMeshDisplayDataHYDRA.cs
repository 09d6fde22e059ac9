/*
 * Tracks the mesh display state of one part, keeping a lazily filled cache of per-face display
 * objects keyed by topology reference. The per-face states and the body meshing-state flags are
 * folded into one part-level state. Node and element counts and edge sizing annotation points are
 * read straight from the region mesh config. The updateState counter goes up whenever a cached
 * face's update state changes, and UpdateMeshState raises MeshFinished when it sees such a change.
 * Finish walks the part's bodies, tags face settings, refreshes the states and asks the main form
 * to redraw. SetPartId drops the cache and resets the counter.
 */
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.AnsStdObjects;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Geometry;
using LorlaLin.MeshDisplayData;
using DxWrapper;
using Ansys.Common.Interop.HydraMesh;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.AnsysMeshDisplay
{
    public class PartMeshDisplayDataHYDRA : IPartDisplayMeshModProvider, IAnsysRegionMesh, IAnsysBodyMesh, IHasMesh, IAnsysMeshState, IAnsysMeshStatistics
    {
        #region private member variables

        readonly IAnsysModelManager _modelManager;
        readonly IMeshingState _meshingState;
        readonly IRegionMeshConfig _regionMeshConfig;
        /// <summary>
        /// Change counter read through UpdateState. It is incremented by SetMeshState,
        /// UpdateMeshState and ForceChangeUpdateState, and set back to zero only by SetPartId.
        /// </summary>
        int updateState;
        /// <summary>
        /// Filled only by TryGetMesh. The state-setting and updating methods act only on faces
        /// already in here, so a face never asked for is ignored by them.
        /// </summary>
        readonly Dictionary<IAnsysTopologyReference, FaceMeshDisplayDataHYDRA> _dictFaceTopoRefToMesh = new Dictionary<IAnsysTopologyReference, FaceMeshDisplayDataHYDRA>();
        /// <summary>
        /// Part whose region mesh and body references this object reads. It can change through
        /// SetPartId.
        /// </summary>
        uint _partId;
        /// <summary>
        /// Used only by Finish, to collect body references that have no evaluation, grouped by
        /// their parent part.
        /// </summary>
        ILorlaLin _meshModeler;

        #endregion

        #region constructor

        public PartMeshDisplayDataHYDRA(IAnsysModelManager modelManager, ILorlaLin meshModeler, IRegionMeshConfig regionMeshConfig, IMeshingState meshingState, uint partId)
        {
            _modelManager = modelManager;
            _meshingState = meshingState;
            _regionMeshConfig = regionMeshConfig;

            _partId = partId;
            _meshModeler = meshModeler;

        }
        #endregion

        #region member methods

        /// <summary>
        /// Raises MeshFinished only if at least one update was counted since construction or the
        /// last SetPartId. It changes neither the counter nor the cache.
        /// </summary>
        public void Reset()
        {
            if (updateState > 0 && MeshFinished != null)
                MeshFinished(this, new MeshGraphicsEventArgs { PartId = _partId });
        }

        /// <summary>
        /// Clearing the cache matters because face objects were built against the old part. No
        /// event is raised here.
        /// </summary>
        public void SetPartId(uint newPartId)
        {
            updateState = 0;
            _dictFaceTopoRefToMesh.Clear();
            _partId = newPartId;
        }

        public IMeshingState GetMeshingState
        {
            get { return _meshingState; }
        }

        public IAnsysModelManager ModelManager
        {
            get { return _modelManager; }
        }

        public bool HasFaceMeshData
        {
            get
            {
                // An empty cache gives false, as does a cache whose faces are all empty.
                var result = _dictFaceTopoRefToMesh.Any((pair) => !pair.Value.IsEmpty);
                return result;
            }
        }

        public bool IsEmpty
        {
            // RegionMesh turns a missing config or a lookup exception into null, so any failure to
            // find the mesh reads as empty.
            get { return RegionMesh == null || RegionMesh.IsEmptyMesh(); }
        }

        public int UpdateState
        {
            get { return updateState; }
        }

        public bool HasStatistics
        {
            get 
            {
                // Always true, even with no mesh; the count methods then just return 0.
                return true;
            }
        }

        public int GetNodeCount(IEvaluation eval)
        {
            // The region mesh is looked up by the reference's own PartId, not _partId, so the
            // count can come from another part's mesh.
            IAnsysTopologyReference faceRef = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(eval);

            if (faceRef == null) return 0;

            IRegionMesh regionMesh = null;
            // A lookup exception is treated like a missing mesh and yields 0.
            try
            {
                regionMesh = _regionMeshConfig.GetRegionMesh(faceRef.PartId);
            }
            catch (Exception)
            {
                regionMesh = null;
            }
            if (regionMesh == null) return 0;

            IPrincipalRegionMesh principalRegionMesh = regionMesh.GetPrincipalRegionMesh(faceRef.ReferenceId);
            if (principalRegionMesh == null) return 0;

            return (int)principalRegionMesh.NumNodes();
        }

        public int GetElementCount(IEvaluation eval)
        {
            IAnsysTopologyReference faceRef = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(eval);

            if (faceRef == null) return 0;

            IRegionMesh regionMesh = null;
            try
            {
                regionMesh = _regionMeshConfig.GetRegionMesh(faceRef.PartId);
            }
            catch (Exception)
            {
                regionMesh = null;
            }
            if (regionMesh == null) return 0;

            IPrincipalRegionMesh principalRegionMesh = regionMesh.GetPrincipalRegionMesh(faceRef.ReferenceId);
            if (principalRegionMesh == null) return 0;

            // Takes the highest dimension that has elements. For example, a shell region with 0
            // volume and 500 face elements returns 500; only if both are 0 are edge elements
            // counted.
            ulong numElements = principalRegionMesh.NumVolElem();
            if(numElements == 0)
                numElements = principalRegionMesh.NumFaceElem();
            if(numElements == 0)
                numElements = principalRegionMesh.NumEdgeElem();

            return (int)numElements;
        }

        public AnsysMeshState MeshState
        {
            get
            {
                // Checked first, so an empty region mesh reports NoMesh whatever the cached faces
                // say.
                if (IsEmpty) return AnsysMeshState.NoMesh;

                AnsysMeshState returnState = AnsysMeshState.Fresh;
                // The first cached face found in Failed, Interrupt or NoMesh decides the result.
                // When several faces differ, dictionary enumeration order picks which one wins.
                foreach (var pair in _dictFaceTopoRefToMesh)
                {
                    switch (pair.Value.MeshState)
                    {
                        case AnsysMeshState.Failed:
                            return AnsysMeshState.Failed;
                        case AnsysMeshState.Interrupt:
                            return AnsysMeshState.Interrupt;
                        case AnsysMeshState.NoMesh:
                            // A cached face with no mesh while the part has one means the part is
                            // stale.
                            return AnsysMeshState.OutOfDate;
                    }
                }
                // Reached only when no face short-circuits. A Failed body gives Failed.
                // NotUpdated, or NoMesh when there is no meshing state, gives OutOfDate.
                var bodyState = InternalGetBodyMeshState();
                if (bodyState.Equals(AnsysMeshState.Failed))
                    returnState = AnsysMeshState.Failed;
                else if (!bodyState.Equals(AnsysMeshState.Fresh))
                    returnState = AnsysMeshState.OutOfDate;

                return returnState;
            }
        }

        /// <summary>
        /// Applies the state to every cached face.
        /// </summary>
        public void SetMeshState(AnsysMeshState setState)
        {
            SetMeshState(_dictFaceTopoRefToMesh.Keys, setState);
        }

        /// <summary>
        /// Refreshes every cached face and may raise MeshFinished.
        /// </summary>
        public void UpdateMeshState()
        {
            UpdateMeshState(_dictFaceTopoRefToMesh.Keys);
        }

        public void Finish(MessageSeverity iMsgState)
        {
            List<IEvaluation> evaluations = new List<IEvaluation>();

            // Bodies with no evaluation are handed to the mesh modeler. For the others, the master
            // evaluation is collected for the graphics refresh.
            foreach (var bodyRef in _modelManager.QueryHelper.GetBodyReferencesByPartId(_partId))
            {
                if (bodyRef != null)
                {
                    var eval = _modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyRef);
                    if( eval == null )
                    {
                        // there is a special body for the midplane thickness representation of a midsurface part.
                        // the topo id of the mid-surface body might not have any dependency on the dsdocument.
                        IAnsysPartReference partRef = _modelManager.QueryHelper.GetParentPartReference(bodyRef);
                        if (partRef != null)
                        {
                            // Appends to the part's existing set, or starts a one-element set for
                            // a part not yet in the map.
                            if (_meshModeler.BodyRefsByPartRefToUpdateGraphics.ContainsKey(partRef))
                            {
                                _meshModeler.BodyRefsByPartRefToUpdateGraphics[partRef].AddUnique(bodyRef);
                            }
                            else
                            {
                                Set<IAnsysTopologyReference> set = new Set<IAnsysTopologyReference>() { bodyRef };
                                _meshModeler.BodyRefsByPartRefToUpdateGraphics.Add(partRef, set);
                            }
                        }
                    }
                    else
                    {
                        var evalMaster = eval.GetMaster();
                        INominalBody nominalBody = evalMaster as INominalBody;
                        if (nominalBody != null)
                        {
                            foreach (var limNominalFace in nominalBody.Faces)
                            {
                                IAnsysFaceMesh faceMesh;
                                // Only faces with analysis face settings are touched. TryGetMesh
                                // creates and caches their display object if needed before they
                                // are tagged AppliedFinish.
                                if (AnalysisMeshFaceSettings.GetSettings(limNominalFace) != null)
                                {
                                    if (TryGetMesh(limNominalFace, out faceMesh))
                                        faceMesh.SetSettingSource(AnsysSettingSource.AppliedFinish);
                                }
                            }
                        }

                        // Added even when the master is not a nominal body.
                        evaluations.Add(evalMaster);
                    }
                }
            }

            // Runs before the early return, so face states are refreshed and MeshFinished may fire
            // even when no body had an evaluation.
            UpdateMeshState();
            if (!evaluations.Any()) return;

            // Information severity refreshes states but skips the graphics redraw.
            if (iMsgState != MessageSeverity.Information)
                ApplicationHelper.Instance.IMainForm.UpdateMeshingGraphics(this, evaluations);
        }

        public void SetNodeIdsDeleted(int numNodeIds, int[] nodeIds)
        {
            // HYDRA doesn't report these type of events through snapshots
        }

        public void SetElementIdsDeleted(int numElementIds, int[] elementIds, uint[] refIds)
        {
            // HYDRA doesn't report these type of events through snapshots
        }

        public void SetNodeIdsCreated(int numNodeIds, int[] nodeIds, int sizeOfCoordsArray, double[] nodeCoords)
        {
            // HYDRA doesn't report these type of events through snapshots
        }

        public void SetElementConnectivity(int elementId, _eElementType elementType, int numNodes, int[] nodeIds, uint refId)
        {
            // HYDRA doesn't report these type of events through snapshots
        }

        public uint PartId
        {
            get { return _partId; }
        }

        /// <summary>
        /// Queries the config anew on each access. EdgeSizeControlRenderData calls this three
        /// times.
        /// </summary>
        public IRegionMesh RegionMesh
        {
            get
            {
                if (_regionMeshConfig != null)
                {
                    IRegionMesh regionMesh = null;
                    try
                    {
                        regionMesh = _regionMeshConfig.GetRegionMesh(_partId);
                    }
                    catch (Exception)
                    {
                        regionMesh = null;
                    }
                    return regionMesh;
                }
                return null;
            }
        }

        /// <summary>
        /// Sets refId to 0 and returns false when no reference is found. A beam is resolved only
        /// through its segment and never falls back to its own topology reference.
        /// </summary>
        public bool TryGetRefId(IEvaluation eval, out uint refId)
        {
            refId = 0;

            if (eval is IBeam)
            {
                ISegment segment;
                if (BeamReferenceHelper.TryGetSegmentFromBeam(eval as IBeam, out segment))
                {
                    var tr = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(segment);
                    if (tr != null)
                    {
                        refId = tr.ReferenceId;
                        return true;
                    }
                }

                return false;
            }

            var topologyRef = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(eval);

            if (topologyRef == null)
                return false;

            refId = topologyRef.ReferenceId;
            return true;
        }

        /// <summary>
        /// A face seen for the first time gets a display object whose state is computed before it
        /// is cached. Any exception during creation returns false and leaves nothing cached.
        /// Non-face evaluations return false.
        /// </summary>
        public bool TryGetMesh(IEvaluation evaluation, out IAnsysFaceMesh faceDisplayMesh)
        {
            faceDisplayMesh = null;
            var face = evaluation as INominalFace;
            if (face == null)
                return false;

            var topRef = GetFaceReferenceFromNominalFace(face);
            
            if (topRef == null)
                return false;

            try
            {
                FaceMeshDisplayDataHYDRA displayMesh;
                if (!_dictFaceTopoRefToMesh.TryGetValue(topRef, out displayMesh))
                {
                    displayMesh = new FaceMeshDisplayDataHYDRA(this, topRef);
                    displayMesh.UpdateMeshState();

                    _dictFaceTopoRefToMesh.Add(topRef, displayMesh);
                }
                faceDisplayMesh = displayMesh;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only cached faces are known. A face never passed through TryGetMesh reports NoMesh even
        /// if it is meshed.
        /// </summary>
        public AnsysMeshState GetFaceMeshState(IAnsysTopologyReference faceRef)
        {
            FaceMeshDisplayDataHYDRA meshDisplayData;
            if (_dictFaceTopoRefToMesh.TryGetValue(faceRef, out meshDisplayData))
            {
                return meshDisplayData.MeshState;
            }
            return AnsysMeshState.NoMesh;
        }

        public void SetMeshState(IEnumerable<IAnsysTopologyReference> topoList, AnsysMeshState setState)
        {
            bool meshStateChanged = false;
            // Evaluated lazily while looping, with one Contains scan of topoList per cached face.
            var pairs = _dictFaceTopoRefToMesh.Where((pair) => topoList.Contains(pair.Key));
            foreach (var pair in pairs)
            {
                var faceMesh = pair.Value;
                var faceMeshState = faceMesh.UpdateState;
                faceMesh.SetMeshState(setState);
                if (!faceMeshState.Equals(faceMesh.UpdateState))
                {
                    meshStateChanged = true;
                }
            }
            // Increments at most once per call, however many faces changed. Unlike
            // UpdateMeshState, this raises no event.
            if (meshStateChanged) updateState++;
        }

        public void UpdateMeshState(IEnumerable<IAnsysTopologyReference> topoList)
        {
            // Starts as true when no faces are cached but the part has a mesh. This lets a freshly
            // meshed part whose faces were never displayed still count an update and raise
            // MeshFinished.
            var meshStateChanged = !_dictFaceTopoRefToMesh.Any() && !IsEmpty;

            var pairs = _dictFaceTopoRefToMesh.Where((pair) => topoList.Contains(pair.Key));
            foreach (var pair in pairs)
            {
                var faceMesh = pair.Value;
                var faceMeshState = faceMesh.UpdateState;
                faceMesh.UpdateMeshState();
                if (!faceMeshState.Equals(faceMesh.UpdateState))
                {
                    meshStateChanged = true;
                }
            }
            // A call that changes no face and has cached faces leaves the counter alone and stays
            // silent.
            if (!meshStateChanged) return;
            updateState++;
            if (MeshFinished != null)
                MeshFinished(this, new MeshGraphicsEventArgs { PartId = _partId });
        }

        /// <summary>
        /// Each reference is initialized before SetMeshed, for the body and for every child face
        /// that resolves to a reference. Face references are initialized under the body's part id.
        /// The counter and event are not touched.
        /// </summary>
        public void UpdateBodyMeshState(IAnsysTopologyReference bodyReference)
        {
            var bodyRefId = bodyReference.ReferenceId;
            if (!_meshingState.isReferenceInitialized(bodyRefId))
            {
                _meshingState.InitializeReference(bodyRefId, bodyReference.PartId);
            }
            _meshingState.SetMeshed(bodyRefId);

            var bodyeval = _modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyReference) as INominalBody;
            if (bodyeval != null)
            {
                foreach (INominalFace face in bodyeval.GetChildren<INominalFace>())
                {
                    var faceRef = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(face);
                    if (faceRef != null)
                    {
                        if (!_meshingState.isReferenceInitialized(faceRef.ReferenceId))
                        {
                            _meshingState.InitializeReference(faceRef.ReferenceId, bodyReference.PartId);
                        }
                        _meshingState.SetMeshed(faceRef.ReferenceId);
                    }
                }
            }
        }

        public object EdgeSizeControlRenderData(IEvaluation topologyEval, object renderingObject)
        {
            var results = (Vector3[])renderingObject;

            IAnsysTopologyReference edgeRef = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(topologyEval);
            if (edgeRef == null)
            {
                return null;
            }

            List<Vector3[]> listEdgeEventRenderData = new List<Vector3[]>();
            // Only the point list is returned in the end; any null along the way returns null.
            if (RegionMesh == null)
                return null;

            IAnsPointDataColl edgeSizingPoints = RegionMesh.RegionMeshDisplay.GetEdgeSizingAnnotation(edgeRef.ReferenceId);

            if(edgeSizingPoints == null)
                return null;

            var numAnnotationPoints = edgeSizingPoints.Count;

            if(numAnnotationPoints == 0)
                return null;
            
            ulong numNodes;
            // The count of vertex-bound nodes on this edge sets the group size: 3 points per group
            // if there are any, otherwise 2.
            RegionMesh.NumNodesByRef(edgeRef.ReferenceId, NodeTypeEnum.PRIMEREG_VERTEX_BOUND, out numNodes);

            var stride = numNodes != 0 ? 3 : 2;

            Vector3[] globalPoints = new Vector3[numAnnotationPoints];
            List<Vector3[]> finalEdgeSizeAnnotationByColour = new List<Vector3[]>();
            List<Vector3> linePointsPerColorGroup = new List<Vector3>();
            // Groups overlap: after a full group, the next one starts with its last point. With
            // stride 2 and points p1..p4 the groups are [p1,p2], [p2,p3], [p3,p4]. With stride 3
            // and four points only [p1,p2,p3] is kept, and the trailing [p3,p4] is dropped.
            for (ulong i = 0; i < numAnnotationPoints; i++)
            {
                var point = edgeSizingPoints[i + 1]; // Hydra annotation points are 1-based

                Vector3 coords = new Vector3(point._X, point._Y, point._Z);
                globalPoints[i] = coords;
                linePointsPerColorGroup.Add(coords);
                if (linePointsPerColorGroup.Count == stride)
                {
                    finalEdgeSizeAnnotationByColour.Add(linePointsPerColorGroup.ToArray());
                    linePointsPerColorGroup = new List<Vector3>();
                    linePointsPerColorGroup.Add(coords);
                }
            }

            // The point collection is emptied only after every point has been copied into Vector3
            // values.
            edgeSizingPoints.Clear();

            // Element 0 holds all points in order and the grouped segments follow, so consumers of
            // the groups must skip the first entry.
            listEdgeEventRenderData.Add(globalPoints);
            listEdgeEventRenderData.AddRange(finalEdgeSizeAnnotationByColour);

            return listEdgeEventRenderData;
        }
        #endregion

        #region private helpers
        /// <summary>
        /// Bumps the counter without raising MeshFinished.
        /// </summary>
        public void ForceChangeUpdateState()
        {
            updateState++;
        }
        /// <summary>
        /// Only initialized bodies are considered. The first failed one returns Failed, and the
        /// first one not meshed returns NotUpdated. A null meshing state gives NoMesh, which
        /// MeshState turns into OutOfDate.
        /// </summary>
        private AnsysMeshState InternalGetBodyMeshState()
        {
            if (_meshingState == null)
                return AnsysMeshState.NoMesh;

            try
            {
                foreach (var topoRef in _modelManager.QueryHelper.GetBodyReferencesByPartId(_partId))
                {
                    if (topoRef != null)
                    {
                        var bodyRefId = topoRef.ReferenceId;
                        if (_meshingState.isReferenceInitialized(bodyRefId))
                        {
                            if (_meshingState.isFailed(bodyRefId))
                            {
                                return AnsysMeshState.Failed; // one failed - return failed
                            }
                            if (!_meshingState.isMeshed(bodyRefId))
                            {
                                return AnsysMeshState.NotUpdated;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }

            return AnsysMeshState.Fresh; // all finished - return fresh
        }

        private IAnsysTopologyReference GetFaceReferenceFromNominalFace(INominalFace nominalFace)
        {
            // A direct lookup by moniker is tried first; the body search below runs only when it
            // finds nothing.
            var topoRef = _modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nominalFace.Moniker);

            /* 
             * Test different bodies with the same topoid
             * They will have the same faces on both bodies with the identical topology id
             * If we do not have this face on our list, go through all of the faces with that ID
             * For each body with that body's faces topoid, check if the body's face is a parent occurence of the face with the current path 
             */
            if (topoRef == null)
            {
                foreach (var topoBodyRef in _modelManager.QueryHelper.GetBodyReferencesByPartId(_partId))
                {
                    if (topoBodyRef == null)
                        continue;

                    var body = _modelManager.QueryHelper.GetEvaluationFromTopologyReference(topoBodyRef) as INominalBody;
                    if (body == null)
                        continue;

                    var parBody = body.GetMaster() as INominalBody;
                    // Skips bodies whose master is not the same object as the parent of the face's
                    // master.
                    if (nominalFace.GetMaster().Parent != parBody)
                        continue;

                    // compare occurrences - if the occurrence has a parent with a path - then use it as the topo ref
                    var sameFace = Occurrence.GetEquivalentOccurrence(body, nominalFace);
                    if (sameFace != null)
                    {
                        topoRef = _modelManager.QueryHelper.GetTopologyReferenceFromMoniker(sameFace.Moniker);
                    }

                    // Stops at the first body that yields a reference. If none does, null is
                    // returned and TryGetMesh fails.
                    if (topoRef != null)
                        break;
                }
            }

            return topoRef;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by Reset and UpdateMeshState with only the part id, so handlers must query this
        /// object for details.
        /// </summary>
        public event NotifyMeshFinishedHandler MeshFinished;

        #endregion
    }
}
