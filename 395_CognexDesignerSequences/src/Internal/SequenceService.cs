namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project.Internal;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Service to manage tasks and blocks on server side.
    /// </summary>
    [TypeName("SequenceService")]
    [AutoImport(ConflictResolution.Ignore)]
    [Layer(ApplicationLayer.Processing, -10000d)]
    public sealed class SequenceService : ProjectComponentContainerService, IProjectSettingHost, IBackgroundLoadingService
    {
        /// <summary>
        /// Display name.
        /// </summary>
        public const string DisplayName = "Tasks";

        /// <summary>
        /// Path to save to
        /// </summary>
        public const string SavePath = "Sequences";

        /// <summary>
        /// The task count path to save to.
        /// </summary>
        public const string SequenceCountSavePath = "SequencesCount";

        /// <summary>
        /// Experimental settings
        /// </summary>
        private readonly ExperimentalSettings experimentalSettings;
        
        /// <summary>
        /// Task parallel options for loading multiple tasks concurrently.
        /// </summary>
        private readonly System.Threading.Tasks.ParallelOptions parallelOptions;

        /// <summary>
        /// The register to use
        /// </summary>
        private readonly IRegister register;

        /// <summary>
        /// The runtime control service
        /// </summary>
        private readonly IRuntime runtime;

        /// <summary>
        /// Information about the overall system, one thing we need is the machine name
        /// </summary>
        private readonly ISystemInformation systemInformation;

        /// <summary>
        /// Registered content verifiers.
        /// </summary>
        private readonly IEnumerable<ITaskContentVerifier> contentVerifiers;

        /// <summary>
        /// The sequence telemetry helper
        /// </summary>
        private readonly ISequenceTelemetryHelper sequenceTelemetryHelper;

        /// <summary>
        /// Logger used for logging.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(nameof(SequenceService));
        
        /// <summary>
        /// Is true if background task is complete
        /// </summary>
        private bool backgroundLoadComplete = false;

        /// <summary>
        /// Is true if this service should attempt to load tasks in the background
        /// </summary>
        private bool loadTasksInBackground = false;

        /// <summary>
        /// Task responsible for loading in the background.
        /// </summary>
        private System.Threading.Tasks.Task backgroundLoadTask = null;

        /// <summary>
        /// Project independent settings of the tasks.
        /// </summary>
        private TaskSettings settings;
        
        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        [Saved]
        public TaskSettings Settings
        {
            get
            {
                return this.settings;
            }

            set
            {
                this.settings = value;
            }
        }

        /// <summary>
        /// Loads all the contents of this component.
        /// </summary>
        /// <param name="content">The content of this component.</param>
        /// <param name="largeObjects">The large files needed for loading.</param>
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // A null content or a null SubContents applies nothing, not even the properties or
            // bindings.
            if (content?.SubContents == null)
            {
                return;
            }

            // Load this task component, because the read retrieves only the PROPERTIES.
            // The children must be loaded separately.
            ProjectContentUtilities.ApplyProperties(this, content, largeObjects);
            ProjectContentUtilities.ApplyBindings(this, content);

            var stopWatch = new Stopwatch();
            stopWatch.Start();

            // Three load modes. Sequential is used when parallel loading is off. Parallel runs on
            // this thread. Background runs parallel loading on the thread pool and returns at
            // once.
            if ((this.experimentalSettings.ShouldParallelLoadTasks) == false)
            {
                Logger.Trace($"Loaded {content.SubContents?.Count} tasks.");

                foreach (ProjectContent tempContent in content.SubContents)
                {
                    this.AddChild(ProjectContentFactories.CreateInstance(tempContent, largeObjects));
                }
            }
            else if (this.experimentalSettings.ShouldBackgroundLoadTasks == false)
            {
                this.ApplyTasksInParallel(content, largeObjects);
            }
            else
            {
                this.loadTasksInBackground = true;
                this.backgroundLoadTask = System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        this.ApplyTasksInParallel(content, largeObjects);
                    }
                    finally
                    {
                        this.backgroundLoadComplete = true;
                    }
                });
                // The flag is set before the load task finishes in any state, so it is set even if
                // the load throws.
                this.backgroundLoadTask.ContinueWith(task =>
                {
                    this.backgroundLoadComplete = true;
                    Logger.Trace($"Complete loading {content.SubContents.Count} blocks in background.");
                });
            }

            // In background mode the elapsed time only covers starting the load, not the load
            // itself.
            stopWatch.Stop();
            Logger.Trace($"Loaded Task {content.ContentPath} in {stopWatch.Elapsed.TotalSeconds} seconds");
        }

        /// <summary>
        /// Apply content and small files in parallel.
        /// Note: This method only applies content and small files, no bindings!
        /// </summary>
        /// <param name="content">The content of this component.</param>
        /// <param name="largeObjects">The large files needed for loading.</param>
        private void ApplyTasksInParallel(ProjectContent content, ILargeObjectTable largeObjects)
        {
            Logger.Trace($"ApplyTasksInParallel: Loading tasks with max degree of parallelism {this.parallelOptions.MaxDegreeOfParallelism}");

            // Instances are created on worker threads and collected in a thread-safe bag.
            // ConcurrentBag keeps no order, so children may be added in an order different from
            // SubContents.
            var blocks = new ConcurrentBag<IProjectComponent>();
            System.Threading.Tasks.Parallel.ForEach(content.SubContents, this.parallelOptions, component =>
            {
                Logger.Trace("Loading " + component.ContentPath);
                blocks.Add(ProjectContentFactories.CreateInstance(component, largeObjects));
            });

            Logger.Trace($"ApplyTasksInParallel: Adding {blocks.Count} blocks in sequential");
            // AddChild is called from this one thread only, after all parallel creation has
            // finished.
            foreach (var block in blocks.ToList())
            {
                this.AddChild(block);
            }
        }

        /// <summary>
        /// Gets the project setting instance managed by the host.
        /// </summary>
        /// <returns>The <see cref="TaskSettings"/> instance or null if it hasn't been loaded yet.</returns>
        public IProjectSetting GetSetting()
        {
            return this.Settings;
        }

        /// <summary>
        /// Gets the name of the component type.
        /// </summary>
        /// <returns>The name of the component type.</returns>
        protected override string GetServiceName()
        {
            return nameof(SequenceService);
        }

        /// <summary>
        /// Gets a description for this service.
        /// </summary>
        /// <returns>A string describing this service.</returns>
        public string GetName()
        {
            return nameof(SequenceService);
        }

        /// <summary>
        /// Checks to see if background load is complete indicating all blocks are loaded.
        /// </summary>
        /// <returns>True if background load is complete.</returns>
        public bool IsBackgroundTaskComplete()
        {
            // Returns true when no background load was requested.
            if (this.loadTasksInBackground == true)
            {
                return this.backgroundLoadComplete;
            }

            return true;
        }

        /// <summary>
        /// Retreive the task complete when tasks are being loaded in the background.
        /// </summary>
        /// <returns>Task with background load.</returns>
        public System.Threading.Tasks.Task GetBackgroundLoadingTask()
        {
            // Returns the load task itself, not its continuation. The completion flag is set before
            // the load task finishes.
            if (this.backgroundLoadTask != null)
            {
                return this.backgroundLoadTask;
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Called when this instance gets disabled.
        /// </summary>
        protected override void OnDisabled()
        {
            base.OnDisabled();
            // Turning the service off also turns off every child task. The tasks are turned back
            // on only by the runtime Started handler, not by OnEnabled.
            var children = this.GetAll<Task>();
            for (int i = 0; i < children.Length; i++)
            {
                children[i].Enabled = false;
            }
        }

        /// <summary>
        /// Called when this instance gets enabled.
        /// </summary>
        protected override void OnEnabled()
        {
            base.OnEnabled();
            
            var tasks = this.GetAll<Sequence>();
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i].UpdateOrder();
            }
        }

        /// <summary>
        /// Called when a new project has been started.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            // Add a task component to the children
            var task = new Task(this.register, this.systemInformation, this.contentVerifiers)
            {
                Name = Task.DefaultName
            };
            this.AddChild(task);
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Make sure we have a settings object, it will not exist if this is the first time a new
            // .sln has been opened
            if (this.Settings == null)
            {
                // Settings is null when nothing was loaded for it. The defaults turn background
                // garbage collection on.
                this.Settings = new TaskSettings();
                this.Settings.BackgroundGarbageCollection = true;
            }

            // Runs after the null check, so the GC values come from either the loaded or the
            // default settings.
            this.Settings.UpdateGcManagerValues();

            // From here on, each runtime start enables all tasks.
            this.runtime.Started += this.StartedTasks;

            // Track block usage in telemetry.
            var allBlocks = ChildComponents.SelectMany((t) =>
            {
                if (t is Task task)
                {
                    return task.Blocks;
                }

                return null;
            });
            int totalBlockCount = ChildComponents.Count();

            this.sequenceTelemetryHelper.TrackBlockUsage(this.ServiceName, totalBlockCount, allBlocks);
        }

        /// <summary>
        /// Connect the tasks to the runtime signals
        /// </summary>
        /// <param name="sender">reference to the object raising the event</param>
        /// <param name="e">The event args</param>
        private void StartedTasks(object sender, EventArgs e)
        {
            var tasks = this.GetAll<Task>();
            for (int i = 0; i < tasks.Length; i++)
            {
                // Enables the tasks that exist at the moment the runtime starts. Tasks added later
                // are not enabled here.
                tasks[i].Enabled = true;
            }
        }

        /// <summary>
        /// Creates a block.
        /// </summary>
        /// <param name="blockType">The type of the block.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="offsetX">The offset x component.</param>
        /// <param name="offsetY">The offset y component.</param>
        /// <param name="name">The name to give to the new block</param>
        /// <returns>The new block.</returns>
        public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
        {
            // The factory gets the parent as well, and Parent is set again below. Offsets and
            // Parent are all assigned before CompleteInitialization so that it sees them.
            var block = Locator.Current.GetInstance<IComponentFactory>().CreateComponent<IBlock>(blockType, name, parent);
            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;

            block.CompleteInitialization();
            return block;
        }

        /// <summary>
        /// Checks if this service is currently loading in the background.
        /// </summary>
        /// <returns>True if this service is still loading in the background.</returns>
        internal bool IsLoadingInBackground()
        {
            // True from the moment background loading is chosen until the load finishes.
            return this.loadTasksInBackground && !this.backgroundLoadComplete;
        }
    }
}
