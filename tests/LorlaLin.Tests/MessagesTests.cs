/*
 * Checks how MeshingResults and the repair-message list build user messages. These include summary
 * lines for completed, unstarted and removed bodies, grouped messages that only appear once
 * flushed, messages read out of a MeshingState with their severity and topology, and per-part
 * messages for topology updates. Several tests write entries straight into the engine's
 * MeshingState, obtained through StateOf, and then let a results or repair object read them out.
 * The repair tests show messages following their topology: repairing or modifying an object drops
 * it from its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ansys.Common.Interop.AnsMeshingDriver;
using AnsysInterfaces.CAEInterface;
using AnsysInterfaces.MeshModeler;
using LorlaLin;
using OblaLio;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using OblaLio.LorlaLin;
using Xunit;

namespace LorlaLinTests
{
    public class MessagesTests
    {
        /// <summary>
        /// Looks up the engine's state for the root assembly with mesh id 1 and casts it, so that
        /// tests can add message entries the way the engine would.
        /// </summary>
        private static MeshingState StateOf(TestModel model)
        {
            var context = new _MeshingContext { _ConfigId = model.ModelManager.RootAssembly.Id, _MeshId = 1 };
            return (MeshingState)model.LorlaLin.MeshStateEngine.GetMeshingState(context);
        }

        [Fact]
        public void UpdateInfoSaysOneOrSeveralBodiesAndRemovalsFollowSuccess()
        {
            var model = new TestModel();
            var one = new MeshingResults();
            one.AddCompletedMeshBodies(model.Small.TopologyReference);
            one.AddMeshUpdateInfo(TimeSpan.FromSeconds(1.5));
            // One body reads as singular, and the time is printed with two decimals.
            Assert.Equal("Meshing completed on 1 body in 1.50 seconds.", one[0].Message);
            Assert.Equal(MeshMessageType.Info, one[0].MessageType);
            Assert.Contains(model.Small.TopologyReference, one[0].Objects);

            var several = new MeshingResults();
            several.AddCompletedMeshBodies(model.Bodies);
            several.AddBodiesNotStarted(model.Large.TopologyReference);
            several.AddMeshUpdateInfo(TimeSpan.FromSeconds(2));
            // The completion line is expected at index 0 and the not-started line at 1. The
            // completion line carries the elapsed time, so it is written by AddMeshUpdateInfo.
            Assert.Equal("Meshing completed on 2 bodies in 2.00 seconds.", several[0].Message);
            Assert.Equal("Meshing not started on 1 body.", several[1].Message);

            // with nothing meshed, removed mesh is reported, as an error once a message failed the run
            var removed = new MeshingResults();
            removed.AddMessage("Mesher failed", MeshMessageType.Error, null);
            removed.RemoveBodiesFromMesh(model.Bodies);
            removed.AddMeshUpdateInfo(TimeSpan.FromSeconds(0.5));
            // The earlier Error message makes Success false, and the removal line at index 1 then
            // takes Error severity as well.
            Assert.False(removed.Success);
            Assert.Equal("Mesh removed from 2 bodies in 0.50 seconds.", removed[1].Message);
            Assert.Equal(MeshMessageType.Error, removed[1].MessageType);
        }

        [Fact]
        public void GroupedMessagesGatherTheirObjectsUnderTheFirstText()
        {
            var model = new TestModel();
            var results = new MeshingResults();
            results.AddGroupedMessage(9, "first", MeshMessageType.Warning, new List<IAnsysTopologyReference> { model.Small.TopologyReference });
            results.AddGroupedMessage(9, "second", MeshMessageType.Info, new List<IAnsysTopologyReference> { model.Large.TopologyReference });
            // Grouped messages are held back, and the count stays 0 until AddAllGroupedMessages
            // flushes them.
            Assert.Equal(0, results.Count);

            results.AddAllGroupedMessages();

            Assert.Equal(1, results.Count);
            Assert.Equal("first", results[0].Message);
            Assert.Equal(MeshMessageType.Warning, results[0].MessageType);
            // Both calls share group key 9, so they merge into one message. It keeps the first
            // text and severity and lists the objects in the order added, which equals Bodies.
            Assert.Equal(model.Bodies, results[0].Objects.ToList());
        }

        [Fact]
        public void MessagesReadFromTheMeshingStateKeepSeverityAndTopologyAndRaiseTheEvent()
        {
            var model = new TestModel();
            MeshingState state = StateOf(model);
            NominalEdge edgeA = model.Small.EdgeList[0];
            NominalEdge edgeB = model.Small.EdgeList[1];
            // The entries go in as an error, two warnings sharing one text and code, and a data
            // entry. Each holds reference ids that the results must turn back into topology
            // references through the model manager.
            state.AddMessageInfo("ID_ElementSizeZero", MessageSeverity.Error, 0, new List<uint> { model.Small.ReferenceId });
            state.AddMessageInfo("ID_EdgesDefeatured", MessageSeverity.mSev_Warning, 7, new List<uint> { edgeA.ReferenceId });
            // This entry has the same text and code as the previous one but a different edge, so
            // the two are expected to merge.
            state.AddMessageInfo("ID_EdgesDefeatured", MessageSeverity.mSev_Warning, 7, new List<uint> { edgeB.ReferenceId });
            state.AddMessageInfo("ID_MeshingPartDone", MessageSeverity.mSev_Data, 0, new List<uint>());
            var results = new MeshingResults();
            var raised = new List<IMeshingMessage>();
            results.HandleAddMeshModelerResultsMessage(raised.Add);

            results.AddMeshingStateMessages(state, model.ModelManager);

            Assert.False(results.Success);
            // Four entries become three messages: the error, then the data entry as an Info with
            // no objects, then the merged warning holding both edges in order.
            Assert.Equal(3, results.Count);
            Assert.Equal(MeshMessageType.Error, results[0].MessageType);
            Assert.Equal(new[] { model.Small.TopologyReference }, results[0].Objects.ToArray());
            Assert.Equal(MeshMessageType.Info, results[1].MessageType);
            Assert.Empty(results[1].Objects);
            Assert.Equal("ID_EdgesDefeatured", results[2].Message);
            Assert.Equal(MeshMessageType.Warning, results[2].MessageType);
            Assert.Equal(new[] { edgeA.TopologyReference, edgeB.TopologyReference }, results[2].Objects.ToArray());
            // Each of the three messages also reaches the handler registered through
            // HandleAddMeshModelerResultsMessage.
            Assert.Equal(3, raised.Count);
            // Reading the messages out empties the state's message list.
            Assert.Equal(0u, state.GetNumberofMessageInfo());
        }

        [Fact]
        public void RepairMessagesComeFromTheMeshingStateAndGoWhenTheirTopologyIsRepaired()
        {
            // Size zero makes both bodies fail, which gives one repair message for each.
            var model = new TestModel { Settings = AnsysMeshSettingsParameters.Uniform(0) };
            var added = new List<DynamicMessageEventArgs>();
            model.LorlaLin.MeshRepairMessages.HandleMessageAdded(new DisposableSubscriber(), (sender, e) => added.Add(e));
            model.Mesh();

            IDynamicMeshRepairMessages repair = model.LorlaLin.MeshRepairMessages;
            Assert.Equal(2, repair.Messages.Count);
            Assert.Single(added);
            // The two messages arrive together in a single MessageAdded event.
            Assert.Equal(2, added[0].Messages.Count);
            var smallMessage = (IDynamicMeshMessage)repair.Messages.Single(m => m.Objects.Contains(model.Small.TopologyReference));
            bool repairedEvent = false;
            ((DynamicMeshMessageItem)smallMessage).HandleItemRepaired(new DisposableSubscriber(), (sender, e) => repairedEvent = e.Removed);

            // Marking the small body as modified counts as a repair. Its message raises the
            // repaired event with Removed set and leaves the list, while the large body's message
            // stays.
            model.LorlaLin.SetEntityListToModified(new List<IAnsysTopologyReference> { model.Small.TopologyReference });

            Assert.True(repairedEvent);
            Assert.DoesNotContain(smallMessage, repair.Messages);
            Assert.Single(repair.Messages);
            Assert.Contains(model.Large.TopologyReference, repair.Messages[0].Objects);

            // a message the plug-in adds itself is announced once
            ((DynamicMeshRepairMessages)repair).AddMessage(model.Small.TopologyReference, "note", MeshMessageType.Warning);
            // AddMessage raises MessageAdded again, which brings the count to two.
            Assert.Equal(2, added.Count);
        }

        [Fact]
        public void RepairMessagesOfOneObjectMergeAndLoseEachRepairedTopology()
        {
            var model = new TestModel();
            MeshingState state = StateOf(model);
            NominalEdge edgeA = model.Small.EdgeList[0];
            NominalEdge edgeB = model.Small.EdgeList[1];
            state.AddMessageInfo("ID_EdgesDefeatured", MessageSeverity.Warning, 7, new List<uint> { edgeA.ReferenceId });
            state.AddMessageInfo("ID_EdgesDefeatured", MessageSeverity.Warning, 7, new List<uint> { edgeB.ReferenceId });
            var repair = new DynamicMeshRepairMessages(model.ModelManager);

            repair.UpdateMessages(state);
            // Entries with the same text and code merge into a single repair message holding both
            // edges in order.
            Assert.Equal(new[] { edgeA.TopologyReference, edgeB.TopologyReference }, repair.Messages.Single().Objects.ToArray());

            repair.RepairedTopolgy(new[] { edgeB.TopologyReference }, state);
            // Repairing one edge drops just that edge and keeps the message for the other.
            Assert.Equal(new[] { edgeA.TopologyReference }, repair.Messages.Single().Objects.ToArray());
        }

        /// <summary>
        /// A topology update collection that always reports updates, with empty created, modified
        /// and deleted collections for the test to fill.
        /// </summary>
        private class TopologyUpdates : IAnsysTopologyUpdateCollection
        {
            public bool HasUpdates
            {
                get { return true; }
            }

            public IAnsysMeshUpdatedTopologyCollection Created { get; } = new AnsysMeshUpdatedTopologyCollection();

            public IAnsysMeshUpdatedTopologyCollection Modified { get; } = new AnsysMeshUpdatedTopologyCollection();

            public IAnsysMeshUpdatedTopologyCollection Deleted { get; } = new AnsysMeshUpdatedTopologyCollection();
        }

        [Fact]
        public void TopologyUpdatesGiveAMessageForEachKindOfChangeOfAPart()
        {
            var model = new TestModel();
            var updates = new TopologyUpdates();
            updates.Modified.Bodies.Add(model.Small.TopologyReference);
            updates.Created.Faces.Add(model.Large.FaceList[0].TopologyReference);
            updates.Deleted.Edges.Add(model.Large.EdgeList[0].TopologyReference);
            updates.Deleted.Edges.Add(model.Large.EdgeList[1].TopologyReference);
            var results = new MeshingResults();

            results.AddMessagesGroupedByPartId(updates);
            results.AddAllGroupedMessages();

            uint part = model.Part.ReferenceId;
            // The expected order is modified, created, deleted. The modified and created lines
            // name the part by its reference id, while the two deleted edges are only counted.
            Assert.Equal(new[] { "Part " + part + ": mesh modified.", "Part " + part + ": mesh created.", "Mesh deleted: 2 edges" },
                         Enumerable.Range(0, results.Count).Select(i => results[i].Message));
            Assert.Equal(new[] { model.Small.TopologyReference }, results[0].Objects.ToArray());
            Assert.Equal(new[] { model.Large.FaceList[0].TopologyReference }, results[1].Objects.ToArray());
        }
    }
}
