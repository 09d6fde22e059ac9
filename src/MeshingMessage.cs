namespace LorlaLin
{
    using System.Collections.Generic;

    using AnsysInterfaces.MeshModeler;

    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// The meshing  message.
    /// </summary>
    public class MeshingMessage : IMeshingMessage
    {
        #region Fields

        /// <summary>
        /// The message
        /// </summary>
        private readonly string message;

        /// <summary>
        /// The debug message
        /// </summary>
        private readonly string debugMessage;

        /// <summary>
        /// The message type
        /// </summary>
        private readonly MeshMessageType statusMessageType;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingMessage"/> class.
        /// The  mesh message.
        /// </summary>
        /// <param name="msg">
        /// The msg.
        /// </param>
        public MeshingMessage(string msg)
            : this(msg, MeshMessageType.Information, new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingMessage"/> class.
        /// The  mesh message.
        /// </summary>
        /// <param name="msg"> The msg. </param>
        /// <param name="type"> The type. </param>
        public MeshingMessage(string msg, MeshMessageType type, ICollection<IAnsysTopologyReference> objects)
        {
            // Message and DebugMessage always start from the same string. No separate debug text
            // can be supplied.
            this.message = msg;
            this.debugMessage = msg;
            this.statusMessageType = type;
            // The caller's collection is stored by reference, so later changes the caller makes to
            // it show up in Objects. Null is stored as given.
            this.Objects = objects;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets Message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Gets DebugMessage.
        /// </summary>
        public string DebugMessage
        {
            get
            {
                return this.debugMessage;
            }
        }

        /// <summary>
        /// Gets MessageType.
        /// </summary>
        public MeshMessageType MessageType
        {
            get
            {
                return this.statusMessageType;
            }
        }

        /// <summary>
        /// Gets or sets Objects.
        /// </summary>
        public ICollection<IAnsysTopologyReference> Objects { get; set; }

        #endregion
    }
}
