/*
 * Represents one meshing message, tied to the topology references it names, and lets listeners
 * learn when that message is repaired. A parent message list creates these items. Update raises
 * ItemRepaired to subscribers and, when asked to remove, hands the item back to the parent to take
 * it off its list.
 */
using AnsysInterfaces.MeshModeler;
using OblaLio;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorlaLin
{
	public class DynamicMeshMessageItem : IDynamicMeshMessage, IMeshingMessage, IEqualityComparer<IMeshingMessage>
	{
		private readonly IDynamicMeshRepairMessages _parent;

		private readonly string message;

		private readonly string debugMessage;

		private readonly MeshMessageType statusMessageType;

		public ICollection<IAnsysTopologyReference> Objects { get; set; }

		public string Message
		{
			get
			{
				return message;
			}
		}

		public string DebugMessage
		{
			get
			{
				return debugMessage;
			}
		}

		public MeshMessageType MessageType
		{
			get
			{
				return statusMessageType;
			}
		}

		public event DynamicMessageHandler ItemRepaired;

		public DynamicMeshMessageItem(IDynamicMeshRepairMessages parent, string msg) : this(parent, msg, MeshMessageType.Info, new Collection<IAnsysTopologyReference>())
		{
		}

		/// <summary>
		/// The debug text is set to the same string as the message.
		/// </summary>
		public DynamicMeshMessageItem(IDynamicMeshRepairMessages parent, string msg, MeshMessageType type, ICollection<IAnsysTopologyReference> objects)
		{
			_parent = parent;
			message = msg;
			debugMessage = msg;
			statusMessageType = type;
			Objects = objects;
		}

		/// <summary>
		/// The handler stays attached only until the subscriber raises Disposed, which detaches it.
		/// </summary>
		public void HandleItemRepaired(INotifyDisposed subscriber, DynamicMessageHandler handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);
			ItemRepaired += handler;
			subscriber.Disposed += delegate
			{
				ItemRepaired -= handler;
			};
		}

		/// <summary>
		/// Subscribers are notified before the parent removes the item, so they can still see it in
		/// the list.
		/// </summary>
		public void Update(bool remove)
		{
			if (this.ItemRepaired != null)
			{
				this.ItemRepaired(this, new DynamicMessageEventArgs(this, remove));
			}
			if (remove)
			{
				_parent.RemoveMessage(this);
			}
		}

		/// <summary>
		/// Two messages match when their text and type are equal and their object collections hold
		/// the same references, ignoring order and repeats.
		/// </summary>
		public bool Equals(IMeshingMessage x, IMeshingMessage y)
		{
			if (!x.Message.Equals(y.Message))
			{
				return false;
			}
			if (!x.MessageType.Equals(y.MessageType))
			{
				return false;
			}
			if (!new HashSet<IAnsysTopologyReference>(x.Objects).SetEquals(y.Objects))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes only the text, so items that Equals treats as equal share a hash.
		/// </summary>
		public int GetHashCode(IMeshingMessage obj)
		{
			return obj.Message.GetHashCode();
		}
	}
}
