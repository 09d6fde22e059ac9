// Stand-in for the OblaLio CAD host: topology and part references the plug-in keys its meshing state by. Not the real host.
namespace OblaLio.AnsysModelingInterfaces.ComponentReferences
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Kind of a topology a reference points at. Several spellings used by the plug-in are aliases; a body is the
    /// engine's region cell (its principal region mesh), so RegionCell is an alias of Body.
    /// </summary>
    public enum eTopologyType
    {
        Unknown = 0,
        Body = 1,
        Face = 2,
        Edge = 3,
        Vertex = 4,
        Beam = 5,
        Part = 7,
        RegionCell = Body,
        ModelerBody = Body,
        ModelerFace = Face,
        ModelerEdge = Edge,
        eTopologyType_Body = Body,
        eTopologyType_Face = Face,
        eTopologyType_Edge = Edge,
        eTopologyType_Vertex = Vertex,
        eTopologyType_RegionCell = RegionCell
    }

    public interface IAnsysTopologyReference
    {
        uint ReferenceId { get; }

        uint PartId { get; }

        eTopologyType TopologyType { get; }
    }

    public interface IAnsysPartReference
    {
        uint Id { get; }
    }

    /// <summary>
    /// A label naming a topology across sessions (here: the reference id and the part id).
    /// </summary>
    public interface IAnsysTopologyLabel
    {
        uint ReferenceId { get; }

        uint PartId { get; }
    }

    public interface IAnsysMeshUpdatedTopologyCollection
    {
        ICollection<IAnsysTopologyReference> Bodies { get; }

        ICollection<IAnsysTopologyReference> Faces { get; }

        ICollection<IAnsysTopologyReference> Edges { get; }

        ICollection<IAnsysTopologyReference> Vertices { get; }

        ICollection<IAnsysTopologyReference> Beams { get; }

        bool IsValid { get; }
    }

    /// <summary>
    /// The host's topology reference: equal when reference id, part id and type are equal.
    /// </summary>
    public class AnsysTopologyReference : IAnsysTopologyReference, IAnsysTopologyLabel
    {
        public AnsysTopologyReference(uint referenceId, uint partId, eTopologyType topologyType)
        {
            ReferenceId = referenceId;
            PartId = partId;
            TopologyType = topologyType;
        }

        public uint ReferenceId { get; private set; }

        public uint PartId { get; private set; }

        public eTopologyType TopologyType { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as AnsysTopologyReference;
            return other != null && other.ReferenceId == ReferenceId && other.PartId == PartId &&
                   other.TopologyType == TopologyType;
        }

        public override int GetHashCode()
        {
            return (int)(ReferenceId * 397) ^ (int)PartId ^ ((int)TopologyType << 24);
        }

        public override string ToString()
        {
            return TopologyType + " " + ReferenceId + " (part " + PartId + ")";
        }
    }

    /// <summary>
    /// The host's part reference: equal when the part ids are equal.
    /// </summary>
    public class AnsysPartReference : IAnsysPartReference
    {
        public AnsysPartReference(uint id, string name)
        {
            Id = id;
            Name = name;
        }

        public uint Id { get; private set; }

        public string Name { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as AnsysPartReference;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return (int)Id;
        }

        public override string ToString()
        {
            return "Part " + Id + " " + Name;
        }
    }
}
