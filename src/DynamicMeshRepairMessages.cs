/*
 * Collects meshing messages reported by the mesh state and withdraws them as the geometry they
 * mention gets repaired. UpdateMessages reads the mesh state's pending message records, turns them
 * into items, records which items mention each topology reference, and then clears the records.
 * RepairedTopolgy uses that reference-to-items map to strip repaired references from items,
 * notifying each affected item and dropping those left with no references. When this class adds
 * items itself, it detaches the list's own change handler, so subscribers get MessageAdded once
 * per batch rather than twice.
 */
using AnsysInterfaces.MeshModeler;
using Ansys.Common.Interop.AnsMeshingDriver;
using OblaLio;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;

namespace LorlaLin
{
	public class DynamicMeshRepairMessages : IDynamicMeshRepairMessages
	{
		private bool _hasErrors;

		private readonly ObservableCollection<IMeshingMessage> _messages = new ObservableCollection<IMeshingMessage>();

		/// <summary>
		/// Maps each topology reference to the messages that name it; UpdateMessages fills it and
		/// RepairedTopolgy trims it.
		/// </summary>
		private readonly IDictionary<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>> _topoMapToMessages = new Dictionary<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>>();

		private readonly IAnsysModelManager _modelManager;

		public bool HasErrors
		{
			get
			{
				return _hasErrors;
			}
		}

		public ObservableCollection<IMeshingMessage> Messages
		{
			get
			{
				return _messages;
			}
		}

		public event DynamicMessageHandler MessageAdded;

		public DynamicMeshRepairMessages(IAnsysModelManager modelManager)
		{
			_modelManager = modelManager;
			// Items added to the list from outside this class raise MessageAdded through this
			// handler.
			_messages.CollectionChanged += MessagesOnCollectionChanged;
		}

		private void MessagesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			if (MessageAdded != null && notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
			{
				DynamicMessageEventArgs e = new DynamicMessageEventArgs(notifyCollectionChangedEventArgs.NewItems.Cast<IDynamicMeshMessage>().ToList());
				this.MessageAdded(this, e);
			}
		}

		/// <summary>
		/// Returns null when id is at or past the count instead of indexing out of range.
		/// </summary>
		public IMeshingMessage GetMessage(int id)
		{
			if (id >= _messages.Count)
			{
				return null;
			}
			return _messages[id];
		}

		public void RemoveMessage(IDynamicMeshMessage message)
		{
			if (_messages.Contains(message))
			{
				_messages.Remove(message);
			}
		}

		public void RepairedTopolgy(ICollection<IAnsysTopologyReference> repairedTopos, IMeshingState meshState)
		{
			if (!_topoMapToMessages.Any())
			{
				return;
			}
			// A repaired body that the mesh state reports as failed also brings in its own failed
			// faces, so messages attached to those faces are checked too.
			HashSet<IAnsysTopologyReference> toposToCheck = new HashSet<IAnsysTopologyReference>();
			foreach (IAnsysTopologyReference ansysTopologyReference in repairedTopos)
			{
				toposToCheck.Add(ansysTopologyReference);
				uint referenceId = ansysTopologyReference.ReferenceId;
				if (ansysTopologyReference.TopologyType == eTopologyType.ModelerBody && meshState.isFailed(referenceId))
				{
					IAnsysTopologyReference bodyReference = _modelManager.QueryHelper.GetTopologyReferenceById(referenceId);
					INominalBody nominalBody = _modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyReference) as INominalBody;
					if (nominalBody != null)
					{
						foreach (INominalFace nominalFace in nominalBody.Faces)
						{
							IAnsysTopologyReference faceReference = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nominalFace);
							if (faceReference != null && meshState.isFailed(faceReference.ReferenceId))
							{
								toposToCheck.Add(faceReference);
							}
						}
					}
				}
			}
			IDictionary<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>> messagesToRemove = new Dictionary<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>>();
			IDictionary<IDynamicMeshMessage, bool> messageUpdates = new Dictionary<IDynamicMeshMessage, bool>();
			foreach (IAnsysTopologyReference key in toposToCheck)
			{
				ICollection<IDynamicMeshMessage> topoMessages;
				if (_topoMapToMessages.TryGetValue(key, out topoMessages))
				{
					foreach (IDynamicMeshMessage message in topoMessages)
					{
						// Info and Busy messages, and those without objects, are never shrunk or
						// removed, but they still receive an Update with remove set to false.
						bool isRepairable = message.Objects.Any() && message.MessageType != MeshMessageType.Info && message.MessageType != MeshMessageType.Busy;
						bool removeMessage = false;
						if (isRepairable && message.Objects.Remove(key))
						{
							removeMessage = (!message.Objects.Any());
						}
						// Keeps one verdict per message: the first is recorded and can only be
						// replaced by a removal. For a message on faces A and B when both are
						// repaired, A leaves {B} and records false, then B empties it and
						// overwrites the verdict with true.
						if (!messageUpdates.ContainsKey(message) || removeMessage)
						{
							messageUpdates[message] = removeMessage;
						}
						if (removeMessage)
						{
							if (!messagesToRemove.ContainsKey(key))
							{
								messagesToRemove.Add(key, new HashSet<IDynamicMeshMessage>());
							}
							messagesToRemove[key].Add(message);
						}
					}
				}
			}
			// Updates run after the scan so each message is notified once, with its final verdict.
			foreach (KeyValuePair<IDynamicMeshMessage, bool> update in messageUpdates)
			{
				update.Key.Update(update.Value);
			}
			// Removed messages are dropped from the reference map entry that emptied them and from
			// the list.
			foreach (KeyValuePair<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>> removal in messagesToRemove)
			{
				foreach (IDynamicMeshMessage item in removal.Value)
				{
					_topoMapToMessages[removal.Key].Remove(item);
					_messages.Remove(item);
				}
			}
		}

		public void UpdateMessages(IMeshingState meshState)
		{
			uint numberOfMessages = meshState.GetNumberofMessageInfo();
			// With no pending records nothing changes, and the mesh state's records are not
			// cleared.
			if (numberOfMessages == 0)
			{
				return;
			}
			HashSet<IDynamicMeshMessage> newMessages = new HashSet<IDynamicMeshMessage>();
			IDictionary<uint, IDynamicMeshMessage> groupedMessages = new Dictionary<uint, IDynamicMeshMessage>();
			// The type is declared outside the loop, so a severity outside the cases below keeps
			// the type of the previous record, starting from Info.
			MeshMessageType type = MeshMessageType.Info;
			// Records are read with one-based indices, from 1 up to the count.
			for (uint i = 1; i <= numberOfMessages; i++)
			{
				MeshingMessageInfo messageInfo = meshState.GetMessageInfoByIndex(i);
				switch (messageInfo._MessageSeverity)
				{
				case MessageSeverity.Info:
				case MessageSeverity.Debug:
					type = MeshMessageType.Info;
					break;
				case MessageSeverity.Busy:
					type = MeshMessageType.Busy;
					break;
				case MessageSeverity.Warning:
					type = MeshMessageType.Warning;
					break;
				case MessageSeverity.Error:
					type = MeshMessageType.Error;
					// Any error record sets HasErrors, and nothing here resets it.
					_hasErrors = true;
					break;
				}
				ICollection<IAnsysTopologyReference> geometryReferencesFromMessage = GetGeometryReferencesFromMessage(messageInfo, _modelManager);
				IDynamicMeshMessage repairMessage;
				// Records that share a nonzero object id are merged into the first item created
				// for that id. That item keeps the first record's text and type and gains the
				// later records' references; an id of zero always yields a separate item.
				if (messageInfo._ObjRefId != 0 && groupedMessages.TryGetValue(messageInfo._ObjRefId, out repairMessage))
				{
					repairMessage.Objects.AddUnique(geometryReferencesFromMessage);
				}
				else
				{
					DynamicMeshMessageItem dynamicMeshMessageItem = new DynamicMeshMessageItem(this, messageInfo._MessageId, type, geometryReferencesFromMessage);
					newMessages.Add(dynamicMeshMessageItem);
					if (messageInfo._ObjRefId != 0)
					{
						groupedMessages.Add(messageInfo._ObjRefId, dynamicMeshMessageItem);
					}
					repairMessage = dynamicMeshMessageItem;
				}
				// Each reference is mapped to the item it ended up in, merged or new, so a later
				// repair can find it.
				foreach (IAnsysTopologyReference key in geometryReferencesFromMessage)
				{
					if (!_topoMapToMessages.ContainsKey(key))
					{
						ICollection<IDynamicMeshMessage> value = new HashSet<IDynamicMeshMessage>
						{
							repairMessage
						};
						this._topoMapToMessages.Add(key, value);
					}
					else
					{
						this._topoMapToMessages[key].Add(repairMessage);
					}
				}
			}
			if (groupedMessages.Any())
			{
				newMessages.AddRange(groupedMessages.Values);
			}
			if (newMessages.Any())
			{
				SetMessages(newMessages);
			}
			// Clearing the records after reading means the next call sees only newer ones.
			meshState.ClearMessageInfo();
		}

		private void SetMessages(ICollection<IDynamicMeshMessage> newMessages)
		{
			if (_messages == null)
			{
				return;
			}
			// The list handler is detached so that adding the batch raises MessageAdded once, with
			// all new items, rather than once per list change.
			_messages.CollectionChanged -= MessagesOnCollectionChanged;
			_messages.AddUnique(newMessages);
			if (MessageAdded != null)
			{
				DynamicMessageEventArgs e = new DynamicMessageEventArgs(newMessages.ToList());
				this.MessageAdded(this, e);
			}
			_messages.CollectionChanged += MessagesOnCollectionChanged;
		}

		private ICollection<IAnsysTopologyReference> GetGeometryReferencesFromMessage(MeshingMessageInfo message, IAnsysModelManager modelManager)
		{
			List<ulong> msgRefIds = new List<ulong>();
			// The reference ids arrive as a native int array of _NumRefIds entries, which is
			// copied into managed memory.
			if (message._NumRefIds > 0)
			{
				int[] intArray = new int[message._NumRefIds];
				Marshal.Copy(message._RefIdList, intArray, 0, (int)message._NumRefIds);
				msgRefIds.AddRange(intArray.Select(id => (ulong)id));
			}
			Collection<IAnsysTopologyReference> refs = new Collection<IAnsysTopologyReference>();
			foreach (ulong id in msgRefIds)
			{
				// Ids of zero, and ids with no matching topology reference, are skipped.
				if (id > 0)
				{
					IAnsysTopologyReference reference = modelManager.QueryHelper.GetTopologyReferenceById((uint)id);
					if (reference != null)
					{
						refs.AddUnique(reference);
					}
				}
			}
			return refs;
		}

		public void HandleMessageAdded(INotifyDisposed subscriber, DynamicMessageHandler handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);
			MessageAdded += handler;
			subscriber.Disposed += delegate
			{
				MessageAdded -= handler;
			};
		}

		/// <summary>
		/// Adds a single-reference message straight to the list without entering it in the
		/// reference map, then raises MessageAdded for that item alone.
		/// </summary>
		public void AddMessage(IAnsysTopologyReference objectId, string msg, MeshMessageType level)
		{
			ICollection<IAnsysTopologyReference> objects = new Collection<IAnsysTopologyReference>
			{
				objectId
			};
			DynamicMeshMessageItem dynamicMeshMessageItem = new DynamicMeshMessageItem(this, msg, level, objects);
			_messages.CollectionChanged -= MessagesOnCollectionChanged;
			_messages.AddUnique(dynamicMeshMessageItem);
			_messages.CollectionChanged += MessagesOnCollectionChanged;
			if (MessageAdded == null)
			{
				return;
			}
			DynamicMessageEventArgs e = new DynamicMessageEventArgs(dynamicMeshMessageItem, false);
			this.MessageAdded(this, e);
		}
	}
}
