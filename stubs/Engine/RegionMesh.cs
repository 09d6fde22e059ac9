// Stand-in for the Ansys HYDRA region meshes (COM interop): region mesh config, per-part region meshes, mesh infos, metrics. Not the real engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.AnsStdObjects;
using Ansys.Common.Interop.AnsysBRep;
using Ansys.Common.Interop.DSPartMgr;
using Ansys.Common.Interop.idlDSLibrary;

namespace Ansys.Common.Interop.HydraMesh
{
    public enum NodeTypeEnum
    {
        NodeType_Total = 0,
        NodeType_Corner = 1,
        NodeType_Mid = 2,
        NodeType_Shared = 3,
        PRIMEREG_VERTEX_BOUND = 4
    }

    public enum VolElemTypeEnum
    {
        VolElemType_Total = 0,
        VolElemType_Tet = 1,
        VolElemType_Pyramid = 2,
        VolElemType_Wedge = 3,
        VolElemType_Hex = 4,
        VolElemType_Polyhedral = 5
    }

    public enum FaceElemTypeEnum
    {
        FaceElemType_Total = 0,
        FaceElemType_Tri = 1,
        FaceElemType_Quad = 2,
        FaceElemType_Polygon = 3
    }

    public enum EdgeElemTypeEnum
    {
        EdgeElemType_Total = 0,
        EdgeElemType_Line = 1,
        EdgeElemType_Beam = 2
    }

    public enum LogFileTypeEnum
    {
        LogFileType_Summary = 0,
        LogFileType_Detailed = 1
    }

    public enum MeshFileTypeEnum
    {
        MFT_Acmo = 0,
        MFT_Text = 1
    }

    public struct NodeMeshInfo
    {
        public ulong _NumNodes;
        public ulong _NumMidNodes;
        public ulong _NumCornerNodes;
        public ulong _NumSharedNodes;
        public ulong _NumMPNodes;
        public ulong _NumBoundaryNodes;
        public ulong _NumMatchNodes;
        public ulong _NumInflationNodes;
        public ulong _NumOrientationNodes;
    }

    public struct VolumeMeshInfo
    {
        public ulong _NumElements;
        public ulong _NumTet4;
        public ulong _NumTet10;
        public ulong _NumPyramid5;
        public ulong _NumPyramid13;
        public ulong _NumWedge6;
        public ulong _NumWedge15;
        public ulong _NumHex8;
        public ulong _NumHex20;
        public ulong _NumPolyhedral;
    }

    public struct FaceMeshInfo
    {
        public ulong _NumElements;
        public ulong _NumTri3;
        public ulong _NumTri6;
        public ulong _NumTriShell3;
        public ulong _NumTriShell6;
        public ulong _NumQuad4;
        public ulong _NumQuad8;
        public ulong _NumQuadShell4;
        public ulong _NumQuadShell8;
        public ulong _NumPentagon;
        public ulong _NumHexagon;
        public ulong _NumHeptagon;
        public ulong _NumOctagon;
        public ulong _NumPolygon;
    }

    public struct EdgeMeshInfo
    {
        public ulong _NumElements;
        public ulong _NumLine2;
        public ulong _NumLine3;
        public ulong _NumBeam3;
        public ulong _NumBeam4;
    }

    public struct HydraMeshInfo
    {
        public NodeMeshInfo _NodeMeshInfo;
        public VolumeMeshInfo _VolMeshInfo;
        public FaceMeshInfo _FaceMeshInfo;
        public EdgeMeshInfo _EdgeMeshInfo;
    }

    public struct MetricSummary
    {
        public double _MaxMetric;
        public double _MinMetric;
        public double _AvgMetric;
        public double _StdDeviation;
    }

    /// <summary>
    /// The structured mesh of one box body: divisions per axis, element kind and order, and the id ranges it
    /// takes in its part's region mesh. Every count is computed from these.
    /// </summary>
    public class BodyMeshData
    {
        public uint BodyRefId;
        public uint PartId;
        public bool IsSolid;
        public bool Simplex;
        public bool Quadratic;
        public double ElementSize;
        public double[] Min = new double[3];
        public double[] Max = new double[3];
        public int[] N = new int[3];
        public uint[] FaceIds = new uint[6];
        public uint[] EdgeIds = new uint[12];
        public uint[] VertexIds = new uint[8];
        public long NodeOffset;
        public long ElemOffset;
        public long FaceElemOffset;
        public int InflationLayers;
        public List<uint> InflationFaces = new List<uint>();

        public BodyMeshData Copy()
        {
            BodyMeshData copy = (BodyMeshData)MemberwiseClone();
            copy.Min = (double[])Min.Clone();
            copy.Max = (double[])Max.Clone();
            copy.N = (int[])N.Clone();
            copy.FaceIds = (uint[])FaceIds.Clone();
            copy.EdgeIds = (uint[])EdgeIds.Clone();
            copy.VertexIds = (uint[])VertexIds.Clone();
            copy.InflationFaces = new List<uint>(InflationFaces);
            return copy;
        }

        private bool Flat(int axis)
        {
            return Max[axis] - Min[axis] <= 0.0;
        }

        private static void Others(int axis, out int b, out int c)
        {
            b = axis == 0 ? 1 : 0;
            c = axis == 2 ? 1 : 2;
        }

        public bool FaceReal(int f)
        {
            int a = f / 2;
            int b, c;
            Others(a, out b, out c);
            if (Flat(b) || Flat(c))
            {
                return false;
            }
            return !(Flat(a) && f % 2 == 1);
        }

        public bool EdgeReal(int e)
        {
            int a, b, sb, c, sc;
            ABrSurfaceBody.EdgeAxis(e, out a, out b, out sb, out c, out sc);
            return !Flat(a) && !(Flat(b) && sb == 1) && !(Flat(c) && sc == 1);
        }

        public bool VertexReal(int v)
        {
            for (int a = 0; a < 3; a++)
            {
                if (Flat(a) && ((v >> a) & 1) == 1)
                {
                    return false;
                }
            }
            return true;
        }

        public ulong FaceElems(int f)
        {
            if (!FaceReal(f))
            {
                return 0;
            }
            int b, c;
            Others(f / 2, out b, out c);
            return (ulong)N[b] * (ulong)N[c] * (Simplex ? 2UL : 1UL);
        }

        public ulong FaceNodes(int f, NodeTypeEnum type)
        {
            if (!FaceReal(f))
            {
                return 0;
            }
            int b, c;
            Others(f / 2, out b, out c);
            ulong nb = (ulong)N[b];
            ulong nc = (ulong)N[c];
            ulong corner = (nb + 1) * (nc + 1);
            ulong mid = Quadratic ? nb * (nc + 1) + (nb + 1) * nc + (Simplex ? nb * nc : 0) : 0;
            switch (type)
            {
                case NodeTypeEnum.NodeType_Corner:
                    return corner;
                case NodeTypeEnum.NodeType_Mid:
                    return mid;
                case NodeTypeEnum.NodeType_Shared:
                    return 2 * (nb + 1) + 2 * (nc + 1) - 4;
                case NodeTypeEnum.PRIMEREG_VERTEX_BOUND:
                    return 4;
                default:
                    return corner + mid;
            }
        }

        public int EdgeDivisions(int e)
        {
            return EdgeReal(e) ? N[e / 4] : 0;
        }

        public ulong EdgeNodes(int e, NodeTypeEnum type)
        {
            ulong n = (ulong)EdgeDivisions(e);
            ulong corner = n + 1;
            ulong mid = Quadratic ? n : 0;
            switch (type)
            {
                case NodeTypeEnum.NodeType_Corner:
                    return corner;
                case NodeTypeEnum.NodeType_Mid:
                    return mid;
                case NodeTypeEnum.NodeType_Shared:
                case NodeTypeEnum.PRIMEREG_VERTEX_BOUND:
                    return n > 0 ? 2UL : 1UL;
                default:
                    return corner + mid;
            }
        }

        public ulong CornerNodes
        {
            get
            {
                ulong all = 1;
                ulong interior = 1;
                for (int a = 0; a < 3; a++)
                {
                    all *= (ulong)(N[a] + 1);
                    interior *= (ulong)Math.Max(N[a] - 1, 0);
                }
                return IsSolid ? all : all - interior;
            }
        }

        public ulong MidNodes
        {
            get
            {
                if (!Quadratic)
                {
                    return 0;
                }
                ulong nx = (ulong)N[0], ny = (ulong)N[1], nz = (ulong)N[2];
                if (IsSolid)
                {
                    ulong edges = nx * (ny + 1) * (nz + 1) + (nx + 1) * ny * (nz + 1) + (nx + 1) * (ny + 1) * nz;
                    ulong faces = nx * ny * (nz + 1) + nx * (ny + 1) * nz + (nx + 1) * ny * nz;
                    return Simplex ? edges + faces + nx * ny * nz : edges;
                }
                ulong mid = 0;
                for (int f = 0; f < 6; f++)
                {
                    mid += FaceNodes(f, NodeTypeEnum.NodeType_Mid);
                }
                for (int e = 0; e < 12; e++)
                {
                    if (RealFacesOfEdge(e) > 1)
                    {
                        mid -= (ulong)EdgeDivisions(e) * (ulong)(RealFacesOfEdge(e) - 1);
                    }
                }
                return mid;
            }
        }

        private int RealFacesOfEdge(int e)
        {
            int count = 0;
            for (int f = 0; f < 6; f++)
            {
                if (FaceReal(f) && ABrSurfaceBody.FaceHasEdge(f, e))
                {
                    count++;
                }
            }
            return count;
        }

        public ulong SharedNodes
        {
            get
            {
                ulong shared = 0;
                for (int e = 0; e < 12; e++)
                {
                    if (EdgeReal(e))
                    {
                        shared += (ulong)(EdgeDivisions(e) - 1);
                    }
                }
                for (int v = 0; v < 8; v++)
                {
                    if (VertexReal(v))
                    {
                        shared++;
                    }
                }
                return shared;
            }
        }

        public ulong BoundaryNodes
        {
            get
            {
                if (!IsSolid)
                {
                    return SharedNodes;
                }
                ulong all = 1;
                ulong interior = 1;
                for (int a = 0; a < 3; a++)
                {
                    all *= (ulong)(N[a] + 1);
                    interior *= (ulong)Math.Max(N[a] - 1, 0);
                }
                return all - interior;
            }
        }

        public ulong InflationNodes
        {
            get
            {
                ulong nodes = 0;
                foreach (uint faceId in InflationFaces)
                {
                    int f = Array.IndexOf(FaceIds, faceId);
                    if (f >= 0)
                    {
                        nodes += FaceNodes(f, NodeTypeEnum.NodeType_Corner) * (ulong)InflationLayers;
                    }
                }
                return nodes;
            }
        }

        public ulong TotalNodes
        {
            get { return CornerNodes + MidNodes; }
        }

        public ulong VolElems
        {
            get { return IsSolid ? (ulong)N[0] * (ulong)N[1] * (ulong)N[2] * (Simplex ? 6UL : 1UL) : 0; }
        }

        public ulong FaceElemsTotal
        {
            get
            {
                ulong total = 0;
                for (int f = 0; f < 6; f++)
                {
                    total += FaceElems(f);
                }
                return total;
            }
        }

        /// <summary>
        /// Elements of the body: volume elements of a solid, shell elements of a sheet.
        /// </summary>
        public ulong Elements
        {
            get { return IsSolid ? VolElems : FaceElemsTotal; }
        }

        public ulong FaceElemIdStart(int f)
        {
            ulong start = 0;
            for (int i = 0; i < f; i++)
            {
                start += FaceElems(i);
            }
            return start;
        }

        public double Spacing(int axis)
        {
            return N[axis] > 0 ? (Max[axis] - Min[axis]) / N[axis] : 0.0;
        }

        /// <summary>
        /// The points of an edge's corner nodes, from its first vertex to its last.
        /// </summary>
        public IList<double[]> EdgePoints(int e)
        {
            int a, b, sb, c, sc;
            ABrSurfaceBody.EdgeAxis(e, out a, out b, out sb, out c, out sc);
            List<double[]> points = new List<double[]>();
            int n = EdgeDivisions(e);
            for (int i = 0; i <= n; i++)
            {
                double[] p = new double[3];
                p[a] = Min[a] + i * Spacing(a);
                p[b] = sb == 0 ? Min[b] : Max[b];
                p[c] = sc == 0 ? Min[c] : Max[c];
                points.Add(p);
            }
            return points;
        }

        /// <summary>
        /// The quality metric of the body's elements (all elements of a structured box grid have the same shape).
        /// </summary>
        public double Metric(OblaLio.MetricTypeEnum metricType)
        {
            List<double> sizes = new List<double>();
            for (int a = 0; a < 3; a++)
            {
                if (N[a] > 0)
                {
                    sizes.Add(Spacing(a));
                }
            }
            if (!IsSolid && sizes.Count == 3)
            {
                // a closed sheet: the elements lie on faces, use the two smallest spacings as a face's sides
                sizes.Sort();
                sizes.RemoveAt(2);
            }
            if (sizes.Count == 0)
            {
                return 0.0;
            }
            double min = sizes.Min();
            double max = sizes.Max();
            double aspect = min > 0 ? max / min : 0.0;
            double skew = 0.0;
            if (Simplex)
            {
                // right triangles (or tets with right-triangle faces): equiangle skewness of the worst face
                for (int i = 0; i < sizes.Count; i++)
                {
                    for (int j = i + 1; j < sizes.Count; j++)
                    {
                        double small = Math.Atan(Math.Min(sizes[i], sizes[j]) / Math.Max(sizes[i], sizes[j])) * 180.0 / Math.PI;
                        skew = Math.Max(skew, Math.Max((90.0 - 60.0) / 120.0, (60.0 - small) / 60.0));
                    }
                }
                double longest = Math.Sqrt(sizes.Sum(s => s * s));
                aspect = min > 0 ? longest / min : 0.0;
            }
            switch (metricType)
            {
                case OblaLio.MetricTypeEnum.Skewness:
                    return skew;
                case OblaLio.MetricTypeEnum.AspectRatio:
                    return aspect;
                default:
                    return 1.0 - skew;
            }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(BodyRefId);
            writer.Write(PartId);
            writer.Write(IsSolid);
            writer.Write(Simplex);
            writer.Write(Quadratic);
            writer.Write(ElementSize);
            for (int a = 0; a < 3; a++)
            {
                writer.Write(Min[a]);
                writer.Write(Max[a]);
                writer.Write(N[a]);
            }
            foreach (uint id in FaceIds.Concat(EdgeIds).Concat(VertexIds))
            {
                writer.Write(id);
            }
            writer.Write(InflationLayers);
            writer.Write(InflationFaces.Count);
            foreach (uint id in InflationFaces)
            {
                writer.Write(id);
            }
        }

        public static BodyMeshData Read(BinaryReader reader)
        {
            BodyMeshData data = new BodyMeshData
            {
                BodyRefId = reader.ReadUInt32(),
                PartId = reader.ReadUInt32(),
                IsSolid = reader.ReadBoolean(),
                Simplex = reader.ReadBoolean(),
                Quadratic = reader.ReadBoolean(),
                ElementSize = reader.ReadDouble()
            };
            for (int a = 0; a < 3; a++)
            {
                data.Min[a] = reader.ReadDouble();
                data.Max[a] = reader.ReadDouble();
                data.N[a] = reader.ReadInt32();
            }
            for (int i = 0; i < 6; i++)
            {
                data.FaceIds[i] = reader.ReadUInt32();
            }
            for (int i = 0; i < 12; i++)
            {
                data.EdgeIds[i] = reader.ReadUInt32();
            }
            for (int i = 0; i < 8; i++)
            {
                data.VertexIds[i] = reader.ReadUInt32();
            }
            data.InflationLayers = reader.ReadInt32();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                data.InflationFaces.Add(reader.ReadUInt32());
            }
            return data;
        }
    }

    public interface IPrincipalRegionMesh
    {
        ulong NumNodes();
        ulong NumVolElem();
        ulong NumFaceElem();
        ulong NumEdgeElem();
        ulong NumNodesByType(NodeTypeEnum type);
        ulong NumVolElemByType(VolElemTypeEnum type);
        ulong NumFaceElemByType(FaceElemTypeEnum type);
        ulong NumEdgeElemByType(EdgeElemTypeEnum type);
    }

    /// <summary>
    /// The mesh of one body, or (face index 0..5) of one of its faces: the face's nodes and surface elements.
    /// </summary>
    public class PrincipalRegionMesh : IPrincipalRegionMesh
    {
        private readonly BodyMeshData _body;
        private readonly int _face;

        /// <param name="body">The body's mesh; null for a body of the part that has no mesh, which counts zero.</param>
        public PrincipalRegionMesh(BodyMeshData body, int face = -1)
        {
            _body = body;
            _face = face;
        }

        public ulong NumNodes()
        {
            return _body == null ? 0 : _face >= 0 ? _body.FaceNodes(_face, NodeTypeEnum.NodeType_Total) : _body.TotalNodes;
        }

        public ulong NumVolElem()
        {
            return _body == null || _face >= 0 ? 0 : _body.VolElems;
        }

        public ulong NumFaceElem()
        {
            return _body == null ? 0 : _face >= 0 ? _body.FaceElems(_face) : _body.FaceElemsTotal;
        }

        public ulong NumEdgeElem()
        {
            return 0;
        }

        public ulong NumNodesByType(NodeTypeEnum type)
        {
            if (_body == null)
            {
                return 0;
            }
            if (_face >= 0)
            {
                return _body.FaceNodes(_face, type);
            }
            switch (type)
            {
                case NodeTypeEnum.NodeType_Corner:
                    return _body.CornerNodes;
                case NodeTypeEnum.NodeType_Mid:
                    return _body.MidNodes;
                case NodeTypeEnum.NodeType_Shared:
                    return _body.SharedNodes;
                case NodeTypeEnum.PRIMEREG_VERTEX_BOUND:
                    return (ulong)Enumerable.Range(0, 8).Count(_body.VertexReal);
                default:
                    return _body.TotalNodes;
            }
        }

        public ulong NumVolElemByType(VolElemTypeEnum type)
        {
            switch (type)
            {
                case VolElemTypeEnum.VolElemType_Total:
                    return NumVolElem();
                case VolElemTypeEnum.VolElemType_Tet:
                    return _body.Simplex ? NumVolElem() : 0;
                case VolElemTypeEnum.VolElemType_Hex:
                    return _body.Simplex ? 0 : NumVolElem();
                default:
                    return 0;
            }
        }

        public ulong NumFaceElemByType(FaceElemTypeEnum type)
        {
            switch (type)
            {
                case FaceElemTypeEnum.FaceElemType_Total:
                    return NumFaceElem();
                case FaceElemTypeEnum.FaceElemType_Tri:
                    return _body.Simplex ? NumFaceElem() : 0;
                case FaceElemTypeEnum.FaceElemType_Quad:
                    return _body.Simplex ? 0 : NumFaceElem();
                default:
                    return 0;
            }
        }

        public ulong NumEdgeElemByType(EdgeElemTypeEnum type)
        {
            return 0;
        }
    }

    public interface IRegionMeshDisplay
    {
        IAnsPointDataColl GetEdgeSizingAnnotation(uint edgeRefId);
    }

    public interface IRegionMesh
    {
        IRegionMeshDisplay RegionMeshDisplay { get; }

        bool IsEmptyMesh();
        void NumNodesByRef(uint refId, NodeTypeEnum type, out ulong numNodes);
        void GetFaceElemIdListByRef(uint refId, FaceElemTypeEnum type, out IAnsMINTColl elemIds);
        IPrincipalRegionMesh GetPrincipalRegionMesh(uint refId);
        void WriteLogFile(string fileName, LogFileTypeEnum fileType);
    }

    /// <summary>
    /// The mesh of one part: the meshes of its bodies, numbered one after the other.
    /// </summary>
    public class RegionMesh : IRegionMesh, IRegionMeshDisplay
    {
        private readonly SortedDictionary<uint, BodyMeshData> _bodies = new SortedDictionary<uint, BodyMeshData>();

        public RegionMesh(uint partId)
        {
            PartId = partId;
            LogDirectory = Path.GetTempPath();
        }

        public uint PartId { get; private set; }

        public string PartName { get; set; }

        public string LogDirectory { get; set; }

        public RegionMeshConfig Config { get; set; }

        public IEnumerable<BodyMeshData> Bodies
        {
            get { return _bodies.Values; }
        }

        public IRegionMeshDisplay RegionMeshDisplay
        {
            get { return this; }
        }

        public void SetBody(BodyMeshData body)
        {
            _bodies[body.BodyRefId] = body;
            Renumber();
        }

        public bool RemoveBody(uint bodyRefId)
        {
            bool removed = _bodies.Remove(bodyRefId);
            Renumber();
            return removed;
        }

        public BodyMeshData FindBody(uint bodyRefId)
        {
            BodyMeshData body;
            return _bodies.TryGetValue(bodyRefId, out body) ? body : null;
        }

        private void Renumber()
        {
            long nodes = 0;
            long elems = 0;
            long faceElems = 0;
            foreach (BodyMeshData body in _bodies.Values)
            {
                body.NodeOffset = nodes;
                body.ElemOffset = elems;
                body.FaceElemOffset = faceElems;
                nodes += (long)body.TotalNodes;
                elems += (long)body.Elements;
                faceElems += (long)body.FaceElemsTotal;
            }
        }

        /// <summary>
        /// Finds the body mesh holding a reference id and what the id is in it.
        /// </summary>
        public bool TryFind(uint refId, out BodyMeshData body, out ABrTopoKind kind, out int index)
        {
            foreach (BodyMeshData b in _bodies.Values)
            {
                body = b;
                if (b.BodyRefId == refId)
                {
                    kind = ABrTopoKind.Body;
                    index = -1;
                    return true;
                }
                if ((index = Array.IndexOf(b.FaceIds, refId)) >= 0)
                {
                    kind = ABrTopoKind.Face;
                    return true;
                }
                if ((index = Array.IndexOf(b.EdgeIds, refId)) >= 0)
                {
                    kind = ABrTopoKind.Edge;
                    return true;
                }
                if ((index = Array.IndexOf(b.VertexIds, refId)) >= 0)
                {
                    kind = ABrTopoKind.Vertex;
                    return true;
                }
            }
            body = null;
            kind = ABrTopoKind.None;
            index = -1;
            return false;
        }

        public bool IsEmptyMesh()
        {
            return NumNodes() == 0;
        }

        public ulong NumNodes()
        {
            return (ulong)_bodies.Values.Sum(b => (decimal)b.TotalNodes);
        }

        public ulong NumVolElem()
        {
            return (ulong)_bodies.Values.Sum(b => (decimal)b.VolElems);
        }

        public ulong NumFaceElem()
        {
            return (ulong)_bodies.Values.Sum(b => (decimal)b.FaceElemsTotal);
        }

        public ulong NumElements()
        {
            return (ulong)_bodies.Values.Sum(b => (decimal)b.Elements);
        }

        public void NumNodesByRef(uint refId, NodeTypeEnum type, out ulong numNodes)
        {
            numNodes = 0;
            BodyMeshData body;
            ABrTopoKind kind;
            int index;
            if (!TryFind(refId, out body, out kind, out index))
            {
                return;
            }
            switch (kind)
            {
                case ABrTopoKind.Body:
                    numNodes = new PrincipalRegionMesh(body).NumNodesByType(type);
                    break;
                case ABrTopoKind.Face:
                    numNodes = body.FaceNodes(index, type);
                    break;
                case ABrTopoKind.Edge:
                    numNodes = body.EdgeNodes(index, type);
                    break;
                case ABrTopoKind.Vertex:
                    numNodes = type == NodeTypeEnum.NodeType_Mid || !body.VertexReal(index) ? 0UL : 1UL;
                    break;
            }
        }

        public void GetFaceElemIdListByRef(uint refId, FaceElemTypeEnum type, out IAnsMINTColl elemIds)
        {
            AnsMINTColl ids = new AnsMINTColl();
            elemIds = ids;
            BodyMeshData body;
            ABrTopoKind kind;
            int index;
            if (!TryFind(refId, out body, out kind, out index))
            {
                return;
            }
            bool typeMatches = type == FaceElemTypeEnum.FaceElemType_Total ||
                               (type == FaceElemTypeEnum.FaceElemType_Tri && body.Simplex) ||
                               (type == FaceElemTypeEnum.FaceElemType_Quad && !body.Simplex);
            if (!typeMatches)
            {
                return;
            }
            long baseId = body.IsSolid ? body.FaceElemOffset : body.ElemOffset;
            for (int f = 0; f < 6; f++)
            {
                if ((kind == ABrTopoKind.Face && f != index) || (kind != ABrTopoKind.Face && kind != ABrTopoKind.Body))
                {
                    continue;
                }
                long start = baseId + (long)body.FaceElemIdStart(f);
                for (ulong k = 0; k < body.FaceElems(f); k++)
                {
                    ids.Add(start + (long)k + 1);
                }
            }
        }

        /// <summary>
        /// The principal mesh of a body, or of a face (its surface mesh); a body of the part without mesh counts zero.
        /// </summary>
        public IPrincipalRegionMesh GetPrincipalRegionMesh(uint refId)
        {
            BodyMeshData body = FindBody(refId);
            if (body != null)
            {
                return new PrincipalRegionMesh(body);
            }
            ABrTopoKind kind;
            int index;
            if (TryFind(refId, out body, out kind, out index) && kind == ABrTopoKind.Face)
            {
                return new PrincipalRegionMesh(body, index);
            }
            PmPart part = Config == null || Config.PartManager == null ? null : Config.PartManager.get_PartById(PartId) as PmPart;
            return part != null && part.FindBody(refId) != null ? new PrincipalRegionMesh(null) : null;
        }

        public IAnsPointDataColl GetEdgeSizingAnnotation(uint edgeRefId)
        {
            AnsPointDataColl points = new AnsPointDataColl();
            BodyMeshData body;
            ABrTopoKind kind;
            int index;
            if (TryFind(edgeRefId, out body, out kind, out index) && kind == ABrTopoKind.Edge)
            {
                foreach (double[] p in body.EdgePoints(index))
                {
                    points.Add(p[0], p[1], p[2]);
                }
            }
            return points;
        }

        /// <summary>
        /// Writes the part's mesh counts (and, detailed, the counts of every face and edge) as text.
        /// An empty file name writes RegionMesh_(part id).log in LogDirectory.
        /// </summary>
        public void WriteLogFile(string fileName, LogFileTypeEnum fileType)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Path.Combine(LogDirectory, string.Format(CultureInfo.InvariantCulture, "RegionMesh_{0}.log", PartId));
            }
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                WriteLog(writer, fileType);
            }
        }

        public void WriteLog(TextWriter writer, LogFileTypeEnum fileType)
        {
            writer.WriteLine("Region mesh of part {0} {1}", PartId, PartName);
            writer.WriteLine("Nodes: {0} Volume elements: {1} Face elements: {2}", NumNodes(), NumVolElem(), NumFaceElem());
            foreach (BodyMeshData body in _bodies.Values)
            {
                writer.WriteLine("Body {0} {1} divisions {2}x{3}x{4} size {5} nodes {6} (corner {7}, mid {8}) elements {9} {10}{11}",
                                 body.BodyRefId, body.IsSolid ? "solid" : "sheet", body.N[0], body.N[1], body.N[2],
                                 body.ElementSize.ToString(CultureInfo.InvariantCulture), body.TotalNodes, body.CornerNodes, body.MidNodes,
                                 body.Elements, body.IsSolid ? (body.Simplex ? "Tet" : "Hex") : (body.Simplex ? "Tri" : "Quad"),
                                 body.Quadratic ? " quadratic" : " linear");
                if (fileType != LogFileTypeEnum.LogFileType_Detailed)
                {
                    continue;
                }
                for (int f = 0; f < 6; f++)
                {
                    writer.WriteLine("  Face {0}: nodes {1} elements {2}", body.FaceIds[f],
                                     body.FaceNodes(f, NodeTypeEnum.NodeType_Total), body.FaceElems(f));
                }
                for (int e = 0; e < 12; e++)
                {
                    writer.WriteLine("  Edge {0}: nodes {1} elements {2}", body.EdgeIds[e],
                                     body.EdgeNodes(e, NodeTypeEnum.NodeType_Total), body.EdgeDivisions(e));
                }
            }
        }

        public RegionMesh Copy()
        {
            RegionMesh copy = new RegionMesh(PartId) { PartName = PartName, LogDirectory = LogDirectory, Config = Config };
            foreach (BodyMeshData body in _bodies.Values)
            {
                copy._bodies[body.BodyRefId] = body.Copy();
            }
            copy.Renumber();
            return copy;
        }
    }

    public interface IRegionMeshConfigEdit
    {
        void ClearMesh(bool keepPartMeshes);
    }

    public interface IRegionMeshConfigProperty
    {
        MetricSummary GetMeshMetricSummary(OblaLio.MetricTypeEnum metricType);
        MetricSummary GetMeshMetricSummaryByRefColl(IAnsDSRefDataColl refColl, OblaLio.MetricTypeEnum metricType);
    }

    public interface IRegionMeshConfig
    {
        uint Id { get; set; }
        IAssemblyDisplayMeshModProvider DisplayMeshProvider { get; set; }
        IRegionMeshConfigEdit RegionMeshConfigEdit { get; }
        IRegionMeshConfigProperty RegionMeshConfigProperty { get; }

        void SetPartManager(uint assemblyId, IPmPartMgr partManager);
        IRegionMesh GetRegionMesh(uint partId);
        HydraMeshInfo FillHydraMeshInfoByRefColl(IAnsDSRefDataColl refColl);
        ulong NumElements();
        ulong NumFaceElem();
        void WriteLogFile(string fileName, LogFileTypeEnum fileType);
        void SaveToFile(string fileName, MeshFileTypeEnum fileType);
    }

    /// <summary>
    /// The region meshes of an assembly, one per part.
    /// </summary>
    public class RegionMeshConfig : IRegionMeshConfig, IRegionMeshConfigEdit, IRegionMeshConfigProperty
    {
        private const string FileTag = "RMC1";
        private SortedDictionary<uint, RegionMesh> _meshes = new SortedDictionary<uint, RegionMesh>();

        public RegionMeshConfig()
        {
            LogDirectory = Path.GetTempPath();
            Singleton.Register(this);
        }

        private static HydraMeshMgr Singleton
        {
            get { return HydraMeshMgr.Current; }
        }

        public uint Id { get; set; }

        public IPmPartMgr PartManager { get; private set; }

        public IAssemblyDisplayMeshModProvider DisplayMeshProvider { get; set; }

        public string LogDirectory { get; set; }

        public IRegionMeshConfigEdit RegionMeshConfigEdit
        {
            get { return this; }
        }

        public IRegionMeshConfigProperty RegionMeshConfigProperty
        {
            get { return this; }
        }

        public IEnumerable<RegionMesh> Meshes
        {
            get { return _meshes.Values; }
        }

        public void SetPartManager(uint assemblyId, IPmPartMgr partManager)
        {
            PartManager = partManager;
        }

        /// <summary>
        /// The part's region mesh, or null when the part has no mesh. Throws for a part the part manager does not know.
        /// </summary>
        public IRegionMesh GetRegionMesh(uint partId)
        {
            RegionMesh mesh;
            if (_meshes.TryGetValue(partId, out mesh))
            {
                return mesh;
            }
            if (PartManager != null && PartManager.get_PartById(partId) == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "No part with id {0}.", partId));
            }
            return null;
        }

        public RegionMesh GetOrCreateRegionMesh(uint partId, string partName)
        {
            RegionMesh mesh;
            if (!_meshes.TryGetValue(partId, out mesh))
            {
                mesh = new RegionMesh(partId) { PartName = partName, LogDirectory = LogDirectory, Config = this };
                _meshes.Add(partId, mesh);
            }
            return mesh;
        }

        /// <summary>
        /// Removes a body's mesh; a part left without bodies loses its region mesh.
        /// </summary>
        public BodyMeshData RemoveBodyMesh(uint bodyRefId)
        {
            foreach (RegionMesh mesh in _meshes.Values.ToList())
            {
                BodyMeshData body = mesh.FindBody(bodyRefId);
                if (body != null)
                {
                    mesh.RemoveBody(bodyRefId);
                    if (!mesh.Bodies.Any())
                    {
                        _meshes.Remove(mesh.PartId);
                    }
                    return body;
                }
            }
            return null;
        }

        public bool TryFind(uint refId, out RegionMesh mesh, out BodyMeshData body, out ABrTopoKind kind, out int index)
        {
            foreach (RegionMesh m in _meshes.Values)
            {
                if (m.TryFind(refId, out body, out kind, out index))
                {
                    mesh = m;
                    return true;
                }
            }
            mesh = null;
            body = null;
            kind = ABrTopoKind.None;
            index = -1;
            return false;
        }

        public void ClearMesh(bool keepPartMeshes)
        {
            _meshes.Clear();
        }

        public ulong NumElements()
        {
            return (ulong)_meshes.Values.Sum(m => (decimal)m.NumElements());
        }

        public ulong NumFaceElem()
        {
            return (ulong)_meshes.Values.Sum(m => (decimal)m.NumFaceElem());
        }

        /// <summary>
        /// Sums the mesh infos of the referenced topologies: a body ref gives its nodes and elements (volume
        /// elements of a solid, shell elements of a sheet), a face ref its face elements, an edge ref its line elements.
        /// </summary>
        public HydraMeshInfo FillHydraMeshInfoByRefColl(IAnsDSRefDataColl refColl)
        {
            HydraMeshInfo info = new HydraMeshInfo();
            for (ulong i = 1; refColl != null && i <= refColl.Count; i++)
            {
                RegionMesh mesh;
                BodyMeshData body;
                ABrTopoKind kind;
                int index;
                if (!TryFind(refColl[i].m_id, out mesh, out body, out kind, out index))
                {
                    continue;
                }
                switch (kind)
                {
                    case ABrTopoKind.Body:
                        AddBody(ref info, body);
                        break;
                    case ABrTopoKind.Face:
                        AddNodes(ref info, body.FaceNodes(index, NodeTypeEnum.NodeType_Corner), body.FaceNodes(index, NodeTypeEnum.NodeType_Mid),
                                 body.FaceNodes(index, NodeTypeEnum.NodeType_Shared));
                        AddFaceElems(ref info, body, body.FaceElems(index), false);
                        break;
                    case ABrTopoKind.Edge:
                        ulong n = (ulong)body.EdgeDivisions(index);
                        AddNodes(ref info, body.EdgeNodes(index, NodeTypeEnum.NodeType_Corner), body.EdgeNodes(index, NodeTypeEnum.NodeType_Mid),
                                 body.EdgeNodes(index, NodeTypeEnum.NodeType_Shared));
                        info._EdgeMeshInfo._NumElements += n;
                        if (body.Quadratic)
                        {
                            info._EdgeMeshInfo._NumLine3 += n;
                        }
                        else
                        {
                            info._EdgeMeshInfo._NumLine2 += n;
                        }
                        break;
                    case ABrTopoKind.Vertex:
                        AddNodes(ref info, body.VertexReal(index) ? 1UL : 0UL, 0, 0);
                        break;
                }
            }
            return info;
        }

        private static void AddNodes(ref HydraMeshInfo info, ulong corner, ulong mid, ulong shared)
        {
            info._NodeMeshInfo._NumNodes += corner + mid;
            info._NodeMeshInfo._NumCornerNodes += corner;
            info._NodeMeshInfo._NumMidNodes += mid;
            info._NodeMeshInfo._NumSharedNodes += shared;
        }

        private static void AddFaceElems(ref HydraMeshInfo info, BodyMeshData body, ulong count, bool shell)
        {
            info._FaceMeshInfo._NumElements += count;
            if (body.Simplex)
            {
                if (shell)
                {
                    if (body.Quadratic) { info._FaceMeshInfo._NumTriShell6 += count; } else { info._FaceMeshInfo._NumTriShell3 += count; }
                }
                else
                {
                    if (body.Quadratic) { info._FaceMeshInfo._NumTri6 += count; } else { info._FaceMeshInfo._NumTri3 += count; }
                }
            }
            else
            {
                if (shell)
                {
                    if (body.Quadratic) { info._FaceMeshInfo._NumQuadShell8 += count; } else { info._FaceMeshInfo._NumQuadShell4 += count; }
                }
                else
                {
                    if (body.Quadratic) { info._FaceMeshInfo._NumQuad8 += count; } else { info._FaceMeshInfo._NumQuad4 += count; }
                }
            }
        }

        private static void AddBody(ref HydraMeshInfo info, BodyMeshData body)
        {
            AddNodes(ref info, body.CornerNodes, body.MidNodes, body.SharedNodes);
            info._NodeMeshInfo._NumBoundaryNodes += body.BoundaryNodes;
            info._NodeMeshInfo._NumInflationNodes += body.InflationNodes;
            if (body.IsSolid)
            {
                ulong count = body.VolElems;
                info._VolMeshInfo._NumElements += count;
                if (body.Simplex)
                {
                    if (body.Quadratic) { info._VolMeshInfo._NumTet10 += count; } else { info._VolMeshInfo._NumTet4 += count; }
                }
                else
                {
                    if (body.Quadratic) { info._VolMeshInfo._NumHex20 += count; } else { info._VolMeshInfo._NumHex8 += count; }
                }
            }
            else
            {
                AddFaceElems(ref info, body, body.FaceElemsTotal, true);
            }
        }

        public MetricSummary GetMeshMetricSummary(OblaLio.MetricTypeEnum metricType)
        {
            return Summarize(_meshes.Values.SelectMany(m => m.Bodies), metricType);
        }

        public MetricSummary GetMeshMetricSummaryByRefColl(IAnsDSRefDataColl refColl, OblaLio.MetricTypeEnum metricType)
        {
            List<BodyMeshData> bodies = new List<BodyMeshData>();
            for (ulong i = 1; refColl != null && i <= refColl.Count; i++)
            {
                RegionMesh mesh;
                BodyMeshData body;
                ABrTopoKind kind;
                int index;
                if (TryFind(refColl[i].m_id, out mesh, out body, out kind, out index) && !bodies.Contains(body))
                {
                    bodies.Add(body);
                }
            }
            return Summarize(bodies, metricType);
        }

        /// <summary>
        /// Minimum, maximum, element-weighted average and standard deviation of the metric over the bodies' elements.
        /// </summary>
        private static MetricSummary Summarize(IEnumerable<BodyMeshData> bodies, OblaLio.MetricTypeEnum metricType)
        {
            MetricSummary summary = new MetricSummary();
            double sum = 0.0;
            double sumSq = 0.0;
            double count = 0.0;
            bool first = true;
            foreach (BodyMeshData body in bodies)
            {
                double n = body.Elements;
                if (n <= 0)
                {
                    continue;
                }
                double value = body.Metric(metricType);
                summary._MinMetric = first ? value : Math.Min(summary._MinMetric, value);
                summary._MaxMetric = first ? value : Math.Max(summary._MaxMetric, value);
                first = false;
                sum += value * n;
                sumSq += value * value * n;
                count += n;
            }
            if (count > 0)
            {
                summary._AvgMetric = sum / count;
                summary._StdDeviation = Math.Sqrt(Math.Max(0.0, sumSq / count - summary._AvgMetric * summary._AvgMetric));
            }
            return summary;
        }

        /// <summary>
        /// Writes every part's region mesh log into one file. An empty name writes RegionMeshConfig_(id).log in LogDirectory.
        /// </summary>
        public void WriteLogFile(string fileName, LogFileTypeEnum fileType)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Path.Combine(LogDirectory, string.Format(CultureInfo.InvariantCulture, "RegionMeshConfig_{0}.log", Id));
            }
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine("Region mesh config {0}: {1} part meshes, {2} elements", Id, _meshes.Count, NumElements());
                foreach (RegionMesh mesh in _meshes.Values)
                {
                    mesh.WriteLog(writer, fileType);
                }
            }
        }

        /// <summary>
        /// Saves the meshes: MFT_Acmo as the binary form Load reads, MFT_Text as the detailed log.
        /// </summary>
        public void SaveToFile(string fileName, MeshFileTypeEnum fileType)
        {
            if (fileType == MeshFileTypeEnum.MFT_Text)
            {
                WriteLogFile(fileName, LogFileTypeEnum.LogFileType_Detailed);
                return;
            }
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
            {
                Write(writer);
            }
        }

        public void LoadFromFile(string fileName)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                Read(reader);
            }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(FileTag);
            writer.Write(Id);
            writer.Write(_meshes.Count);
            foreach (RegionMesh mesh in _meshes.Values)
            {
                writer.Write(mesh.PartId);
                writer.Write(mesh.PartName ?? string.Empty);
                List<BodyMeshData> bodies = mesh.Bodies.ToList();
                writer.Write(bodies.Count);
                foreach (BodyMeshData body in bodies)
                {
                    body.Write(writer);
                }
            }
        }

        public void Read(BinaryReader reader)
        {
            if (reader.ReadString() != FileTag)
            {
                throw new InvalidDataException("Not a region mesh file.");
            }
            reader.ReadUInt32();
            _meshes.Clear();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                uint partId = reader.ReadUInt32();
                RegionMesh mesh = GetOrCreateRegionMesh(partId, reader.ReadString());
                int bodies = reader.ReadInt32();
                for (int j = 0; j < bodies; j++)
                {
                    mesh.SetBody(BodyMeshData.Read(reader));
                }
            }
        }

        public SortedDictionary<uint, RegionMesh> Snapshot()
        {
            SortedDictionary<uint, RegionMesh> copy = new SortedDictionary<uint, RegionMesh>();
            foreach (KeyValuePair<uint, RegionMesh> pair in _meshes)
            {
                copy.Add(pair.Key, pair.Value.Copy());
            }
            return copy;
        }

        public void Restore(SortedDictionary<uint, RegionMesh> snapshot)
        {
            _meshes = new SortedDictionary<uint, RegionMesh>();
            foreach (KeyValuePair<uint, RegionMesh> pair in snapshot)
            {
                _meshes.Add(pair.Key, pair.Value.Copy());
            }
        }
    }

    public interface IHydraMeshMgr
    {
    }

    /// <summary>
    /// Keeps track of the region mesh configs made in the process.
    /// </summary>
    public class HydraMeshMgr : IHydraMeshMgr
    {
        private static HydraMeshMgr _current = new HydraMeshMgr();
        private readonly List<WeakReference> _configs = new List<WeakReference>();

        public HydraMeshMgr()
        {
            _current = this;
        }

        public static HydraMeshMgr Current
        {
            get { return _current; }
        }

        public void Register(RegionMeshConfig config)
        {
            _configs.RemoveAll(w => !w.IsAlive);
            _configs.Add(new WeakReference(config));
        }
    }
}
