// Stand-in for the Ansys DS part manager and BRep (COM interop): assemblies, parts, box bodies, attributes. Not the real engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ansys.Common.Interop.AnsCoreObjects;
using Ansys.Common.Interop.AnsysBRep;
using Ansys.Common.Interop.AnsysBRepTypes;
using Ansys.Common.Interop.DSPartMgrTypes;

namespace Ansys.Common.Interop.AnsysBRepTypes
{
    public enum eABrTopoType
    {
        eABrSolidBody = 0,
        eABrSheetBody = 1,
        eABrWireBody = 2
    }
}

namespace Ansys.Common.Interop.AnsysBRep
{
    public interface IABrBRep
    {
        IABrSurfaceBodyColl Bodies { get; }
    }

    public interface IABrSurfaceBodyColl
    {
        uint Count { get; }

        IABrSurfaceBody this[uint index] { get; }
    }

    public interface IABrSurfaceBody
    {
        uint Id { get; }

        eABrTopoType Type { get; }
    }

    /// <summary>
    /// Kind of a BRep topology.
    /// </summary>
    public enum ABrTopoKind
    {
        None = 0,
        Part = 1,
        Body = 2,
        Face = 3,
        Edge = 4,
        Vertex = 5
    }

    /// <summary>
    /// A box body. Faces: 0 -X, 1 +X, 2 -Y, 3 +Y, 4 -Z, 5 +Z. Edges: 0-3 along X at (y,z) = (min,min),(max,min),
    /// (min,max),(max,max); 4-7 along Y at (x,z); 8-11 along Z at (x,y). Vertices: ix + 2*iy + 4*iz.
    /// The ids are the reference ids the host chose (the BRep id is the reference id).
    /// </summary>
    public class ABrSurfaceBody : IABrSurfaceBody
    {
        public ABrSurfaceBody(uint id, uint[] faceIds, uint[] edgeIds, uint[] vertexIds, double[] min, double[] max, bool isSolid)
        {
            if (faceIds == null || faceIds.Length != 6 || edgeIds == null || edgeIds.Length != 12 ||
                vertexIds == null || vertexIds.Length != 8 || min == null || min.Length != 3 || max == null || max.Length != 3)
            {
                throw new ArgumentException("A box body needs 6 face, 12 edge, 8 vertex ids and 3-component extents.");
            }
            Id = id;
            FaceIds = (uint[])faceIds.Clone();
            EdgeIds = (uint[])edgeIds.Clone();
            VertexIds = (uint[])vertexIds.Clone();
            Min = new double[3];
            Max = new double[3];
            for (int a = 0; a < 3; a++)
            {
                Min[a] = Math.Min(min[a], max[a]);
                Max[a] = Math.Max(min[a], max[a]);
            }
            IsSolid = isSolid;
        }

        public uint Id { get; private set; }

        public eABrTopoType Type
        {
            get { return IsSolid ? eABrTopoType.eABrSolidBody : eABrTopoType.eABrSheetBody; }
        }

        public bool IsSolid { get; private set; }

        public uint[] FaceIds { get; private set; }

        public uint[] EdgeIds { get; private set; }

        public uint[] VertexIds { get; private set; }

        public double[] Min { get; private set; }

        public double[] Max { get; private set; }

        public double Extent(int axis)
        {
            return Max[axis] - Min[axis];
        }

        /// <summary>
        /// The axis a face is normal to and its side (0 = min, 1 = max).
        /// </summary>
        public static void FaceAxis(int face, out int axis, out int side)
        {
            axis = face / 2;
            side = face % 2;
        }

        /// <summary>
        /// The axis an edge runs along and the two other axes with the edge's side on each.
        /// </summary>
        public static void EdgeAxis(int edge, out int axis, out int axisB, out int sideB, out int axisC, out int sideC)
        {
            axis = edge / 4;
            int idx = edge % 4;
            axisB = axis == 0 ? 1 : 0;
            axisC = axis == 2 ? 1 : 2;
            sideB = idx & 1;
            sideC = idx >> 1;
        }

        /// <summary>
        /// True if the face (by index) bounds the edge (by index).
        /// </summary>
        public static bool FaceHasEdge(int face, int edge)
        {
            int fa, fs, ea, b, sb, c, sc;
            FaceAxis(face, out fa, out fs);
            EdgeAxis(edge, out ea, out b, out sb, out c, out sc);
            if (fa == ea)
            {
                return false;
            }
            return (fa == b && fs == sb) || (fa == c && fs == sc);
        }

        public int IndexOfFace(uint refId)
        {
            return Array.IndexOf(FaceIds, refId);
        }

        public int IndexOfEdge(uint refId)
        {
            return Array.IndexOf(EdgeIds, refId);
        }

        public int IndexOfVertex(uint refId)
        {
            return Array.IndexOf(VertexIds, refId);
        }
    }

    public class ABrSurfaceBodyColl : IABrSurfaceBodyColl
    {
        private readonly List<ABrSurfaceBody> _bodies;

        public ABrSurfaceBodyColl(List<ABrSurfaceBody> bodies)
        {
            _bodies = bodies;
        }

        public uint Count
        {
            get { return (uint)_bodies.Count; }
        }

        public IABrSurfaceBody this[uint index]
        {
            get { return _bodies[(int)index - 1]; }
        }
    }

    /// <summary>
    /// The BRep of a part: its box bodies.
    /// </summary>
    public class ABrBRep : IABrBRep
    {
        private readonly List<ABrSurfaceBody> _bodies = new List<ABrSurfaceBody>();

        public IABrSurfaceBodyColl Bodies
        {
            get { return new ABrSurfaceBodyColl(_bodies); }
        }

        public IList<ABrSurfaceBody> BoxBodies
        {
            get { return _bodies; }
        }
    }
}

namespace Ansys.Common.Interop.DSPartMgrTypes
{
    public enum eEntityState
    {
        Active = 0,
        Inactive = 1,
        Ignore = 2
    }

    public enum eHollowSubassemblyFlag
    {
        Include_HollowSubassembly_And_Parts = 0,
        Ignore_HollowSubassembly_And_Parts = 1
    }

    public enum eComponentCoordSysFlag
    {
        Use_No_Coord_Sys = 0,
        Use_Coord_Sys = 1
    }

    public enum ePMAttributeType
    {
        eIntegerAttribute = 0,
        eDoubleAttribute = 1,
        eStringAttribute = 2
    }

    public enum eComponentPersistFlag
    {
        No = 0,
        Yes = 1
    }
}

namespace Ansys.Common.Interop.DSPartMgr
{
    public interface IPmComponent
    {
        uint Id { get; }

        int IsAssembly { get; }

        int IsMarked { get; set; }

        IPmComponentColl SubComponents { get; }
    }

    public interface IPmComponentColl
    {
        uint Count { get; }

        IPmComponent this[uint index] { get; }
    }

    public interface IPmAttribute
    {
        string String { get; set; }

        int IsPersistent { get; set; }
    }

    public interface IPmPart : IPmComponent
    {
        object BRep { get; }

        eEntityState EntityState { get; set; }

        uint GetReferenceId(uint topoId);

        IPmAttribute CreateAndAddAttribute(ePMAttributeType type, string name, uint topoId);
    }

    public interface IPmPartColl
    {
        uint Count { get; }

        IPmPart this[uint index] { get; }
    }

    public interface IPmAssembly : IPmComponent
    {
        IPmPartColl get_Parts(int flag);

        IAnsUINTColl GetPartIds(int flag);
    }

    public interface IPmAssemblyColl
    {
        uint Count { get; }

        IPmAssembly this[uint index] { get; }
    }

    public interface IPmPartMgr
    {
        IPmAssemblyColl Assemblies { get; }

        IPmAssembly get_AssemblyById(uint assemblyId);

        IPmPart get_PartById(uint partId);

        void SaveToFile(string fileName, int coordSysFlag, eEntityState state);
    }

    public class PmAttribute : IPmAttribute
    {
        public PmAttribute(ePMAttributeType type, string name, uint topoId)
        {
            Type = type;
            Name = name;
            TopoId = topoId;
            String = string.Empty;
        }

        public ePMAttributeType Type { get; private set; }

        public string Name { get; private set; }

        public uint TopoId { get; private set; }

        public string String { get; set; }

        public int IsPersistent { get; set; }
    }

    public class PmComponentColl : IPmComponentColl, IPmPartColl
    {
        private readonly List<IPmComponent> _items;

        public PmComponentColl(IEnumerable<IPmComponent> items)
        {
            _items = new List<IPmComponent>(items);
        }

        public uint Count
        {
            get { return (uint)_items.Count; }
        }

        public IPmComponent this[uint index]
        {
            get { return _items[(int)index - 1]; }
        }

        IPmPart IPmPartColl.this[uint index]
        {
            get { return (IPmPart)_items[(int)index - 1]; }
        }
    }

    /// <summary>
    /// A part: a BRep of box bodies; the BRep ids are the reference ids the host chose.
    /// </summary>
    public class PmPart : IPmPart
    {
        private readonly ABrBRep _brep = new ABrBRep();
        private readonly List<PmAttribute> _attributes = new List<PmAttribute>();

        public PmPart(uint id, string name)
        {
            Id = id;
            Name = name ?? string.Empty;
            EntityState = eEntityState.Active;
        }

        public uint Id { get; private set; }

        public string Name { get; set; }

        public int IsAssembly
        {
            get { return 0; }
        }

        public int IsMarked { get; set; }

        public IPmComponentColl SubComponents
        {
            get { return new PmComponentColl(new IPmComponent[0]); }
        }

        public object BRep
        {
            get { return _brep; }
        }

        public ABrBRep BoxBRep
        {
            get { return _brep; }
        }

        public eEntityState EntityState { get; set; }

        public IList<PmAttribute> Attributes
        {
            get { return _attributes; }
        }

        public uint GetReferenceId(uint topoId)
        {
            return topoId;
        }

        public IPmAttribute CreateAndAddAttribute(ePMAttributeType type, string name, uint topoId)
        {
            PmAttribute attribute = new PmAttribute(type, name, topoId);
            _attributes.Add(attribute);
            return attribute;
        }

        public void AddBoxBody(uint bodyRefId, uint[] faceRefIds, uint[] edgeRefIds, uint[] vertexRefIds,
                               double[] min, double[] max, bool isSolid)
        {
            RemoveBody(bodyRefId);
            _brep.BoxBodies.Add(new ABrSurfaceBody(bodyRefId, faceRefIds, edgeRefIds, vertexRefIds, min, max, isSolid));
        }

        public void RemoveBody(uint bodyRefId)
        {
            for (int i = _brep.BoxBodies.Count - 1; i >= 0; i--)
            {
                if (_brep.BoxBodies[i].Id == bodyRefId)
                {
                    _brep.BoxBodies.RemoveAt(i);
                }
            }
        }

        public ABrSurfaceBody FindBody(uint bodyRefId)
        {
            foreach (ABrSurfaceBody body in _brep.BoxBodies)
            {
                if (body.Id == bodyRefId)
                {
                    return body;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the body owning a topology (body, face, edge or vertex reference id) of this part.
        /// </summary>
        public bool TryFindTopology(uint refId, out ABrSurfaceBody body, out ABrTopoKind kind, out int index)
        {
            foreach (ABrSurfaceBody b in _brep.BoxBodies)
            {
                body = b;
                index = -1;
                if (b.Id == refId)
                {
                    kind = ABrTopoKind.Body;
                    return true;
                }
                if ((index = b.IndexOfFace(refId)) >= 0)
                {
                    kind = ABrTopoKind.Face;
                    return true;
                }
                if ((index = b.IndexOfEdge(refId)) >= 0)
                {
                    kind = ABrTopoKind.Edge;
                    return true;
                }
                if ((index = b.IndexOfVertex(refId)) >= 0)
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
    }

    public class PmAssembly : IPmAssembly
    {
        private readonly List<PmPart> _parts = new List<PmPart>();

        public PmAssembly(uint id)
        {
            Id = id;
        }

        public uint Id { get; private set; }

        public int IsAssembly
        {
            get { return 1; }
        }

        public int IsMarked { get; set; }

        public IList<PmPart> PartList
        {
            get { return _parts; }
        }

        public IPmComponentColl SubComponents
        {
            get { return new PmComponentColl(_parts.ConvertAll(p => (IPmComponent)p)); }
        }

        public IPmPartColl get_Parts(int flag)
        {
            return new PmComponentColl(_parts.ConvertAll(p => (IPmComponent)p));
        }

        public IAnsUINTColl GetPartIds(int flag)
        {
            return new AnsUINTColl(_parts.ConvertAll(p => p.Id));
        }
    }

    public class PmAssemblyColl : IPmAssemblyColl
    {
        private readonly List<PmAssembly> _items;

        public PmAssemblyColl(List<PmAssembly> items)
        {
            _items = items;
        }

        public uint Count
        {
            get { return (uint)_items.Count; }
        }

        public IPmAssembly this[uint index]
        {
            get { return _items[(int)index - 1]; }
        }
    }

    /// <summary>
    /// The DS part manager the host fills from its document: assemblies of parts of box bodies.
    /// </summary>
    public class PmPartMgr : IPmPartMgr
    {
        private readonly List<PmAssembly> _assemblies = new List<PmAssembly>();
        private readonly Dictionary<uint, PmPart> _parts = new Dictionary<uint, PmPart>();

        public IPmAssemblyColl Assemblies
        {
            get { return new PmAssemblyColl(new List<PmAssembly>(_assemblies)); }
        }

        public PmAssembly AddAssembly(uint assemblyId)
        {
            PmAssembly existing = FindAssembly(assemblyId);
            if (existing != null)
            {
                return existing;
            }
            PmAssembly assembly = new PmAssembly(assemblyId);
            _assemblies.Add(assembly);
            return assembly;
        }

        public PmPart AddPart(uint assemblyId, uint partId, string name)
        {
            PmAssembly assembly = AddAssembly(assemblyId);
            PmPart part;
            if (!_parts.TryGetValue(partId, out part))
            {
                part = new PmPart(partId, name);
                _parts.Add(partId, part);
            }
            if (!assembly.PartList.Contains(part))
            {
                assembly.PartList.Add(part);
            }
            return part;
        }

        public IPmAssembly get_AssemblyById(uint assemblyId)
        {
            return FindAssembly(assemblyId);
        }

        public IPmPart get_PartById(uint partId)
        {
            PmPart part;
            return _parts.TryGetValue(partId, out part) ? part : null;
        }

        public PmAssembly FindAssembly(uint assemblyId)
        {
            foreach (PmAssembly assembly in _assemblies)
            {
                if (assembly.Id == assemblyId)
                {
                    return assembly;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the part and body owning a reference id (a part id, or a body/face/edge/vertex id).
        /// </summary>
        public bool TryFindTopology(uint refId, out PmPart part, out ABrSurfaceBody body, out ABrTopoKind kind, out int index)
        {
            body = null;
            index = -1;
            if (_parts.TryGetValue(refId, out part))
            {
                kind = ABrTopoKind.Part;
                return true;
            }
            foreach (PmPart p in _parts.Values)
            {
                if (p.TryFindTopology(refId, out body, out kind, out index))
                {
                    part = p;
                    return true;
                }
            }
            part = null;
            kind = ABrTopoKind.None;
            return false;
        }

        /// <summary>
        /// Writes the marked assemblies (all when none is marked) with their parts, bodies and attributes as text.
        /// Parts whose state is Ignore are left out, and Inactive ones too unless Inactive is the state asked for.
        /// </summary>
        public void SaveToFile(string fileName, int coordSysFlag, eEntityState state)
        {
            List<PmAssembly> toSave = _assemblies.FindAll(a => a.IsMarked != 0);
            if (toSave.Count == 0)
            {
                toSave = new List<PmAssembly>(_assemblies);
            }
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine("PMDB 1 {0}", coordSysFlag);
                foreach (PmAssembly assembly in toSave)
                {
                    writer.WriteLine("ASSEMBLY {0} {1}", assembly.Id, assembly.IsMarked);
                    foreach (PmPart part in assembly.PartList)
                    {
                        if (part.EntityState == eEntityState.Ignore ||
                            (part.EntityState == eEntityState.Inactive && state != eEntityState.Inactive))
                        {
                            continue;
                        }
                        writer.WriteLine("PART {0} {1} {2}", part.Id, (int)part.EntityState, Escape(part.Name));
                        foreach (ABrSurfaceBody body in part.BoxBRep.BoxBodies)
                        {
                            writer.WriteLine("BODY {0} {1} {2} {3} {4} {5} {6}", body.Id, body.IsSolid ? 1 : 0,
                                             Join(body.Min), Join(body.Max), Join(body.FaceIds), Join(body.EdgeIds), Join(body.VertexIds));
                        }
                        foreach (PmAttribute attribute in part.Attributes)
                        {
                            writer.WriteLine("ATTR {0} {1} {2} {3} {4}", (int)attribute.Type, attribute.TopoId, attribute.IsPersistent,
                                             Escape(attribute.Name), Escape(attribute.String));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a file written by SaveToFile, replacing what this part manager holds.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            _assemblies.Clear();
            _parts.Clear();
            PmAssembly assembly = null;
            PmPart part = null;
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] tokens = line.Split(' ');
                switch (tokens[0])
                {
                    case "ASSEMBLY":
                        assembly = AddAssembly(uint.Parse(tokens[1], CultureInfo.InvariantCulture));
                        assembly.IsMarked = int.Parse(tokens[2], CultureInfo.InvariantCulture);
                        break;
                    case "PART":
                        part = AddPart(assembly.Id, uint.Parse(tokens[1], CultureInfo.InvariantCulture), Unescape(tokens[3]));
                        part.EntityState = (eEntityState)int.Parse(tokens[2], CultureInfo.InvariantCulture);
                        break;
                    case "BODY":
                        part.AddBoxBody(uint.Parse(tokens[1], CultureInfo.InvariantCulture), SplitUInts(tokens[5]), SplitUInts(tokens[6]),
                                        SplitUInts(tokens[7]), SplitDoubles(tokens[3]), SplitDoubles(tokens[4]), tokens[2] == "1");
                        break;
                    case "ATTR":
                        IPmAttribute attribute = part.CreateAndAddAttribute((ePMAttributeType)int.Parse(tokens[1], CultureInfo.InvariantCulture),
                                                                            Unescape(tokens[4]), uint.Parse(tokens[2], CultureInfo.InvariantCulture));
                        attribute.IsPersistent = int.Parse(tokens[3], CultureInfo.InvariantCulture);
                        attribute.String = Unescape(tokens[5]);
                        break;
                }
            }
        }

        private static string Join(double[] values)
        {
            return string.Join(",", Array.ConvertAll(values, v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        private static string Join(uint[] values)
        {
            return string.Join(",", Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture)));
        }

        private static double[] SplitDoubles(string token)
        {
            return Array.ConvertAll(token.Split(','), s => double.Parse(s, CultureInfo.InvariantCulture));
        }

        private static uint[] SplitUInts(string token)
        {
            return Array.ConvertAll(token.Split(','), s => uint.Parse(s, CultureInfo.InvariantCulture));
        }

        private static string Escape(string text)
        {
            return Uri.EscapeDataString(text ?? string.Empty);
        }

        private static string Unescape(string text)
        {
            return Uri.UnescapeDataString(text);
        }
    }

    /// <summary>
    /// The part manager class src creates to load a saved part manager.
    /// </summary>
    public class DSPartMgr : PmPartMgr
    {
    }
}
