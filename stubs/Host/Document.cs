// Stand-in for the OblaLio CAD host: the in-memory document (parts, box bodies with faces/edges/vertices, beams, named selections) and its builder API. Not the real host.
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::AnsysModelingInterfaces.QueryAPI.QueryTypes;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;
    using OblaLio.Geometry;
    using OblaLio.ModelerAPI;

    /// <summary>
    /// A document object that the meshing engine knows by a reference id.
    /// </summary>
    public interface ITopologyObject
    {
        IAnsysTopologyReference TopologyReference { get; }
    }

    /// <summary>
    /// The document: owns every object, hands out object ids and reference ids (unique in the document; the root
    /// assembly is 1), and tells listeners (the model manager) when bodies come and go.
    /// Builder: <c>var doc = new Document(); var part = doc.AddPart("Part1"); var body = part.AddBoxBody(min, max);</c>
    /// </summary>
    public class Document
    {
        private readonly List<Part> _parts = new List<Part>();
        private readonly Dictionary<ObjectId, DocObject> _objectsById = new Dictionary<ObjectId, DocObject>();
        private readonly Dictionary<uint, DocObject> _objectsByReferenceId = new Dictionary<uint, DocObject>();
        private readonly Dictionary<string, IList<IEvaluation>> _namedSelections = new Dictionary<string, IList<IEvaluation>>();
        private long _nextObjectId = 1;
        private uint _nextReferenceId = 2;

        public Document()
        {
            RootAssemblyId = 1;
        }

        public uint RootAssemblyId { get; private set; }

        public event EventHandler<DocumentEventArgs> PartAdded;

        public event EventHandler<DocumentEventArgs> BodyAdded;

        public event EventHandler<DocumentEventArgs> BodyRemoved;

        public event EventHandler<DocumentEventArgs> ObjectModified;

        public IList<Part> Parts
        {
            get { return _parts; }
        }

        /// <summary>Named selections: name to the objects it holds.</summary>
        public IDictionary<string, IList<IEvaluation>> NamedSelections
        {
            get { return _namedSelections; }
        }

        public Part AddPart(string name)
        {
            var part = new Part(this, name, NewReferenceId());
            _parts.Add(part);
            Raise(PartAdded, part);
            return part;
        }

        public void AddNamedSelection(string name, IEnumerable<IEvaluation> members)
        {
            Argument.IsNotNull("name", name);
            IList<IEvaluation> list;
            if (!_namedSelections.TryGetValue(name, out list))
            {
                list = new List<IEvaluation>();
                _namedSelections.Add(name, list);
            }

            foreach (IEvaluation member in members ?? Enumerable.Empty<IEvaluation>())
            {
                if (member != null && !list.Contains(member))
                {
                    list.Add(member);
                }
            }
        }

        public DocObject GetObject(ObjectId id)
        {
            DocObject obj;
            return _objectsById.TryGetValue(id, out obj) ? obj : null;
        }

        public DocObject GetObject(Moniker moniker)
        {
            return moniker == null ? null : GetObject(moniker.Id);
        }

        public DocObject GetObjectByReferenceId(uint referenceId)
        {
            DocObject obj;
            return _objectsByReferenceId.TryGetValue(referenceId, out obj) ? obj : null;
        }

        public Part GetPart(uint partId)
        {
            return _parts.FirstOrDefault(p => p.ReferenceId == partId);
        }

        public ObjectId NewObjectId()
        {
            return new ObjectId(_nextObjectId++);
        }

        public uint NewReferenceId()
        {
            return _nextReferenceId++;
        }

        public void Register(DocObject obj)
        {
            _objectsById[obj.Id] = obj;
        }

        public void RegisterReference(uint referenceId, DocObject obj)
        {
            _objectsByReferenceId[referenceId] = obj;
        }

        public void OnBodyAdded(NominalBody body)
        {
            Raise(BodyAdded, body);
        }

        public void OnObjectModified(DocObject obj)
        {
            Raise(ObjectModified, obj);
        }

        public void OnObjectDeleted(DocObject obj)
        {
            foreach (NominalBody body in BodiesAt(obj))
            {
                Raise(BodyRemoved, body);
            }
        }

        private static IEnumerable<NominalBody> BodiesAt(DocObject obj)
        {
            var body = obj as NominalBody;
            if (body != null)
            {
                return new[] { body };
            }

            var part = obj as Part;
            return part != null ? part.Children.OfType<NominalBody>().ToList() : Enumerable.Empty<NominalBody>();
        }

        private void Raise(EventHandler<DocumentEventArgs> handler, DocObject obj)
        {
            if (handler != null)
            {
                handler(this, new DocumentEventArgs(obj));
            }
        }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(DocObject obj)
        {
            Object = obj;
        }

        public DocObject Object { get; private set; }
    }

    /// <summary>
    /// A part (design component) of the document: holds box bodies, beams, and mesh settings and controls.
    /// Its reference id is the part id the meshing engine knows.
    /// </summary>
    public class Part : DocObject, IPart
    {
        public Part(Document document, string name, uint partId)
            : base(document, null)
        {
            Name = name;
            ReferenceId = partId;
            document.RegisterReference(partId, this);
        }

        public string Name { get; private set; }

        /// <summary>The part id.</summary>
        public uint ReferenceId { get; private set; }

        public IAnsysPartReference PartReference
        {
            get { return new AnsysPartReference(ReferenceId, Name); }
        }

        /// <summary>The live bodies.</summary>
        public IList<NominalBody> Bodies
        {
            get { return Children.OfType<NominalBody>().Where(b => !b.IsDeleted).ToList(); }
        }

        /// <summary>Adds an axis-aligned box body (a solid, or a sheet body when isSolid is false).</summary>
        public NominalBody AddBoxBody(double[] min, double[] max, bool isSolid = true)
        {
            var body = new NominalBody(this, min, max, isSolid);
            Document.OnBodyAdded(body);
            return body;
        }

        /// <summary>Adds a straight beam from start to end.</summary>
        public Beam AddBeam(double[] start, double[] end)
        {
            return new Beam(this, start, end);
        }

        public ICollection<IEvaluation> GetEquivalentOccurrences(IEnumerable<IEvaluation> evaluations)
        {
            var result = new List<IEvaluation>();
            if (evaluations == null)
            {
                return result;
            }

            foreach (IEvaluation eval in evaluations)
            {
                IEvaluation equivalent = GetEquivalentOccurrence(eval);
                if (equivalent != null && !result.Contains(equivalent))
                {
                    result.Add(equivalent);
                }
            }

            return result;
        }

        public IEvaluation GetEquivalentOccurrence(IEvaluation evaluation)
        {
            return Occurrence.GetEquivalentOccurrence(this, evaluation);
        }
    }

    /// <summary>
    /// An axis-aligned box body. Topology order (the engine contract): faces 0 -X, 1 +X, 2 -Y, 3 +Y, 4 -Z, 5 +Z;
    /// edges 0-3 along X at (y,z) = (min,min),(max,min),(min,max),(max,max), 4-7 along Y at (x,z), 8-11 along Z at (x,y);
    /// vertices ix + 2*iy + 4*iz.
    /// </summary>
    public class NominalBody : DocObject, INominalBody, ITopologyObject
    {
        private readonly List<NominalFace> _faces = new List<NominalFace>();
        private readonly List<NominalEdge> _edges = new List<NominalEdge>();
        private readonly List<NominalVertex> _vertices = new List<NominalVertex>();

        /// <summary>Raised after a body was copied (the copy is already in the document).</summary>
        public static event EventHandler<NominalBodyCopiedEventArgs> NominalBodyCopied;

        public NominalBody(Part part, double[] min, double[] max, bool isSolid)
            : base(part)
        {
            Argument.IsNotNull("min", min);
            Argument.IsNotNull("max", max);
            if (min.Length != 3 || max.Length != 3)
            {
                throw new ArgumentException("A box needs three coordinates for min and max.");
            }

            Min = new double[3];
            Max = new double[3];
            for (int a = 0; a < 3; a++)
            {
                Min[a] = Math.Min(min[a], max[a]);
                Max[a] = Math.Max(min[a], max[a]);
            }

            Type = isSolid ? DesignBodyType.Solid : DesignBodyType.Sheet;
            ReferenceId = Document.NewReferenceId();
            TopologyReference = new AnsysTopologyReference(ReferenceId, part.ReferenceId, eTopologyType.Body);
            Document.RegisterReference(ReferenceId, this);

            for (int v = 0; v < 8; v++)
            {
                _vertices.Add(new NominalVertex(this, v));
            }

            for (int e = 0; e < 12; e++)
            {
                var edge = new NominalEdge(this, e);
                _edges.Add(edge);
                foreach (NominalVertex vertex in edge.EndVertices)
                {
                    vertex.EdgeList.Add(edge);
                }
            }

            for (int f = 0; f < 6; f++)
            {
                _faces.Add(new NominalFace(this, f));
            }

            foreach (NominalFace face in _faces)
            {
                foreach (NominalEdge edge in _edges.Where(e => e.Axis != face.Axis && e.SideOn(face.Axis) == face.Side))
                {
                    face.EdgeList.Add(edge);
                    edge.FaceList.Add(face);
                }

                foreach (NominalVertex vertex in face.EdgeList.SelectMany(e => e.EndVertices).Distinct())
                {
                    vertex.FaceList.Add(face);
                }
            }
        }

        public Part Part
        {
            get { return (Part)ParentObject; }
        }

        IPart INominalBody.Parent
        {
            get { return Part; }
        }

        public uint ReferenceId { get; private set; }

        public IAnsysTopologyReference TopologyReference { get; private set; }

        public DesignBodyType Type { get; private set; }

        public bool IsSolid
        {
            get { return Type == DesignBodyType.Solid; }
        }

        public double[] Min { get; private set; }

        public double[] Max { get; private set; }

        /// <summary>Length of the box diagonal.</summary>
        public double Diagonal
        {
            get { return Math.Sqrt(Enumerable.Range(0, 3).Sum(a => (Max[a] - Min[a]) * (Max[a] - Min[a]))); }
        }

        public IList<NominalFace> FaceList
        {
            get { return _faces; }
        }

        public IList<NominalEdge> EdgeList
        {
            get { return _edges; }
        }

        public IList<NominalVertex> Vertices
        {
            get { return _vertices; }
        }

        public ICollection<INominalFace> Faces
        {
            get { return _faces.Cast<INominalFace>().ToList(); }
        }

        public ICollection<INominalEdge> Edges
        {
            get { return _edges.Cast<INominalEdge>().ToList(); }
        }

        public uint[] FaceReferenceIds
        {
            get { return _faces.Select(f => f.ReferenceId).ToArray(); }
        }

        public uint[] EdgeReferenceIds
        {
            get { return _edges.Select(e => e.ReferenceId).ToArray(); }
        }

        public uint[] VertexReferenceIds
        {
            get { return _vertices.Select(v => v.ReferenceId).ToArray(); }
        }

        /// <summary>
        /// Copies the body into the same part (moved by the offset, if given): new faces, edges and vertices with new
        /// reference ids. Raises NominalBodyCopied with a map from each source face/edge/vertex to its copy.
        /// </summary>
        public NominalBody Copy(double[] offset = null)
        {
            var min = new double[3];
            var max = new double[3];
            for (int a = 0; a < 3; a++)
            {
                double d = offset != null && offset.Length > a ? offset[a] : 0.0;
                min[a] = Min[a] + d;
                max[a] = Max[a] + d;
            }

            NominalBody copy = Part.AddBoxBody(min, max, IsSolid);
            var map = new Dictionary<IEvaluation, IEvaluation>();
            for (int i = 0; i < _faces.Count; i++)
            {
                map.Add(_faces[i], copy._faces[i]);
            }

            for (int i = 0; i < _edges.Count; i++)
            {
                map.Add(_edges[i], copy._edges[i]);
            }

            for (int i = 0; i < _vertices.Count; i++)
            {
                map.Add(_vertices[i], copy._vertices[i]);
            }

            EventHandler<NominalBodyCopiedEventArgs> handler = NominalBodyCopied;
            if (handler != null)
            {
                handler(this, new NominalBodyCopiedEventArgs(this, copy, map));
            }

            return copy;
        }
    }

    public class NominalBodyCopiedEventArgs : EventArgs
    {
        public NominalBodyCopiedEventArgs(INominalBody nomBody, INominalBody copyBody, IDictionary<IEvaluation, IEvaluation> mapTable)
        {
            NomBody = nomBody;
            CopyBody = copyBody;
            MapTable = mapTable;
        }

        /// <summary>The source body.</summary>
        public INominalBody NomBody { get; private set; }

        /// <summary>The new body.</summary>
        public INominalBody CopyBody { get; private set; }

        /// <summary>Source face/edge/vertex to its copy.</summary>
        public IDictionary<IEvaluation, IEvaluation> MapTable { get; private set; }
    }

    /// <summary>
    /// A box face: on the min (side 0) or max (side 1) plane of an axis; index = 2 * axis + side.
    /// </summary>
    public class NominalFace : DocObject, INominalFace, ITopologyObject
    {
        private readonly List<NominalEdge> _edges = new List<NominalEdge>();

        public NominalFace(NominalBody body, int index)
            : base(body)
        {
            Axis = index / 2;
            Side = index % 2;
            ReferenceId = Document.NewReferenceId();
            TopologyReference = new AnsysTopologyReference(ReferenceId, body.Part.ReferenceId, eTopologyType.Face);
            Document.RegisterReference(ReferenceId, this);
        }

        public int Axis { get; private set; }

        public int Side { get; private set; }

        public uint ReferenceId { get; private set; }

        public IAnsysTopologyReference TopologyReference { get; private set; }

        public NominalBody Body
        {
            get { return (NominalBody)ParentObject; }
        }

        INominalBody INominalFace.Parent
        {
            get { return Body; }
        }

        public IList<NominalEdge> EdgeList
        {
            get { return _edges; }
        }

        public ICollection<INominalEdge> Edges
        {
            get { return _edges.Cast<INominalEdge>().ToList(); }
        }
    }

    /// <summary>
    /// A box edge along one axis; shared by the two faces that meet there. Its parent is the body.
    /// </summary>
    public class NominalEdge : DocObject, INominalEdge, ITopologyObject
    {
        private readonly List<NominalFace> _faces = new List<NominalFace>();
        private readonly int[] _sides = new int[3];

        public NominalEdge(NominalBody body, int index)
            : base(body)
        {
            Axis = index / 4;
            int k = index % 4;
            int[] others = OtherAxes(Axis);
            _sides[Axis] = -1;
            _sides[others[0]] = k % 2;
            _sides[others[1]] = k / 2;
            ReferenceId = Document.NewReferenceId();
            TopologyReference = new AnsysTopologyReference(ReferenceId, body.Part.ReferenceId, eTopologyType.Edge);
            Document.RegisterReference(ReferenceId, this);
            var ends = new NominalVertex[2];
            for (int end = 0; end < 2; end++)
            {
                int[] at = new int[3];
                for (int a = 0; a < 3; a++)
                {
                    at[a] = a == Axis ? end : _sides[a];
                }

                ends[end] = body.Vertices[at[0] + 2 * at[1] + 4 * at[2]];
            }

            EndVertices = ends;
            ModelerEdge = new ModelerEdge(ends[0].Point, ends[1].Point, new ModelerKey((int)ReferenceId));
        }

        /// <summary>Start (min end) and end (max end) vertex.</summary>
        public IList<NominalVertex> EndVertices { get; private set; }

        public ICollection<INominalVertex> GetEndPoints()
        {
            return EndVertices.Cast<INominalVertex>().ToList();
        }

        public int Axis { get; private set; }

        public uint ReferenceId { get; private set; }

        public IAnsysTopologyReference TopologyReference { get; private set; }

        public ModelerEdge ModelerEdge { get; private set; }

        public IList<NominalFace> FaceList
        {
            get { return _faces; }
        }

        public ICollection<INominalFace> Faces
        {
            get { return _faces.Cast<INominalFace>().ToList(); }
        }

        /// <summary>0 (min) or 1 (max) for the axes the edge does not run along, -1 for its own axis.</summary>
        public int SideOn(int axis)
        {
            return _sides[axis];
        }

        public static int[] OtherAxes(int axis)
        {
            return Enumerable.Range(0, 3).Where(a => a != axis).ToArray();
        }
    }

    /// <summary>
    /// A box corner (the host's edge point); index = ix + 2*iy + 4*iz.
    /// </summary>
    public class NominalVertex : DocObject, INominalVertex, IEdgePoint, ITopologyObject
    {
        public NominalVertex(NominalBody body, int index)
            : base(body)
        {
            Position = new[]
            {
                (index & 1) == 0 ? body.Min[0] : body.Max[0],
                (index & 2) == 0 ? body.Min[1] : body.Max[1],
                (index & 4) == 0 ? body.Min[2] : body.Max[2]
            };
            ReferenceId = Document.NewReferenceId();
            TopologyReference = new AnsysTopologyReference(ReferenceId, body.Part.ReferenceId, eTopologyType.Vertex);
            Document.RegisterReference(ReferenceId, this);
            EdgeList = new List<NominalEdge>();
            FaceList = new List<NominalFace>();
        }

        public double[] Position { get; private set; }

        public Point Point
        {
            get { return new Point(Position[0], Position[1], Position[2]); }
        }

        public IList<NominalEdge> EdgeList { get; private set; }

        public IList<NominalFace> FaceList { get; private set; }

        public ICollection<INominalEdge> AdjacentEdges
        {
            get { return EdgeList.Cast<INominalEdge>().ToList(); }
        }

        public ICollection<INominalFace> AdjacentFaces
        {
            get { return FaceList.Cast<INominalFace>().ToList(); }
        }

        public uint ReferenceId { get; private set; }

        public IAnsysTopologyReference TopologyReference { get; private set; }
    }

    /// <summary>
    /// A straight beam of a part, with one curve segment. Beam and segment share the beam's reference id.
    /// </summary>
    public class Beam : DocObject, IBeam, ITopologyObject
    {
        public Beam(Part part, double[] start, double[] end)
            : base(part)
        {
            Argument.IsNotNull("start", start);
            Argument.IsNotNull("end", end);
            Start = (double[])start.Clone();
            End = (double[])end.Clone();
            ReferenceId = Document.NewReferenceId();
            TopologyReference = new AnsysTopologyReference(ReferenceId, part.ReferenceId, eTopologyType.Beam);
            Document.RegisterReference(ReferenceId, this);
            Segment = new BeamSegment(this);
        }

        public double[] Start { get; private set; }

        public double[] End { get; private set; }

        public uint ReferenceId { get; private set; }

        public IAnsysTopologyReference TopologyReference { get; private set; }

        public BeamSegment Segment { get; private set; }
    }

    /// <summary>
    /// The curve segment of a beam.
    /// </summary>
    public class BeamSegment : DocObject, ISegment, ITopologyObject
    {
        public BeamSegment(Beam beam)
            : base(beam)
        {
        }

        public Beam Beam
        {
            get { return (Beam)ParentObject; }
        }

        public IAnsysTopologyReference TopologyReference
        {
            get { return Beam.TopologyReference; }
        }
    }

    public static class BeamReferenceHelper
    {
        /// <summary>The curve segment of a beam (false for a deleted or foreign beam).</summary>
        public static bool TryGetSegmentFromBeam(IBeam beam, out ISegment segment)
        {
            var b = beam as Beam;
            segment = b != null && !b.IsDeleted ? b.Segment : null;
            return segment != null;
        }
    }
}
