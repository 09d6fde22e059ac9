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
        }

        /// <summary>
        /// The parallel sub-task with that id, or null when there is none (the stand-in's tasks have none).
        /// </summary>
        public ProgressTrackerParallelTask GetParallelTask(int taskId)
        {
            return null;
        }
    }

    public class ProgressTrackerParallelTask
    {
        /// <summary>
        /// Shows the step on the sub-task's line in the host's popup, which this stand-in does not draw.
        /// </summary>
        public void Step(int percent, string message)
        {
        }
    }

    /// <summary>
    /// How the host's progress popup looks.
    /// </summary>
    public class ProgressPopupOptions
    {
    }
}
