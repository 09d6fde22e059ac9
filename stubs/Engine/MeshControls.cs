// Stand-in for the Ansys meshing engine (COM interop): mesh controls handed to the driver. Not the real engine.
using System.Collections.Generic;
using Ansys.Common.Interop.AnsCoreObjects;
using Ansys.Common.Interop.DSObjectTypes;
using Ansys.Common.Interop.idlDSLibrary;

namespace Ansys.Common.Interop.DSObjectTypes
{
    public enum DSMeshControls
    {
        eDSNone = 0,
        eDSGlobalControls = 1,
        eDSElementSize = 2,
        eDSFaceStyleControls = 3,
        eDSInflationBLControls = 4,
        eDSMatchControls = 5
    }
}

namespace Ansys.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// A mesh control: a type, a subtype, integer, real and list data slots, and the topologies it applies to.
    /// </summary>
    public interface IAnsMeshControl
    {
        void SetType(DSMeshControls type);
        void SetSubType(int subType);
        void SetDataI4(int index, int value);
        void SetDataR8(int index, double value);
        object GetDataDISP(int index);
        void SetDataDISP(int index, object value);
        void AddReference(DSRefData refData);
        void AddTopology(uint partId, uint topoId);
    }

    public interface IAnsMeshControlColl
    {
        IAnsMeshControl CreateNewControl();
        void Clear();
    }

    public class AnsMeshControl : IAnsMeshControl
    {
        private readonly Dictionary<int, int> _ints = new Dictionary<int, int>();
        private readonly Dictionary<int, double> _reals = new Dictionary<int, double>();
        private readonly Dictionary<int, Longs> _lists = new Dictionary<int, Longs>();
        private readonly List<DSRefData> _references = new List<DSRefData>();
        private readonly List<KeyValuePair<uint, uint>> _topologies = new List<KeyValuePair<uint, uint>>();

        public DSMeshControls Type { get; private set; }

        public int SubType { get; private set; }

        public IList<DSRefData> References
        {
            get { return _references; }
        }

        public void SetType(DSMeshControls type)
        {
            Type = type;
        }

        public void SetSubType(int subType)
        {
            SubType = subType;
        }

        public void SetDataI4(int index, int value)
        {
            _ints[index] = value;
        }

        public void SetDataR8(int index, double value)
        {
            _reals[index] = value;
        }

        public int GetDataI4(int index)
        {
            int value;
            return _ints.TryGetValue(index, out value) ? value : 0;
        }

        public double GetDataR8(int index)
        {
            double value;
            return _reals.TryGetValue(index, out value) ? value : 0.0;
        }

        /// <summary>
        /// The list data of a slot (a copy the caller fills and sets back with SetDataDISP).
        /// </summary>
        public object GetDataDISP(int index)
        {
            Longs value;
            return _lists.TryGetValue(index, out value) ? value.Copy() : new Longs();
        }

        public void SetDataDISP(int index, object value)
        {
            Longs longs = value as Longs;
            if (longs != null)
            {
                _lists[index] = longs.Copy();
            }
        }

        public Longs GetList(int index)
        {
            Longs value;
            return _lists.TryGetValue(index, out value) ? value : new Longs();
        }

        public void AddReference(DSRefData refData)
        {
            _references.Add(refData);
        }

        public void AddTopology(uint partId, uint topoId)
        {
            _topologies.Add(new KeyValuePair<uint, uint>(partId, topoId));
        }
    }

    public class AnsMeshControlColl : IAnsMeshControlColl
    {
        private readonly List<AnsMeshControl> _controls = new List<AnsMeshControl>();

        public IEnumerable<AnsMeshControl> Controls
        {
            get { return _controls; }
        }

        public IAnsMeshControl CreateNewControl()
        {
            AnsMeshControl control = new AnsMeshControl();
            _controls.Add(control);
            return control;
        }

        public void Clear()
        {
            _controls.Clear();
        }
    }
}
