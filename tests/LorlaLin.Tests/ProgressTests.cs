/*
 * Feeds MeshingProgressData the status lines a mesher prints and checks the events it raises. With
 * a single part, the lines become overall progress events. With several parts, each line becomes a
 * sub-task event tagged with a task id handed out in turn, and clearing a part gives its id back.
 * Once the owning MeshingProgress is interrupted, later updates are ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorlaLin;
using Xunit;

namespace LorlaLinTests
{
    public class ProgressTests
    {
        [Fact]
        public void ProgressLinesForOnePartGiveTheOverallEvent()
        {
            var data = new MeshingProgressData(new Collection<uint> { 7 });
            var events = new List<OverallProgressEventArgs>();
            data.OverallProgressUpdated += (sender, e) => events.Add(e);
            bool subTask = false;
            data.SubTaskProgressUpdated += (sender, e) => subTask = true;

            data.UpdateProgressForPart(7, 0, "ID_MeshPart: Part1 ID_Status: Meshing (1/4)");
            data.UpdateProgressForPart(7, 0, "ID_MeshPart: Part1 ID_Status: Smoothing ( Iteration 3 )");
            data.UpdateProgressForPart(7, 0, "ID_MeshPart: Part1 ID_Status: Finishing");
            // A line without the expected markers raises no event, so only three events are
            // counted below.
            data.UpdateProgressForPart(7, 0, "not a progress line");

            Assert.False(subTask);
            Assert.Equal(3, events.Count);
            // The fraction 1/4 becomes 25 percent, and the message is rebuilt as the part name, a
            // dash and the spaced fraction.
            Assert.Equal(25, events[0].Progress);
            Assert.Equal("Part1 - Meshing ( 1 / 4)", events[0].Message);
            Assert.False(events[0].AutoIncrement);
            Assert.Equal(10, events[1].Progress);
            Assert.Equal("Part1 - Smoothing ( Iteration 3 )", events[1].Message);
            // A smoothing line has no fraction; it reports 10 with AutoIncrement set.
            Assert.True(events[1].AutoIncrement);
            Assert.Equal(25, events[2].Progress);
            Assert.Equal("Part1 - Finishing", events[2].Message);
            Assert.Equal(0, data.GetTaskIdForPart(7));
        }

        [Fact]
        public void ProgressLinesForSeveralPartsGiveSubTaskEventsWithRoundRobinTasks()
        {
            var data = new MeshingProgressData(new Collection<uint> { 1, 2, 3 });
            var events = new List<ProgressSubTaskUpdatedEventArgs>();
            data.SubTaskProgressUpdated += (sender, e) => events.Add(e);

            data.UpdateProgressForPart(1, 11, "ID_MeshPart: Part1 ID_Status: Meshing (1/2)");
            data.UpdateProgressForPart(2, 12, "ID_MeshPart: Part2 ID_Status: Meshing (2/2)");

            Assert.Equal(2, events.Count);
            Assert.Equal(1u, events[0].PartId);
            Assert.Equal(11u, events[0].Data.TopoRefId);
            Assert.Equal(50, events[0].Data.Progress);
            // The fraction 2/2 gives 100 percent. The topology id passed with each line is carried
            // into the event data.
            Assert.Equal(100, events[1].Data.Progress);
            Assert.Equal("Part2 - Meshing ( 2 / 2)", events[1].Data.Message);

            // task ids are handed out in turn and wrap before the last processor
            int streams = Math.Max(1, Environment.ProcessorCount - 1);
            Assert.Equal(0, events[0].TaskId);
            Assert.Equal(1 % streams, events[1].TaskId);
            Assert.Equal(events[0].TaskId, data.GetTaskIdForPart(1));
            Assert.Equal(2, data.ActivePartIds.Count);

            // a finished part releases its task; an unknown part has none
            Assert.Equal(events[0].TaskId, data.ClearPartProgressData(1));
            // Clearing the same part again returns -1, the value for a part that holds no task.
            Assert.Equal(-1, data.ClearPartProgressData(1));
            Assert.Single(data.ActivePartIds);
        }

        [Fact]
        public void InterruptedProgressIgnoresFurtherLines()
        {
            var progress = new MeshingProgress();
            var data = (MeshingProgressData)progress.MeshingProgressProvider;
            // The data is linked back to its MeshingProgress, so the interrupt set on progress can
            // reach it.
            data.MeshingProgress = progress;
            data.PartsToMesh = new Collection<uint> { 7 };
            int count = 0;
            data.OverallProgressUpdated += (sender, e) => count++;

            data.UpdateOverallProgres(40, "Meshing");
            progress.SetMeshingInterrupt();
            data.UpdateOverallProgres(60, "Meshing");
            data.UpdateProgressForPart(7, 0, "ID_MeshPart: Part1 ID_Status: Finishing");

            Assert.True(progress.IsMeshingInterrupted());
            // Only the update made before SetMeshingInterrupt raised an event, and OverallProgress
            // keeps its value of 40.
            Assert.Equal(1, count);
            Assert.Equal(40, data.OverallProgress);
        }
    }
}
