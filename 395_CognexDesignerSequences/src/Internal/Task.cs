namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Generic;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// A top-level sequence of the sequence service: its task start generator decides when it runs.
    /// While the task is enabled, every trigger of the generator executes the task's blocks once,
    /// on the thread that raised the trigger; a trigger that arrives while the task still runs is
    /// reported as an overrun by the sequence.
    /// </summary>
    [TypeName("Task")]
    [Managed]
    public class Task : Sequence
    {
        /// <summary>The name a new task gets.</summary>
        public const string DefaultName = "Task";

        private static readonly ILogger log = LogManager.GetLogger(typeof(Task));

        private TaskStartGenerator taskStartGenerator;
        private bool enabled;
        private string playbackDirectory;
        private bool isRecording;

        /// <summary>
        /// The processor cores the task's runs are locked to, one flag a core (part 133's sequence runner reads it; the
        /// member is not in the sources); saved with the project.
        /// </summary>
        [Saved]
        public bool[] CoresToUse { get; set; }

        /// <summary>
        /// The data that came with the task's soft events, by soft event number (part 214's soft event data block reads
        /// the entry of its event; the member is not in the sources). A number with no data has no entry.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentDictionary<int, object> SoftEventData { get; } = new System.Collections.Concurrent.ConcurrentDictionary<int, object>();

        public Task(IRegister register, ISystemInformation systemInformation = null, IEnumerable<ITaskContentVerifier> taskContentVerifiers = null)
            : base(register, systemInformation, taskContentVerifiers)
        {
        }

        /// <summary>
        /// Gets or sets whether the task answers its triggers: the generator runs only while the
        /// task is enabled.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                this.enabled = value;
                if (this.taskStartGenerator != null)
                {
                    this.taskStartGenerator.Enabled = value;
                }

                this.OnPropertyChanged(nameof(this.Enabled));
            }
        }

        /// <summary>
        /// Gets or sets the generator whose triggers start the task. The old generator is stopped
        /// and released; the new one runs when the task is enabled.
        /// </summary>
        [Saved]
        public TaskStartGenerator TaskStartGenerator
        {
            get
            {
                return this.taskStartGenerator;
            }

            set
            {
                if (this.taskStartGenerator == value)
                {
                    return;
                }

                if (this.taskStartGenerator != null)
                {
                    this.taskStartGenerator.Enabled = false;
                    this.taskStartGenerator.Triggered -= this.OnTriggered;
                    this.taskStartGenerator.TriggerError -= this.OnTriggerError;
                }

                this.taskStartGenerator = value;
                if (value != null)
                {
                    value.OwnerName = this.Handle?.Name;
                    value.Triggered += this.OnTriggered;
                    value.TriggerError += this.OnTriggerError;
                    value.Enabled = this.enabled;
                }

                this.OnPropertyChanged(nameof(this.TaskStartGenerator));
            }
        }

        /// <summary>
        /// The name of what triggers the task: a single-event start's event name (045's acquire block check compares it
        /// with an event's name), else the start generator's text (042's task tooltip shows it after the trigger type's
        /// label). Null while the task has no generator. The member is not in the sources.
        /// </summary>
        public string TriggerName => this.taskStartGenerator is SingleEventGenerator singleEvent
            ? singleEvent.EventName
            : this.taskStartGenerator?.ToString();

        /// <summary>
        /// Gets or sets the folder that the task's runs are recorded to and played back from.
        /// </summary>
        [Saved]
        public string PlaybackDirectory
        {
            get
            {
                return this.playbackDirectory;
            }

            set
            {
                if (this.playbackDirectory == value)
                {
                    return;
                }

                this.playbackDirectory = value;
                this.OnPropertyChanged(nameof(this.PlaybackDirectory));
            }
        }

        /// <summary>
        /// Gets or sets whether the task's runs are recorded (the record service writes a frame of
        /// each run to <see cref="PlaybackDirectory"/>).
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return this.isRecording;
            }

            set
            {
                if (this.isRecording == value)
                {
                    return;
                }

                this.isRecording = value;
                this.OnPropertyChanged(nameof(this.IsRecording));
            }
        }

        /// <summary>
        /// Each execution of the task is one cycle of the garbage collection manager.
        /// </summary>
        protected override void OnExecuteComplete()
        {
            base.OnExecuteComplete();
            GCManager.RegisterCycle();
        }

        private void OnTriggered(object sender, EventArgs e)
        {
            if (!this.enabled)
            {
                return;
            }

            this.Execute();
        }

        private void OnTriggerError(object sender, EventArgs e)
        {
            log.Warn("The trigger of task {0} could not be initialized.", this.Handle?.Name);
        }
    }
}
