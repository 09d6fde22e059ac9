// Stand-in for the OblaLio CAD host: the progress tracker (task with parallel sub-tasks) and progress popup options. Not the real host.
namespace AnsysInterfaces.Progress
{
    /// <summary>
    /// A progress task the host shows; the plug-in reports to it.
    /// </summary>
    public interface IProgressTrackerTask
    {
    }
}

namespace OblaLio
{
    using System;
    using System.Collections.Generic;

    using global::AnsysInterfaces.Progress;

    /// <summary>
    /// A progress task with a fixed number of parallel sub-tasks (one line each in the host's popup).
    /// </summary>
    public class ProgressTrackerTask : IProgressTrackerTask
    {
        /// <summary>
        /// How the host shows the task.
        /// </summary>
        public class Options
        {
            public Options()
            {
                ShowPopup = true;
                CanCancel = true;
                ParallelTaskCount = Environment.ProcessorCount;
            }

            public string Title { get; set; }

            public bool ShowPopup { get; set; }

            public bool CanCancel { get; set; }

            public int ParallelTaskCount { get; set; }
        }

        private readonly List<ProgressTrackerParallelTask> _parallelTasks = new List<ProgressTrackerParallelTask>();
        private readonly List<string> _messages = new List<string>();

        public ProgressTrackerTask(string name)
            : this(name, new Options())
        {
        }

        public ProgressTrackerTask(string name, Options options)
        {
            Name = name;
            TaskOptions = options ?? new Options();
            for (int i = 0; i < Math.Max(0, TaskOptions.ParallelTaskCount); i++)
            {
                _parallelTasks.Add(new ProgressTrackerParallelTask(this, i));
            }
        }

        public string Name { get; private set; }

        public Options TaskOptions { get; private set; }

        public int Percent { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// Every message stepped on this task, in order.
        /// </summary>
        public IList<string> Messages
        {
            get { return _messages; }
        }

        public int ParallelTaskCount
        {
            get { return _parallelTasks.Count; }
        }

        public void Step(int percent, string message)
        {
            Percent = Math.Max(0, Math.Min(100, percent));
            Message = message ?? string.Empty;
            _messages.Add(Message);
        }

        /// <summary>
        /// The parallel sub-task with that id, or null when there is none.
        /// </summary>
        public ProgressTrackerParallelTask GetParallelTask(int taskId)
        {
            if (taskId < 0 || taskId >= _parallelTasks.Count)
            {
                return null;
            }

            return _parallelTasks[taskId];
        }
    }

    public class ProgressTrackerParallelTask
    {
        public ProgressTrackerParallelTask(ProgressTrackerTask owner, int taskId)
        {
            Owner = owner;
            TaskId = taskId;
            Message = string.Empty;
        }

        public ProgressTrackerTask Owner { get; private set; }

        public int TaskId { get; private set; }

        public int Percent { get; private set; }

        public string Message { get; private set; }

        public int StepCount { get; private set; }

        public void Step(int percent, string message)
        {
            Percent = Math.Max(0, Math.Min(100, percent));
            Message = message ?? string.Empty;
            StepCount++;
        }
    }

    /// <summary>
    /// How the host's progress popup looks.
    /// </summary>
    public class ProgressPopupOptions
    {
        public string Title { get; set; }

        public bool ShowCancel { get; set; }

        public bool ShowDetails { get; set; }
    }
}
