namespace LorlaLin
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;

    using Ansys.Common.Interop.AnsMeshingDriver;

    using AnsysInterfaces.Progress;

    using OblaLio;
    using OblaLio.Collections;

    /// <summary>
    /// The progress info structure.
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// The progress.
        /// </summary>
        public int Progress;

        /// <summary>
        /// The topo ref id.
        /// </summary>
        public uint TopoRefId;

        /// <summary>
        /// The message.
        /// </summary>
        public string Message;

        /// <summary>
        /// The auto increment.
        /// </summary>
        public bool AutoIncrement;
    }

    /// <summary>
    /// The sub task updated event handler.
    /// </summary>
    public delegate void ProgressSubTaskUpdatedHandler(
        object sender, 
        ProgressSubTaskUpdatedEventArgs e);

    /// <summary>
    /// The overall progress updated handler.
    /// </summary>
    public delegate void OverallProgressUpdatedHandler(
        object sender, 
        OverallProgressEventArgs e);

    /// <summary>
    /// Fired by the meshing progress controller to indicate an update to one of it subtasks.
    /// </summary>
    public class ProgressSubTaskUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// The parent part containing the subtask.
        /// </summary>
        public uint PartId;

        /// <summary>
        /// The parallel task Id for the subtask.
        /// </summary>
        public int TaskId;

        /// <summary>
        /// The progress update data.
        /// </summary>
        public ProgressInfo Data;
    }

    /// <summary>
    /// Fired when the meshing progress controller has an overall progress update.
    /// </summary>
    public class OverallProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The progress.
        /// </summary>
        public int Progress;

        /// <summary>
        /// The message.
        /// </summary>
        public string Message;

        /// <summary>
        /// The auto increment.
        /// </summary>
        public bool AutoIncrement;
    }

    /// <summary>
    /// Provides a class for adding a parallel meshing progress bar.
    /// </summary>
    public class MeshingProgressData : Disposable, IMeshingProgressData, IMeshProgressDisplayProvider
    {
        #region Fields

        /// <summary>
        ///  Indicates the number of available parallel meshing tasks, set to the number of processors.
        /// </summary>
        private static int _numParallelTasks = Environment.ProcessorCount;

        /// <summary>
        /// Identifies the next sub-task to use to display progress.  Sub-Tasks are selected
        /// in a round-robin fashion.
        /// </summary>
        private int _nextTaskId;

        /// <summary>
        /// Controls displaying progress info via the progress tracker as a single entry message.
        /// </summary>
        private int overallProgress;

        /// <summary>
        /// A flag that controls whether to use a single progress message displaying task progress, 
        /// or the more complex multi-parallel stream detailed progress display. We turn off the 
        /// multi-parallel progress display when a single body is being meshed.
        /// </summary>
        private bool _singleProgressDisplay;

        /// <summary>
        /// A progress message to associate with the
        /// </summary>
        private string progressMessage = Properties.Resources.ResourceManager.GetString(
                @"ID_Parallel_Meshing_Initialize");

        /// <summary>
        /// Cache of which parallel display streams are associated with which parts.
        /// </summary>
        private ConcurrentDictionary<uint, int> partIdToTaskId = new ConcurrentDictionary<uint, int>();

        /// <summary>
        /// A list of all the parts to be meshed.
        /// </summary>
        private ICollection<uint> _partsToMesh;

        /// <summary>
        /// Optional; once set and interrupted, both progress update methods drop every further
        /// update.
        /// </summary>
        private IMeshingProgress _meshingProgress;

        /// <summary>
        /// The progress tracker that we will pass our progress messages to.
        /// </summary>
        private IProgressTrackerTask _progressTrackerTask;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingProgressData"/> class. 
        /// Create a new progress data instance.
        /// </summary>
        public MeshingProgressData()
            : this(new System.Collections.ObjectModel.Collection<uint>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingProgressData"/> class. 
        /// Initializes a new instance of the MeshingProgressData class. Create a new progress data instance.
        /// </summary>
        /// <param name="tracker">
        /// The tracker.
        /// </param>
        /// <param name="partsToMesh">
        /// The parts to mesh.
        /// </param>
        public MeshingProgressData(IProgressTrackerTask tracker, ICollection<uint> partsToMesh)
        {
            // The caller's collection is kept by reference, so Dispose later empties the caller's
            // own collection.
            this._partsToMesh = partsToMesh;
            this._progressTrackerTask = tracker;

            // Single display mode holds only for exactly one part; an empty collection selects the
            // multi-stream display. partsToMesh must not be null here, since Count is read.
            this._singleProgressDisplay = partsToMesh.Count == 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingProgressData"/> class. 
        /// Initializes a new instance of the MeshingProgressData class. Create a new progress data instance.
        /// </summary>
        /// <param name="partsToMesh">
        /// The parts to mesh.
        /// </param>
        public MeshingProgressData(ICollection<uint> partsToMesh)
        {
            // Same rules as the other constructor but with no tracker, so ClearPartProgressData
            // never blanks a display stream.
            this._partsToMesh = partsToMesh;
            this._singleProgressDisplay = partsToMesh.Count == 1;
        }

        /// <summary>
        /// Releases the part list and the task assignments.
        /// </summary>
        /// <param name="disposing">
        /// True when called from Dispose.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The finally makes base disposal run even when clearing throws, for example after
            // PartsToMesh was set to null.
            try
            {
                this._partsToMesh.Clear();
                this.partIdToTaskId.Clear();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Fire this event to update progress for any of the mesh parts' parallel tasks.
        /// </summary>
        public event ProgressSubTaskUpdatedHandler SubTaskProgressUpdated;

        /// <summary>
        /// Fire this event to update the progress for the overall part.
        /// Only used for the single progress display.
        /// </summary>
        public event OverallProgressUpdatedHandler OverallProgressUpdated;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the list of parts being meshed.
        /// </summary>
        public ICollection<uint> PartsToMesh
        {
            get
            {
                return this._partsToMesh;
            }

            set
            {
                this._partsToMesh = value;
                // Unlike the constructors, a null collection is accepted here and selects the
                // multi-stream display.
                this._singleProgressDisplay = value != null && value.Count == 1;
            }
        }

        /// <summary>
        /// Gets the progress tracker task being used to drive display progress to the client.
        /// </summary>
        public IProgressTrackerTask ProgressTracker
        {
            get
            {
                return this._progressTrackerTask;
            }
        }

        /// <summary>
        /// Gets the IDs of all currently active parallel tasks.
        /// </summary>
        public ICollection<int> ActiveTasksIds
        {
            get
            {
                // The values of a ConcurrentDictionary come back as a snapshot, so later
                // assignments or releases do not show up in a collection already returned.
                return this.partIdToTaskId.Values;
            }
        }

        /// <summary>
        /// Gets the IDs of all currently active parts with progress updates being loaded.
        /// </summary>
        public ICollection<uint> ActivePartIds
        {
            get
            {
                // Parts shown in single display mode never appear here, because GetTaskIdForPart
                // records nothing for them.
                return this.partIdToTaskId.Keys;
            }
        }

        /// <summary>
        /// Gets the next task id to use.
        /// </summary>
        public int NextTaskId
        {
            get
            {
                return this._nextTaskId;
            }
        }

        public IMeshingProgress MeshingProgress
        {
            get
            {
                return _meshingProgress;
            }
            set
            {
                _meshingProgress = value;
            }
        }
        public int OverallProgress
        {
            get
            {
                return overallProgress;
            }
        }

        public string ProgressMessage
        {
            get
            {
                return progressMessage;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Called by the mesh driver when it wants to release a progress display stream for a part that has
        /// finished meshing.
        /// </summary>
        /// <param name="partId">
        /// the ID of the part to release.
        /// </param>
        /// <returns>
        /// The task Id to release, or -1 if no part with the specified ID could be found.  
        /// Returning -1 should signal this method to immediately return.
        /// </returns>
        public int ClearPartProgressData(uint partId)
        {
            // If single progress display mode then we should not be called, but if we are
            // just return immediately.
            if (this._singleProgressDisplay)
            {
                // In single display mode no part is ever recorded, so there is nothing to release.
                return -1;
            }

            int taskId;

            // After a successful removal the counter steps back only when the released id is the
            // one handed out last. Example: after ids 0, 1 and 2 the counter is 3; releasing 2
            // sets it to 2 so 2 is reused next, while releasing 1 leaves it at 3.
            if (!this.partIdToTaskId.TryRemove(partId, out taskId))
            {
                return -1;
            }

            // Free up the next free task ID, if it was the last one handed out
            this._nextTaskId = taskId == _nextTaskId - 1 ? taskId : _nextTaskId;

            // Blank the display data for the task
            if ((this._progressTrackerTask != null) && (taskId >= 0))
            {
                // Only the concrete ProgressTrackerTask exposes parallel tasks; with other tracker
                // types the stream keeps its text, but the id is still returned.
                ProgressTrackerTask progTask = this._progressTrackerTask as ProgressTrackerTask;
                if (progTask != null)
                {
                    ProgressTrackerParallelTask parallelTask = progTask.GetParallelTask(taskId);
                    if (parallelTask != null)
                    {
                        // Step with 0 and empty text blanks the stream, so the next part assigned
                        // to it starts from an empty display.
                        parallelTask.Step(0, string.Empty);
                    }
                }
            }

            return taskId;
        }

        /// <summary>
        /// The update overall progress.
        /// </summary>
        /// <param name="percentDone">
        /// The percent done.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public void UpdateOverallProgres(int percentDone, string message)
        {
            // After an interrupt all later updates are ignored, so the display keeps the last
            // values it was given.
            if (this._meshingProgress != null && this._meshingProgress.IsMeshingInterrupted())
            {
                return;
            }

            // Updates with zero or negative progress or with no message are dropped and leave the
            // stored progress and message unchanged. AutoIncrement stays false for this event.
            if (percentDone > 0 && !string.IsNullOrEmpty(message))
            {
                overallProgress = percentDone;
                progressMessage = TranslateMessages(message);
                if (this.OverallProgressUpdated != null)
                {
                    var args = new OverallProgressEventArgs
                    {
                        Progress = overallProgress,
                        Message = this.progressMessage
                    };

                    this.OverallProgressUpdated(this, args);
                }
            }
        }

        /// <summary>
        /// Handle progress updates send from the mesh driver or cortex.
        /// Parse the message to change the progress content.
        /// </summary>
        /// <param name="partId">
        /// the part id.
        /// </param>
        /// <param name="topoRefId">
        /// the topological reference id of the face being meshed.
        /// </param>
        /// <param name="message">
        /// the message of the progress to display..
        /// </param>
        public void UpdateProgressForPart(uint partId, uint topoRefId, string message)
        {
            if (this._meshingProgress != null && this._meshingProgress.IsMeshingInterrupted())
            {
                return;
            }

            // message must not be null, since Trim is called on it. Surrounding whitespace is
            // removed before the anchored patterns are tried.
            message = message.Trim();
            // The three patterns run from most to least specific; the last one also matches lines
            // of the first two, so reordering them would lose the counts. Lines matching none of
            // them are ignored.
            Regex regex = new Regex("^ID_MeshPart: (?<PartName>.+)\\s+ID_Status: (?<OperationData>.+) \\((?<Index>\\d+)/(?<Total>\\d+)\\)");
            var match = regex.Match(message);
            if (match.Success)
            {
                int index;
                // The group holds only digits, so parsing fails only when the number does not fit
                // an int; 1 is used then.
                if (!int.TryParse(match.Groups["Index"].Value, out index))
                {
                    index = 1;
                }

                int total;
                if (!int.TryParse(match.Groups["Total"].Value, out total))
                {
                    total = 1;
                }

                // The float division keeps the fraction: index 3 of total 8 gives 3 / 8 * 100 =
                // 37.5, truncated to 37. Integer division would yield 0 for every index below
                // total.
                var percentDone = (int)((float)index / total * 100);
                string details = string.Format("{0} - {1} ( {2} / {3})", match.Groups["PartName"].Value, match.Groups["OperationData"].Value, index, total);

                UpdateProgressInfo(partId, percentDone, topoRefId, TranslateMessages(details));
                return;
            }

            // Iteration lines carry no total, so a fixed 10 percent is sent with AutoIncrement
            // set.
            regex = new Regex("^ID_MeshPart: (?<PartName>.+)\\s+ID_Status: (?<OperationData>.+) \\( (?<IterationString>.+) (?<IterationIndex>\\d+) \\)");
            match = regex.Match(message);
            if (match.Success)
            {
                int index;
                if (!int.TryParse(match.Groups["IterationIndex"].Value, out index))
                {
                    index = 1;
                }

                string details = string.Format("{0} - {1} ( {2} {3} )", match.Groups["PartName"].Value, match.Groups["OperationData"].Value, match.Groups["IterationString"].Value, index);
                UpdateProgressInfo(partId, 10, topoRefId, TranslateMessages(details), true);
                return;
            }

            // Bare status lines also carry no count: a fixed 25 percent is sent with AutoIncrement
            // set.
            regex = new Regex("^ID_MeshPart: (?<PartName>.+)\\s+ID_Status: (?<OperationData>.+)");
            match = regex.Match(message);
            if (match.Success)
            {
                string details = string.Format(
                                                "{0} - {1}", 
                                                match.Groups["PartName"].Value, 
                                                match.Groups["OperationData"].Value);

                UpdateProgressInfo(partId, 25, topoRefId, TranslateMessages(details), true);
                return;
            }
        }

        public string TranslateMessages(string origMessage)
        {
            if (string.IsNullOrEmpty(origMessage))
            {
                return string.Empty;
            }
            
            StringBuilder translatedMessage = new StringBuilder(origMessage);

            // A word starts with a word character that is not a digit, then continues with word
            // characters, apostrophes or hyphens, so pure numbers such as the counts are never
            // looked up.
            Regex wordsRegEx = new Regex(@"\w(?<!\d)[\w'-]*");

            MatchCollection wordMatches = wordsRegEx.Matches(origMessage);
            // Match positions refer to origMessage, while translatedMessage changes length with
            // each replacement; offset carries the running difference. Example: replacing a
            // 9-character key with a 6-character text moves every later position by -3.
            int offset = 0;
            foreach (Match match in wordMatches)
            {
                foreach (Capture matchString in match.Captures)
                {
                    string key = matchString.Value;
                    // ResourceManager returns null for a missing key, so words without a resource
                    // stay as they are.
                    string translatedWord = Properties.Resources.ResourceManager.GetString(key);
                    if (!string.IsNullOrEmpty(translatedWord))
                    {
                        // Limiting Replace to this span keeps other occurrences of the same text,
                        // such as inside a longer word, from being replaced.
                        translatedMessage.Replace(key, translatedWord, matchString.Index + offset, key.Length);
                        offset += translatedWord.Length - key.Length;
                    }
                }
            }

            return translatedMessage.ToString();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the parallel display task used for the part, assigning the next one
        /// in round-robin order if the part has none yet.
        /// </summary>
        /// <param name="partId">
        /// The part id.
        /// </param>
        /// <returns>
        /// The task id for the part; 0 in single progress display mode.
        /// </returns>
        public int GetTaskIdForPart(uint partId)
        {
            int taskId;

            // In single display mode every part shares stream 0 and nothing is recorded, so
            // ActivePartIds stays empty.
            if (this._singleProgressDisplay)
            {
                // if single progress display mode then we use a single focus display mode
                taskId = 0;
            }
            else
            {
                // A part keeps its stream until ClearPartProgressData releases it.
                if (!this.partIdToTaskId.TryGetValue(partId, out taskId))
                {
                    // We didn't already have a parallel task running for this part, so assign
                    // it one.
                    taskId = this._nextTaskId++;

                    // The counter wraps once it reaches ProcessorCount - 1, so ids run from 0 to
                    // ProcessorCount - 2. Example: with 8 processors ids 0 to 6 are handed out
                    // before 0 comes round again; with 1 or 2 processors every part gets 0.
                    if (this._nextTaskId >= _numParallelTasks - 1)
                    {
                        this._nextTaskId = 0;
                    }

                    // Once the counter has wrapped, a new part can get an id another active part
                    // still holds, so two parts may share one stream.
                    this.partIdToTaskId.TryAdd(partId, taskId);
                }
            }

            return taskId;
        }

        /// <summary>
        /// Called to update the meshing progress bar, telling it to display the correct sub-task progress bar
        /// for the specified part, and how far along it is.
        /// </summary>
        /// <param name="partId">
        /// The ID of the part that is being Meshed.
        /// </param>
        /// <param name="progress">
        /// The current progress indicator.
        /// </param>
        /// <param name="topoRefId">
        /// The Topo Reference ID of the entity that is being Meshed.
        /// </param>
        /// <param name="subProgMessage">
        /// The sub prog message.
        /// </param>
        /// <param name="autoIncrement">
        /// The auto increment.
        /// </param>
        private void UpdateProgressInfo(uint partId, int progress, uint topoRefId, string subProgMessage, bool autoIncrement = false)
        {
            // Identify which display stream this progress should be going into
            var taskId = this.GetTaskIdForPart(partId);

            // if single progress display mode use the overall progress
            if (this._singleProgressDisplay)
            {
                // overall progress
                overallProgress = progress;
                progressMessage = TranslateMessages(subProgMessage);
                // With no subscribers the update is only stored in OverallProgress and
                // ProgressMessage.
                if (this.OverallProgressUpdated != null)
                {
                    var args = new OverallProgressEventArgs
                    {
                        Message = progressMessage,
                        Progress = overallProgress,
                        AutoIncrement = autoIncrement
                    };

                    this.OverallProgressUpdated(this, args);
                }

                // Single display mode never fires SubTaskProgressUpdated.
                return;
            }

            // otherwise use the sub progress displays
            if (this.SubTaskProgressUpdated != null)
            {
                // Fire off the event
                var progData = new ProgressInfo { Progress = progress, TopoRefId = topoRefId, Message = subProgMessage, AutoIncrement = autoIncrement };

                // The message goes out as given, with no further translation; the task id was
                // reserved above even when no handler is attached.
                var args = new ProgressSubTaskUpdatedEventArgs
                {
                    PartId = partId,
                    TaskId = taskId,
                    Data = progData
                };

                this.SubTaskProgressUpdated(this, args);
            }
        }

        #endregion
    }
}
