/*
 * Counts the nodes and elements of a region mesh for one or many topology references, and packs
 * bulk counts into a value struct. Each query looks up the region mesh by the reference's PartId
 * through the injected region mesh config, treats a thrown exception or a null result as no mesh,
 * and then branches on the topology type to read counts for a region cell, a face or an edge. The
 * collection overloads call the single-reference overloads and add up their outputs.
 * GetMeshStatisticsInfo instead hands all references to the config in one call and folds the
 * returned node, volume, face and edge blocks into a MeshStatisticsInfo.
 */
using System;
using System.Collections.Generic;
using Ansys.Common.Interop.HydraMesh;
using AnsysInterfaces.MeshModeler;
using Foundation;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Geometry;
using System.Linq;

namespace LorlaLin
{
    /// <summary>
    /// Caches no mesh data; each call queries the region mesh config again, so two calls can differ
    /// if the mesh changes between them.
    /// </summary>
    public class MeshStatistics : IMeshingStatistics
    {
        /// <summary>
        /// May be null; every public method checks it before use and then returns false, zeros or
        /// an all-zero struct instead of reaching into it.
        /// </summary>
        IRegionMeshConfig _regionMeshConfig;
        IAnsysModelManager _modelManager;

        /// <summary>
        /// Neither argument is validated here; a null config is tolerated later by the null checks
        /// in each method.
        /// </summary>
        public MeshStatistics(IRegionMeshConfig iRegionMeshConfig, IAnsysModelManager modelManager)
        {
            _regionMeshConfig = iRegionMeshConfig;
            _modelManager = modelManager;
        }

        /// <summary>
        /// True only when the reference's part has a region mesh that reports itself non-empty. A
        /// null reference, a missing config, a lookup that throws and an empty mesh all give false.
        /// Only PartId is used, so any reference on a meshed part answers true whatever its
        /// ReferenceId.
        /// </summary>
        public bool HasRegionMeshData(IAnsysTopologyReference topologyReference)
        {
            if (topologyReference == null || _regionMeshConfig == null)
                return false;

            IRegionMesh regionMesh = null;
            // Any exception from the lookup is swallowed and handled the same as a missing mesh,
            // so callers never see lookup failures.
            try
            {
                regionMesh = _regionMeshConfig.GetRegionMesh(topologyReference.PartId);
            }
            catch (Exception)
            {
                regionMesh = null;
            }

            if (regionMesh == null)
                return false;

            return (!regionMesh.IsEmptyMesh());
        }

        /// <summary>
        /// Outputs start at zero. They stay zero for a null reference, a missing config, a failed
        /// lookup, or a topology type other than region cell, face or edge.
        /// </summary>
        public void GetMeshStatistics(IAnsysTopologyReference topologyReference, out int totalNumElements, out int totalNumNodes)
        {
            totalNumElements = 0;
            totalNumNodes = 0;

            if (topologyReference == null || _regionMeshConfig == null)
                return;

            IRegionMesh regionMesh = null;
            try
            {
                regionMesh = _regionMeshConfig.GetRegionMesh(topologyReference.PartId);
            }
            catch (Exception)
            {
                regionMesh = null;
            }

            if (regionMesh == null)
                return;

            switch (topologyReference.TopologyType)
            {
                case eTopologyType.eTopologyType_RegionCell:
                        // A region cell reports the count of its highest-dimension elements only:
                        // volume elements if there are any, otherwise face elements, otherwise
                        // edge elements. For example, a body with 0 volume and 120 face elements
                        // gives 120, and the kinds are never mixed.
                        IPrincipalRegionMesh principalMesh = regionMesh.GetPrincipalRegionMesh(topologyReference.ReferenceId);
                        if (principalMesh != null)
                        {
                            totalNumElements = (int)(principalMesh.NumVolElem());
                            if (totalNumElements == 0)
                                totalNumElements = (int)(principalMesh.NumFaceElem());
                            if (totalNumElements == 0)
                                totalNumElements = (int)(principalMesh.NumEdgeElem());

                            // The node count is read whichever element kind was chosen, so it is
                            // filled even when all three element counts are zero.
                            totalNumNodes = (int)(principalMesh.NumNodes());
                        }
                    break;
                case eTopologyType.eTopologyType_Face:
                    ulong numFaceNodes;
                    // Face nodes come from a per-reference query with the Total node type. The
                    // element count is the length of the face element id list for all face element
                    // types.
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Total, out numFaceNodes);
                    IAnsMINTColl pFaceElemCollection;
                    regionMesh.GetFaceElemIdListByRef(topologyReference.ReferenceId, FaceElemTypeEnum.FaceElemType_Total, out pFaceElemCollection);
                    // Casting the ulong count to int wraps to a wrong, possibly negative value
                    // above int.MaxValue, unless the build enables overflow checking.
                    totalNumNodes = (int)(numFaceNodes);
                    // A null id list leaves the element count at zero while the node count read
                    // above still stands.
                    if (pFaceElemCollection != null)
                        totalNumElements = (int)pFaceElemCollection.Count;
                    break;
                case eTopologyType.eTopologyType_Edge:
                    ulong numEdgeNodes;
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Total, out numEdgeNodes);
                    ulong numCornerNodes;
                    // An edge has no element list here, so its element count is derived from its
                    // corner nodes as corners minus one. For example, 11 corner nodes give 10
                    // elements.
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Corner, out numCornerNodes);
                    totalNumNodes = (int)(numEdgeNodes);
                    // The guard keeps 0 - 1 from wrapping to ulong.MaxValue before the int cast.
                    // With no corner nodes the element count stays zero.
                    if (numCornerNodes > 0)
                        totalNumElements = (int)(numCornerNodes - 1);
                    break;
            }
        }

        /// <summary>
        /// Sums the single-reference results, so a null or unmeshed entry adds zero, and a null
        /// collection throws at the foreach. A node that belongs to two listed references is
        /// counted once for each, so the totals are plain sums, not distinct counts.
        /// </summary>
        public void GetMeshStatistics(ICollection<IAnsysTopologyReference> topologyReferences, out int totalNumElements, out int totalNumNodes)
        {
            totalNumElements = 0;
            totalNumNodes = 0;

            if (_regionMeshConfig == null)
                return;

            foreach (var reference in topologyReferences)
            {
                int numThisElements;
                int numThisNodes;
                GetMeshStatistics(reference, out numThisElements, out numThisNodes);
                totalNumNodes += numThisNodes;
                totalNumElements += numThisElements;
            }
        }

        /// <summary>
        /// Returns the corner node count of the reference rather than the total. Mid nodes are
        /// therefore left out: an edge with 5 corner and 4 mid nodes gives 5. The topology type is
        /// not checked.
        /// </summary>
        public int GetNumNodesPerEdge(IAnsysTopologyReference edgeRef)
        {
            if (_regionMeshConfig == null)
                return 0;

            IRegionMesh regionMesh = null;
            try
            {
                // There is no null check on edgeRef here. A null reference throws inside this try,
                // is caught, and leads to a return of 0.
                regionMesh = _regionMeshConfig.GetRegionMesh(edgeRef.PartId);
            }
            catch (Exception)
            {
                regionMesh = null;
            }

            if (regionMesh == null)
                return 0;

            ulong numEdgeNodes = 0;
            regionMesh.NumNodesByRef(edgeRef.ReferenceId, NodeTypeEnum.NodeType_Corner, out numEdgeNodes);
            return (int)(numEdgeNodes);
        }

        /// <summary>
        /// Adds up the per-reference breakdowns from the overload below. It returns all zeros for
        /// an empty collection or a missing config, and throws on a null collection because Any()
        /// is called on it.
        /// </summary>
        public void GetNodeAndElementDistributions(ICollection<IAnsysTopologyReference> topologyReferences, out int numMidNodes, out int numCornerNodes, out int numSharedNodes,
            out int numLineElems, out int numBeamElems, out int numTriElems, out int numQuadElems, out int numWedgeElems, out int numPyramidElems, out int numTetElems,
            out int numHexElems, out int numPolyElems)
        {
            numMidNodes = 0;
            numCornerNodes = 0;
            numSharedNodes = 0;

            numLineElems = 0;
            numBeamElems = 0;
            numTriElems = 0;
            numQuadElems = 0;
            numWedgeElems = 0;
            numPyramidElems = 0;
            numTetElems = 0;
            numHexElems = 0;
            numPolyElems = 0;

            // The emptiness test only exits early; an empty loop would leave the same zeros.
            if (!topologyReferences.Any() || _regionMeshConfig == null)
                return;

            foreach (var reference in topologyReferences)
            {
                int numNodeMid, numNodeCorner, numNodeShared;
                int numEdgeElemLine, numEdgeElemBeam;
                int numFaceElemTri, numFaceElemQuad, numFaceElemWedge;
                int numVolElemPyramid, numVolElemTet, numVolElemHex, numVolElemPoly;
                GetNodeAndElementDistributions(reference,
                    out numNodeMid, out numNodeCorner, out numNodeShared, 
                    out numEdgeElemLine, out numEdgeElemBeam,
                    out numFaceElemTri, out numFaceElemQuad, out numFaceElemWedge, 
                    out numVolElemPyramid, out numVolElemTet, out numVolElemHex, out numVolElemPoly);

                numMidNodes += numNodeMid;
                numCornerNodes += numNodeCorner;
                numSharedNodes += numNodeShared;

                numLineElems += numEdgeElemLine;
                numBeamElems += numEdgeElemBeam;
                numTriElems += numFaceElemTri;
                numQuadElems += numFaceElemQuad;
                numWedgeElems += numFaceElemWedge;
                numPyramidElems += numVolElemPyramid;
                numTetElems += numVolElemTet;
                numHexElems += numVolElemHex;
                numPolyElems += numVolElemPoly;
            }
        }

        /// <summary>
        /// Fills node counts by kind (mid, corner, shared) and element counts by shape for one
        /// reference. All outputs start at zero and stay zero on any early exit or on a topology
        /// type other than the three handled.
        /// </summary>
        public void GetNodeAndElementDistributions(IAnsysTopologyReference topologyReference, out int numMidNodes, out int numCornerNodes, out int numSharedNodes,
            out int numLineElems, out int numBeamElems, out int numTriElems, out int numQuadElems, out int numWedgeElems, out int numPyramidElems, out int numTetElems,
            out int numHexElems, out int numPolyElems)
        {
            numMidNodes = 0;
            numCornerNodes = 0;
            numSharedNodes = 0;

            numLineElems = 0;
            numBeamElems = 0;
            numTriElems = 0;
            numQuadElems = 0;
            numWedgeElems = 0;
            numPyramidElems = 0;
            numTetElems = 0;
            numHexElems = 0;
            numPolyElems = 0;

            if (topologyReference == null || _regionMeshConfig == null)
                return;

            IRegionMesh regionMesh = null;
            try
            {
                regionMesh = _regionMeshConfig.GetRegionMesh(topologyReference.PartId);
            }
            catch (Exception)
            {
                regionMesh = null;
            }

            if (regionMesh == null)
                return;

            switch (topologyReference.TopologyType)
            {
                case eTopologyType.eTopologyType_RegionCell:
                    IPrincipalRegionMesh principalMesh = regionMesh.GetPrincipalRegionMesh(topologyReference.ReferenceId);
                    if (principalMesh == null)
                        break;
                    // Node counts are read before the element branch, so they are filled even when
                    // the principal mesh has no elements.
                    numMidNodes = (int)principalMesh.NumNodesByType(NodeTypeEnum.NodeType_Mid);
                    numCornerNodes = (int)principalMesh.NumNodesByType(NodeTypeEnum.NodeType_Corner);
                    numSharedNodes = (int)principalMesh.NumNodesByType(NodeTypeEnum.NodeType_Shared);
                    // As in GetMeshStatistics, only the highest-dimension element kind present is
                    // broken down. A body with volume elements reports no tri or quad counts even
                    // if it also has face elements.
                    if (principalMesh.NumVolElem() > 0)
                    {
                        numWedgeElems = (int)principalMesh.NumVolElemByType(VolElemTypeEnum.VolElemType_Wedge);
                        numPyramidElems = (int)principalMesh.NumVolElemByType(VolElemTypeEnum.VolElemType_Pyramid);
                        numTetElems = (int)principalMesh.NumVolElemByType(VolElemTypeEnum.VolElemType_Tet);
                        numHexElems = (int)principalMesh.NumVolElemByType(VolElemTypeEnum.VolElemType_Hex);
                        // numPolyElems is shared: it holds polyhedral volumes for a volume mesh
                        // and polygon faces for a surface mesh. The if/else chain keeps both from
                        // landing in it for the same reference.
                        numPolyElems = (int)principalMesh.NumVolElemByType(VolElemTypeEnum.VolElemType_Polyhedral);
                    }
                    else if (principalMesh.NumFaceElem() > 0)
                    {
                        numTriElems = (int)principalMesh.NumFaceElemByType(FaceElemTypeEnum.FaceElemType_Tri);
                        numQuadElems = (int)principalMesh.NumFaceElemByType(FaceElemTypeEnum.FaceElemType_Quad);
                        numPolyElems = (int)principalMesh.NumFaceElemByType(FaceElemTypeEnum.FaceElemType_Polygon);
                    }
                    else if (principalMesh.NumEdgeElem() > 0)
                    {
                        numLineElems = (int)principalMesh.NumEdgeElemByType(EdgeElemTypeEnum.EdgeElemType_Line);
                        numBeamElems = (int)principalMesh.NumEdgeElemByType(EdgeElemTypeEnum.EdgeElemType_Beam);
                    }
                    break;
                // The face breakdown is read from the region mesh by reference id rather than from
                // a principal mesh. Element counts are the lengths of per-shape id lists, and no
                // wedge, pyramid, tet, hex, line or beam count is set for a face.
                case eTopologyType.eTopologyType_Face:
                    ulong numFaceNodesMid, numFaceNodesCorner, numFaceNodesShared;
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Mid, out numFaceNodesMid);
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Corner, out numFaceNodesCorner);
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Shared, out numFaceNodesShared);
                    numMidNodes = (int)numFaceNodesMid;
                    numCornerNodes = (int)numFaceNodesCorner;
                    numSharedNodes = (int)numFaceNodesShared;
                    IAnsMINTColl pFaceElemIds;
                    // One out variable is reused for all three lists. Each null check guards only
                    // the call just made, so a null list for one shape does not clear the count of
                    // another.
                    regionMesh.GetFaceElemIdListByRef(topologyReference.ReferenceId, FaceElemTypeEnum.FaceElemType_Tri, out pFaceElemIds);
                    if (pFaceElemIds != null)
                        numTriElems = (int)pFaceElemIds.Count;
                    regionMesh.GetFaceElemIdListByRef(topologyReference.ReferenceId, FaceElemTypeEnum.FaceElemType_Quad, out pFaceElemIds);
                    if (pFaceElemIds != null)
                        numQuadElems = (int)pFaceElemIds.Count;
                    regionMesh.GetFaceElemIdListByRef(topologyReference.ReferenceId, FaceElemTypeEnum.FaceElemType_Polygon, out pFaceElemIds);
                    if (pFaceElemIds != null)
                        numPolyElems = (int)pFaceElemIds.Count;
                    break;
                // Only node counts are filled for an edge; the line and beam element counts stay
                // zero. GetMeshStatistics, by contrast, derives an edge element count from the
                // corner nodes.
                case eTopologyType.eTopologyType_Edge:
                    ulong numNodesMid;
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Mid, out numNodesMid);
                    ulong numNodesCorner;
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Corner, out numNodesCorner);
                    ulong numNodesShared;
                    regionMesh.NumNodesByRef(topologyReference.ReferenceId, NodeTypeEnum.NodeType_Shared, out numNodesShared);
                    numMidNodes = (int)numNodesMid;
                    numCornerNodes = (int)numNodesCorner;
                    numSharedNodes = (int)numNodesShared;
                    break;
            }
        }

        /// <summary>
        /// Builds one reference data collection, with the reference id as primary id and the part
        /// id as secondary id, and asks the config for the whole set in a single call. Null entries
        /// are skipped. With no config the result is the all-zero struct, whose HasValidData is
        /// false.
        /// </summary>
        public IMeshStatisticsInfo GetMeshStatisticsInfo(ICollection<IAnsysTopologyReference> topologyReferences)
        {
            var dsRefColl = new AnsDSRefDataColl();
            foreach (var reference in topologyReferences)
            {
                if (reference != null)
                {
                    var refData = new Ansys.Common.Interop.idlDSLibrary.DSRefData()
                    {
                        m_id = reference.ReferenceId,
                        m_secondaryId = reference.PartId
                    };
                    dsRefColl.Add(refData);
                }
            }

            // meshStatsInfo must stay a local variable. A mutating Fill call on a struct held in a
            // readonly field, or on a temporary copy, would change only that copy.
            var meshStatsInfo = new MeshStatisticsInfo();
            if (_regionMeshConfig != null)
                meshStatsInfo.FillHydraMeshData(_regionMeshConfig.FillHydraMeshInfoByRefColl(dsRefColl));
            return meshStatsInfo;
        }
    }

    /// <summary>
    /// Value type with private setters. Counts change only through the constructors, the +
    /// operator, or the Fill methods, and the Fill methods add onto the existing values instead of
    /// replacing them.
    /// </summary>
    public struct MeshStatisticsInfo : IMeshStatisticsInfo
    {
        public MeshStatisticsInfo(int totalNodes = 0, int totalElements = 0, 
            int numMidNodes = 0, int numCornerNodes = 0, int numSharedNodes = 0,
            int numMpNodes = 0, int numBoundaryNodes = 0, int numMatchNodes = 0, int numInflationNodes = 0, int numOrientationNodes = 0,
            int numLineElems = 0, int numBeamElems = 0, int numTriElems = 0, int numQuadElems = 0,
            int numPentagonElems = 0, int numHexagonElems = 0, int numHeptagonElems = 0, int numOctagonElems = 0, int numPolygonElems = 0,
            int numTetElems = 0, int numWedgeElems = 0, int numPyramidElems = 0, int numHexElems = 0, int numPolyElems = 0)
        {
            // Zeroes the whole struct first, which older C# compilers require before property
            // setters can run in a struct constructor. Any count without a matching argument stays
            // zero.
            this = new MeshStatisticsInfo();

            TotalNodes = totalNodes;
            TotalElements = totalElements;

            NumberOfMidNodes = numMidNodes;
            NumberOfCornerNodes = numCornerNodes;
            NumberOfSharedNodes = numSharedNodes;
            NumberOfMpNodes = numMpNodes;
            NumberOfBoundaryNodes = numBoundaryNodes;
            NumberOfMatchNodes = numMatchNodes;
            NumberOfInflationNodes = numInflationNodes;
            NumberOfOrientationNodes = numOrientationNodes;

            NumberOfLineElements = numLineElems;
            NumberOfBeamElements = numBeamElems;
            NumberOfTriangleElements = numTriElems;
            NumberOfQuadrilateralElements = numQuadElems;
            NumberOfPentagonElements = numPentagonElems;
            NumberOfHexagonElements = numHexagonElems;
            NumberOfHeptagonElements = numHeptagonElems;
            NumberOfOctagonElements = numOctagonElems;
            NumberOfPolygonElements = numPolygonElems;

            NumberOfTetrahedralElements = numTetElems;
            NumberOfWedgeElements = numWedgeElems;
            NumberOfPyramidElements = numPyramidElems;
            NumberOfHexahedralElements = numHexElems;
            NumberOfPolyhedralElements = numPolyElems;
        }

        /// <summary>
        /// Copies all 24 counts from any IMeshStatisticsInfo. Another implementation can thus be
        /// turned into this struct, for example to sit on the left of the + operator.
        /// </summary>
        public MeshStatisticsInfo(IMeshStatisticsInfo other) : this(other.TotalNodes, other.TotalElements,
            other.NumberOfMidNodes, other.NumberOfCornerNodes, other.NumberOfSharedNodes,
            other.NumberOfMpNodes, other.NumberOfBoundaryNodes, other.NumberOfMatchNodes, other.NumberOfInflationNodes, other.NumberOfOrientationNodes,
            other.NumberOfLineElements, other.NumberOfBeamElements, other.NumberOfTriangleElements, other.NumberOfQuadrilateralElements,
            other.NumberOfPentagonElements, other.NumberOfHexagonElements, other.NumberOfHeptagonElements, other.NumberOfOctagonElements, other.NumberOfPolygonElements,
            other.NumberOfTetrahedralElements, other.NumberOfWedgeElements, other.NumberOfPyramidElements, other.NumberOfHexahedralElements, other.NumberOfPolyhedralElements)
        {
        }

        /// <summary>
        /// TotalNodes and TotalElements are stored separately and are not computed from the
        /// per-kind counts. The Fill methods add each source block's own total.
        /// </summary>
        public int TotalNodes { get; private set; }
        public int TotalElements { get; private set; }

        public int NumberOfMidNodes { get; private set; }
        public int NumberOfCornerNodes { get; private set; }
        public int NumberOfSharedNodes { get; private set; }
        public int NumberOfMpNodes { get; private set; }
        public int NumberOfBoundaryNodes { get; private set; }
        public int NumberOfMatchNodes { get; private set; }
        public int NumberOfInflationNodes { get; private set; }
        public int NumberOfOrientationNodes { get; private set; }

        /// <summary>
        /// Polygon face and polyhedral volume counts are kept apart here, whereas the
        /// MeshStatistics distribution methods report both through one numPolyElems output.
        /// </summary>
        public int NumberOfLineElements { get; private set; }
        public int NumberOfBeamElements { get; private set; }
        public int NumberOfTriangleElements { get; private set; }
        public int NumberOfQuadrilateralElements { get; private set; }
        public int NumberOfPentagonElements { get; private set; }
        public int NumberOfHexagonElements { get; private set; }
        public int NumberOfHeptagonElements { get; private set; }
        public int NumberOfOctagonElements { get; private set; }
        public int NumberOfPolygonElements { get; private set; }

        public int NumberOfTetrahedralElements { get; private set; }
        public int NumberOfWedgeElements { get; private set; }
        public int NumberOfPyramidElements { get; private set; }
        public int NumberOfHexahedralElements { get; private set; }
        public int NumberOfPolyhedralElements { get; private set; }

        /// <summary>
        /// True only when both totals are positive and no count is negative. An empty mesh and the
        /// default struct are therefore invalid. For example, 100 nodes with 0 elements gives
        /// false.
        /// </summary>
        public bool HasValidData
        {
            get
            {
                return (TotalNodes > 0 && TotalElements > 0) &&
                    (NumberOfMidNodes >= 0 && NumberOfCornerNodes >= 0 && NumberOfSharedNodes >= 0 &&
                    NumberOfMpNodes >= 0 && NumberOfBoundaryNodes >= 0 && NumberOfMatchNodes >= 0 && 
                    NumberOfInflationNodes >= 0 && NumberOfOrientationNodes >= 0 &&
                    NumberOfLineElements >= 0 && NumberOfBeamElements >= 0 && NumberOfTriangleElements >= 0 &&
                    NumberOfQuadrilateralElements >= 0 && NumberOfPentagonElements >= 0 && NumberOfHexagonElements >= 0 && 
                    NumberOfHeptagonElements >= 0 && NumberOfOctagonElements >= 0 && NumberOfPolygonElements >= 0 &&
                    NumberOfTetrahedralElements >= 0 && NumberOfPyramidElements >= 0 && NumberOfWedgeElements >= 0 && 
                    NumberOfHexahedralElements >= 0 && NumberOfPolyhedralElements >= 0);
            }
        }

        /// <summary>
        /// Adds the counts field by field into a new struct and leaves both operands unchanged. The
        /// right side may be any IMeshStatisticsInfo. The sums wrap on int overflow unless the
        /// build enables overflow checking.
        /// </summary>
        public static MeshStatisticsInfo operator +(MeshStatisticsInfo first, IMeshStatisticsInfo second)
        {
            return new MeshStatisticsInfo(
                first.TotalNodes + second.TotalNodes, first.TotalElements + second.TotalElements,
                first.NumberOfMidNodes + second.NumberOfMidNodes, first.NumberOfCornerNodes + second.NumberOfCornerNodes, first.NumberOfSharedNodes + second.NumberOfSharedNodes,
                first.NumberOfMpNodes + second.NumberOfMpNodes, first.NumberOfBoundaryNodes + second.NumberOfBoundaryNodes, first.NumberOfMatchNodes + second.NumberOfMatchNodes,
                first.NumberOfInflationNodes + second.NumberOfInflationNodes, first.NumberOfOrientationNodes + second.NumberOfOrientationNodes,
                first.NumberOfLineElements + second.NumberOfLineElements, first.NumberOfBeamElements + second.NumberOfBeamElements,
                first.NumberOfTriangleElements + second.NumberOfTriangleElements, first.NumberOfQuadrilateralElements + second.NumberOfQuadrilateralElements,
                first.NumberOfPentagonElements + second.NumberOfPentagonElements, first.NumberOfHexagonElements + second.NumberOfHexagonElements, first.NumberOfHeptagonElements + second.NumberOfHeptagonElements,
                first.NumberOfOctagonElements + second.NumberOfOctagonElements, first.NumberOfPolygonElements + second.NumberOfPolygonElements,
                first.NumberOfTetrahedralElements + second.NumberOfTetrahedralElements, first.NumberOfWedgeElements + second.NumberOfWedgeElements,
                first.NumberOfPyramidElements + second.NumberOfPyramidElements, first.NumberOfHexahedralElements + second.NumberOfHexahedralElements, first.NumberOfPolyhedralElements + second.NumberOfPolyhedralElements);
        }

        /// <summary>
        /// Adds rather than replaces, so calling it twice on the same struct doubles every count.
        /// TotalElements becomes the sum of the volume, face and edge element totals. For example,
        /// 500, 80 and 12 elements give 592.
        /// </summary>
        public void FillHydraMeshData(HydraMeshInfo meshInfo)
        {
            FillNodeMeshData(meshInfo._NodeMeshInfo);
            FillVolumeMeshData(meshInfo._VolMeshInfo);
            FillFaceMeshData(meshInfo._FaceMeshInfo);
            FillEdgeMeshData(meshInfo._EdgeMeshInfo);
        }

        public void FillNodeMeshData(NodeMeshInfo nodeMeshInfo)
        {
            TotalNodes += (int)nodeMeshInfo._NumNodes;
            NumberOfMidNodes += (int)nodeMeshInfo._NumMidNodes;
            NumberOfCornerNodes += (int)nodeMeshInfo._NumCornerNodes;
            NumberOfSharedNodes += (int)nodeMeshInfo._NumSharedNodes;
            NumberOfMpNodes += (int)nodeMeshInfo._NumMPNodes;
            NumberOfBoundaryNodes += (int)nodeMeshInfo._NumBoundaryNodes;
            NumberOfMatchNodes += (int)nodeMeshInfo._NumMatchNodes;
            NumberOfInflationNodes += (int)nodeMeshInfo._NumInflationNodes;
            NumberOfOrientationNodes += (int)nodeMeshInfo._NumOrientationNodes;
        }

        public void FillVolumeMeshData(VolumeMeshInfo meshInfo)
        {
            TotalElements += (int)meshInfo._NumElements;
            // Linear and quadratic variants of each shape are merged. For example, 40 Tet4 plus 10
            // Tet10 count as 50 tetrahedra.
            NumberOfTetrahedralElements += (int)(meshInfo._NumTet4 + meshInfo._NumTet10);
            NumberOfPyramidElements += (int)(meshInfo._NumPyramid5 + meshInfo._NumPyramid13);
            NumberOfWedgeElements += (int)(meshInfo._NumWedge6 + meshInfo._NumWedge15);
            NumberOfHexahedralElements += (int)(meshInfo._NumHex8 + meshInfo._NumHex20);
            NumberOfPolyhedralElements += (int)meshInfo._NumPolyhedral;
        }

        public void FillFaceMeshData(FaceMeshInfo meshInfo)
        {
            TotalElements += (int)meshInfo._NumElements;
            // Solid and shell variants are merged as well as linear and quadratic ones, so
            // triangles sum four source fields and quadrilaterals another four.
            NumberOfTriangleElements += (int)(meshInfo._NumTri3 + meshInfo._NumTri6) + (int)(meshInfo._NumTriShell3 + meshInfo._NumTriShell6);
            NumberOfQuadrilateralElements += (int)(meshInfo._NumQuad4 + meshInfo._NumQuad8) + (int)(meshInfo._NumQuadShell4 + meshInfo._NumQuadShell8);
            NumberOfPentagonElements += (int)meshInfo._NumPentagon;
            NumberOfHexagonElements += (int)meshInfo._NumHexagon;
            NumberOfHeptagonElements += (int)meshInfo._NumHeptagon;
            NumberOfOctagonElements += (int)meshInfo._NumOctagon;
            NumberOfPolygonElements += (int)meshInfo._NumPolygon;
        }

        public void FillEdgeMeshData(EdgeMeshInfo meshInfo)
        {
            TotalElements += (int)meshInfo._NumElements;
            // Line2 and Line3 merge into line elements, and Beam3 and Beam4 merge into beam
            // elements.
            NumberOfLineElements += (int)(meshInfo._NumLine2 + meshInfo._NumLine3);
            NumberOfBeamElements += (int)(meshInfo._NumBeam3 + meshInfo._NumBeam4);
        }
    }
}
