// Stand-in for the OblaLio CAD host: mesh-modeler contract interfaces the plug-in implements or is handed (messages, results, control collections). Not the real host.
namespace AnsysInterfaces.MeshModeler
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using OblaLio;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    public enum MeshMessageType
    {
        Info = 0,
        Warning = 1,
        Error = 2,
        Busy = 3,
        Information = Info,
        Failure = Error
    }

    public interface IMeshingMessage
    {
        string Message { get; }

        string DebugMessage { get; }

        MeshMessageType MessageType { get; }

        ICollection<IAnsysTopologyReference> Objects { get; }
    }

    public interface IMeshingResults
    {
        bool Success { get; }

        int Count { get; }

        IMeshingMessage this[int index] { get; }

        void AddMessage(IMeshingMessage msg);

        void AddMessage(string msg);

        void AddMeshUpdateInfo(TimeSpan time);
    }

    /// <summary>
    /// A message whose listed topologies can be repaired; it is dropped when all of them are.
    /// </summary>
    public interface IDynamicMeshMessage : IMeshingMessage
    {
        void Update(bool remove);
    }

    public interface IDynamicMeshRepairMessages
    {
        bool HasErrors { get; }

        ObservableCollection<IMeshingMessage> Messages { get; }

        void HandleMessageAdded(INotifyDisposed subscriber, DynamicMessageHandler handler);

        void RemoveMessage(IDynamicMeshMessage message);

        void RepairedTopolgy(ICollection<IAnsysTopologyReference> repairedTopos, Ansys.Common.Interop.AnsMeshingDriver.IMeshingState meshState);

        void UpdateMessages(Ansys.Common.Interop.AnsMeshingDriver.IMeshingState meshState);
    }

    public delegate void DynamicMessageHandler(object sender, DynamicMessageEventArgs e);

    public class DynamicMessageEventArgs : EventArgs
    {
        public DynamicMessageEventArgs(IDynamicMeshMessage message, bool removed)
        {
            Messages = new List<IDynamicMeshMessage> { message };
            Removed = removed;
        }

        public DynamicMessageEventArgs(IList<IDynamicMeshMessage> messages)
        {
            Messages = messages ?? new List<IDynamicMeshMessage>();
            Removed = false;
        }

        /// <summary>
        /// The messages the event is about (one for a repair, the new ones for an addition).
        /// </summary>
        public IList<IDynamicMeshMessage> Messages { get; private set; }

        /// <summary>
        /// True when the message was removed because all its topologies were repaired.
        /// </summary>
        public bool Removed { get; private set; }
    }

    /// <summary>
    /// Mapped-face control input: the faces and their corner, end and side vertices.
    /// </summary>
    public interface IMapMeshingCollection
    {
        ICollection<IAnsysTopologyReference> FaceStyleFaces { get; }

        ICollection<IAnsysTopologyReference> FaceStyleCorners { get; }

        ICollection<IAnsysTopologyReference> FaceStyleEnds { get; }

        ICollection<IAnsysTopologyReference> FaceStyleSides { get; }
    }

    /// <summary>
    /// Inflation control input: target bodies and boundary faces.
    /// </summary>
    public interface IBoundaryLayersControlCollection
    {
        ICollection<IAnsysTopologyReference> InflationBoundaries { get; }

        ICollection<IAnsysTopologyReference> InflationTargets { get; }
    }

    /// <summary>
    /// Match control input: high and low side topologies and their axes.
    /// </summary>
    public interface IMatchControlCollection
    {
        ICollection<IAnsysTopologyReference> HighAnsysTopologyReferences { get; }

        ICollection<IAnsysTopologyReference> LowAnsysTopologyReferences { get; }

        ICollection<double> HighAxisCenter { get; }

        ICollection<double> LowAxisCenter { get; }

        ICollection<double> HighAxisZVZ { get; }

        ICollection<double> LowAxisZVZ { get; }

        ICollection<double> HighAxisZVX { get; }

        ICollection<double> LowAxisZVX { get; }
    }
}

namespace AnsysInterfaces.CAEInterface
{
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// What changed in the document since the last update: created, modified and deleted topologies.
    /// </summary>
    public interface IAnsysTopologyUpdateCollection
    {
        bool HasUpdates { get; }

        IAnsysMeshUpdatedTopologyCollection Created { get; }

        IAnsysMeshUpdatedTopologyCollection Modified { get; }

        IAnsysMeshUpdatedTopologyCollection Deleted { get; }
    }
}
