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
			if (!_topoMapToMessages.Any<KeyValuePair<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>>>())
			{
				return;
			}
			HashSet<IAnsysTopologyReference> hashSet = new HashSet<IAnsysTopologyReference>();
			foreach (IAnsysTopologyReference ansysTopologyReference in repairedTopos)
			{
				hashSet.Add(ansysTopologyReference);
				uint referenceId = ansysTopologyReference.ReferenceId;
				if (ansysTopologyReference.TopologyType == eTopologyType.ModelerBody && meshState.isFailed(referenceId))
				{
					IAnsysTopologyReference topologyReferenceById = _modelManager.QueryHelper.GetTopologyReferenceById(referenceId);
					INominalBody nominalBody = _modelManager.QueryHelper.GetEvaluationFromTopologyReference(topologyReferenceById) as INominalBody;
					if (nominalBody != null)
					{
						foreach (INominalFace nominalFace in nominalBody.Faces)
						{
							IAnsysTopologyReference ansysTopologyReference2 = _modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nominalFace);
							if (ansysTopologyReference2 != null && meshState.isFailed(ansysTopologyReference2.ReferenceId))
							{
								hashSet.Add(ansysTopologyReference2);
							}
						}
					}
				}
			}
			IDictionary<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>> dictionary = new Dictionary<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>>();
			IDictionary<IDynamicMeshMessage, bool> dictionary2 = new Dictionary<IDynamicMeshMessage, bool>();
			foreach (IAnsysTopologyReference key in hashSet)
			{
				ICollection<IDynamicMeshMessage> collection;
				if (_topoMapToMessages.TryGetValue(key, out collection))
				{
					foreach (IDynamicMeshMessage message in collection)
					{
						bool flag = message.Objects.Any<IAnsysTopologyReference>() && message.MessageType != MeshMessageType.Info && message.MessageType != MeshMessageType.Busy;
						bool flag2 = false;
						if (flag && message.Objects.Remove(key))
						{
							flag2 = (!message.Objects.Any<IAnsysTopologyReference>());
						}
						if (!dictionary2.ContainsKey(message) | flag2)
						{
							dictionary2[message] = flag2;
						}
						if (flag2)
						{
							if (!dictionary.ContainsKey(key))
							{
								dictionary.Add(key, new HashSet<IDynamicMeshMessage>());
							}
							dictionary[key].Add(message);
						}
					}
				}
			}
			foreach (KeyValuePair<IDynamicMeshMessage, bool> keyValuePair in dictionary2)
			{
				keyValuePair.Key.Update(keyValuePair.Value);
			}
			foreach (KeyValuePair<IAnsysTopologyReference, ICollection<IDynamicMeshMessage>> keyValuePair2 in dictionary)
			{
				foreach (IDynamicMeshMessage item in keyValuePair2.Value)
				{
					_topoMapToMessages[keyValuePair2.Key].Remove(item);
					_messages.Remove(item);
				}
			}
		}

		public void UpdateMessages(IMeshingState meshState)
		{
			uint numberofMessageInfo = meshState.GetNumberofMessageInfo();
			if (numberofMessageInfo <= 0U)
			{
				return;
			}
			HashSet<IDynamicMeshMessage> hashSet = new HashSet<IDynamicMeshMessage>();
			IDictionary<uint, IDynamicMeshMessage> dictionary = new Dictionary<uint, IDynamicMeshMessage>();
			MeshMessageType type = MeshMessageType.Info;
			for (uint num = 1U; num <= numberofMessageInfo; num += 1U)
			{
				MeshingMessageInfo messageInfoByIndex = meshState.GetMessageInfoByIndex(num);
				MessageSeverity messageSeverity = messageInfoByIndex._MessageSeverity;
				switch (messageSeverity)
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
					_hasErrors = true;
					break;
				}
				ICollection<IAnsysTopologyReference> geometryReferencesFromMessage = GetGeometryReferencesFromMessage(messageInfoByIndex, _modelManager);
				IDynamicMeshMessage repairMessage;
				if (messageInfoByIndex._ObjRefId != 0U && dictionary.TryGetValue(messageInfoByIndex._ObjRefId, out repairMessage))
				{
					repairMessage.Objects.AddUnique(geometryReferencesFromMessage);
				}
				else
				{
					DynamicMeshMessageItem dynamicMeshMessageItem = new DynamicMeshMessageItem(this, messageInfoByIndex._MessageId, type, geometryReferencesFromMessage);
					hashSet.Add(dynamicMeshMessageItem);
					if (messageInfoByIndex._ObjRefId != 0U)
					{
						dictionary.Add(messageInfoByIndex._ObjRefId, dynamicMeshMessageItem);
					}
					repairMessage = dynamicMeshMessageItem;
				}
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
			if (dictionary.Any<KeyValuePair<uint, IDynamicMeshMessage>>())
			{
				hashSet.AddRange(dictionary.Values);
			}
			if (hashSet.Any<IDynamicMeshMessage>())
			{
				SetMessages(hashSet);
			}
			meshState.ClearMessageInfo();
		}

		private void SetMessages(ICollection<IDynamicMeshMessage> newMessages)
		{
			if (_messages == null)
			{
				return;
			}
			_messages.CollectionChanged -= MessagesOnCollectionChanged;
			_messages.AddUnique(newMessages);
			if (MessageAdded != null)
			{
				DynamicMessageEventArgs e = new DynamicMessageEventArgs(newMessages.ToList<IDynamicMeshMessage>());
				this.MessageAdded(this, e);
			}
			_messages.CollectionChanged += MessagesOnCollectionChanged;
		}

		private ICollection<IAnsysTopologyReference> GetGeometryReferencesFromMessage(MeshingMessageInfo message, IAnsysModelManager modelManager)
		{
			List<ulong> list = new List<ulong>();
			if (message._NumRefIds > 0U)
			{
				int[] array = new int[message._NumRefIds];
				Marshal.Copy(message._RefIdList, array, 0, (int)message._NumRefIds);
				list.AddRange(array.Select((int id) => (ulong)id));
			}
			Collection<IAnsysTopologyReference> collection = new Collection<IAnsysTopologyReference>();
			foreach (ulong num in list)
			{
				if (num > 0UL)
				{
					IAnsysTopologyReference topologyReferenceById = modelManager.QueryHelper.GetTopologyReferenceById((uint)num);
					if (topologyReferenceById != null)
					{
						collection.AddUnique(topologyReferenceById);
					}
				}
			}
			return collection;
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
