// Stand-in for the Ansys meshing engine (COM interop): id, reference and point collections (1-based, as COM). Not the real engine.
using System;
using System.Collections.Generic;

namespace Ansys.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// A 1-based collection of unsigned ids.
    /// </summary>
    public interface IAnsUINTColl
    {
        uint Count { get; }

        uint this[uint index] { get; }

        void Add(uint value);
    }

    public class AnsUINTColl : IAnsUINTColl
    {
        private readonly List<uint> _items = new List<uint>();

        public AnsUINTColl()
        {
        }

        public AnsUINTColl(IEnumerable<uint> values)
        {
            _items.AddRange(values);
        }

        public uint Count
        {
            get { return (uint)_items.Count; }
        }

        public uint this[uint index]
        {
            get { return _items[(int)index - 1]; }
        }

        public void Add(uint value)
        {
            _items.Add(value);
        }
    }

    /// <summary>
    /// A list of integer data a mesh control holds (its DISP data slots).
    /// </summary>
    public interface ILongs
    {
        void Add(long value);
    }

    public class Longs : ILongs
    {
        private readonly List<long> _items = new List<long>();

        public int Count
        {
            get { return _items.Count; }
        }

        public long this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(long value)
        {
            _items.Add(value);
        }

        public Longs Copy()
        {
            Longs copy = new Longs();
            copy._items.AddRange(_items);
            return copy;
        }
    }
}

namespace Ansys.Common.Interop.idlDSLibrary
{
    /// <summary>
    /// Kind of topology a DS reference points at.
    /// </summary>
    public enum DSRefType
    {
        DS_REF_TYPE_NONE = 0,
        DS_REF_TYPE_VERTEX = 1,
        DS_REF_TYPE_EDGE = 2,
        DS_REF_TYPE_FACE = 3,
        DS_REF_TYPE_BODY = 4,
        DS_REF_TYPE_COMPOUND = 5,
        DSRefType_SE_WS_FB = 6,
        DSRefType_SE_WS_TB = 7
    }

    /// <summary>
    /// A reference to a topology: its reference id, a secondary id (the part id) and its kind.
    /// </summary>
    public struct DSRefData
    {
        public uint m_id;
        public uint m_secondaryId;
        public DSRefType m_type;
    }
}

namespace Ansys.Common.Interop.HydraMesh
{
    using Ansys.Common.Interop.idlDSLibrary;

    /// <summary>
    /// A 1-based collection of mesh entity ids (element or node ids).
    /// </summary>
    public interface IAnsMINTColl
    {
        ulong Count { get; }
    }

    public class AnsMINTColl : IAnsMINTColl
    {
        private readonly List<long> _items = new List<long>();

        public ulong Count
        {
            get { return (ulong)_items.Count; }
        }

        public void Add(long value)
        {
            _items.Add(value);
        }
    }

    /// <summary>
    /// A collection of DS references.
    /// </summary>
    public interface IAnsDSRefDataColl
    {
        ulong Count { get; }

        DSRefData this[ulong index] { get; }

        void Add(DSRefData refData);
    }

    public class AnsDSRefDataColl : IAnsDSRefDataColl
    {
        private readonly List<DSRefData> _items = new List<DSRefData>();

        public ulong Count
        {
            get { return (ulong)_items.Count; }
        }

        public DSRefData this[ulong index]
        {
            get { return _items[(int)index - 1]; }
        }

        public void Add(DSRefData refData)
        {
            _items.Add(refData);
        }
    }
}

namespace Ansys.Common.Interop.AnsStdObjects
{
    /// <summary>
    /// A point in model coordinates.
    /// </summary>
    public struct AnsPointData
    {
        public double _X;
        public double _Y;
        public double _Z;
    }

    /// <summary>
    /// A 1-based collection of points.
    /// </summary>
    public interface IAnsPointDataColl
    {
        ulong Count { get; }

        AnsPointData this[ulong index] { get; }

        void Clear();
    }

    public class AnsPointDataColl : IAnsPointDataColl
    {
        private readonly List<AnsPointData> _items = new List<AnsPointData>();

        public ulong Count
        {
            get { return (ulong)_items.Count; }
        }

        public AnsPointData this[ulong index]
        {
            get { return _items[(int)index - 1]; }
        }

        public void Add(double x, double y, double z)
        {
            _items.Add(new AnsPointData { _X = x, _Y = y, _Z = z });
        }

        public void Clear()
        {
            _items.Clear();
        }
    }
}
