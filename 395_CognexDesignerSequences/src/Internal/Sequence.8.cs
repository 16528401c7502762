namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Sequences.Internal.Regions;
    using Cognex.Designer.Utils;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Sequence type
    /// </summary>
    [Managed()]
    public class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, ITaskPoint, IEventSource, IScriptableObject, IExportable, IRunnable
    {
        private readonly IRegister register;

        /// <summary>
        /// Determines the time needed to execute a sequence.
        /// </summary>
        private readonly Stopwatch executionWatch = new Stopwatch();

        /// <summary>
        /// Sequence input pins
        /// </summary>
        private readonly PinCollection sequenceInputPins;

        /// <summary>
        /// Sequence output pins
        /// </summary>
        private readonly PinCollection sequenceOutputPins;

        /// <summary>
        /// Execution results.
        /// </summary>
        private SequenceExecutionResults executionResults;

        /// <summary>
        /// Execution order for actions within this sequence.
        /// </summary>
        private IBlock[] executionOrder;

        /// <summary>
        /// List of all parallel regions within the sequence
        /// </summary>
        private Regions.ControlRegion[] controlRegionOrder;

        /// <summary>
        /// A flag that identifies if the sequence is running.
        /// </summary>
        private bool isRunning;

        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();

        /// <summary>
        /// Scripts attached to the sequence.
        /// </summary>
        private readonly ScriptObjectCollection scripts;

        /// <summary>
        /// The y-coordinate of the sequence in the plan diagram.
        /// </summary>
        private double offsetY;

        /// <summary>
        /// The x-coordinate of the sequence in the plan diagram.
        /// </summary>
        private double offsetX;

        /// <summary>
        /// Information about the features supported by the system.
        /// </summary>
        private readonly ISystemInformation systemInformation;

        /// <summary>
        /// Event raised when the sequence is triggered while still running.
        /// </summary>
        private readonly IEvent eventOverrun;

        /// <summary>
        /// Verifiers that decide which content the sequence can contain.
        /// </summary>
        private readonly IEnumerable<ITaskContentVerifier> verifiers;

        /// <summary>
        /// The controlling region for the sequence.
        /// </summary>
        private IControlRegion controller;

        private static readonly ILogger logger = LogManager.GetLogger(typeof(Sequence));

        /// <summary>
        /// Occurs when the sequence is done executing.
        /// </summary>
        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

        /// <summary>
        /// Occurs when one of the sequence events is triggered.
        /// </summary>
        public event EventHandler<TriggeredEventArgs> Triggered;

        /// <summary>
        /// Occurs when the x-coordinate of the sequence changes.
        /// </summary>
        public event EventHandler OffsetXChanged;

        /// <summary>
        /// Occurs when the script references of the sequence are modified.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Gets a list of child items in the collection.
        /// </summary>
        System.Collections.Generic.IEnumerable<IBlock> IBlock.Children 
        { 
            get 
            {
                return Blocks;
            }
        }

        /// <summary>
        /// Gets the blocks contained within the sequence.
        /// </summary>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerable{IBlock}"/> object that
        /// contains the blocks of the sequence.</returns>
        public System.Collections.Generic.IEnumerable<IBlock> Blocks 
        { 
            get 
            {
                return ChildComponents.OfType<IBlock>();
            }
        }

        /// <summary>
        /// Gets a collection containing all links within the sequence.
        /// </summary>
        /// <returns>A collection of <see cref="SequenceLink"/> objects that denotes all links contained within the sequence.</returns>
        public IEnumerable<SequenceLink> Links 
        { 
            get
            {
                return ChildComponents.OfType<SequenceLink>();
            }
        }

        /// <summary>
        /// Gets or sets a comment to describe the block.
        /// </summary>
        [Saved()]
        public virtual string Comment { get; set; }

        /// <summary>
        /// Gets or sets an expression that controls when the block should execute.
        /// </summary>
        [Saved()]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// Value that dermines if the sequence is enabled.
        /// </summary>
        /// <returns>Boolean value that determines if this sequence is enabled.</returns>
        public bool Enabled
        {
            get
            {
                return this.ShouldRun();
            }
        }

        /// <summary>
        /// Gets the time that it takes to execute this sequence.
        /// </summary>
        [Published()]
        public double ExecutionTime
        {
            get
            {
                if (this.executionResults != null)
                {
                    return this.executionResults.ProcessingTime;
                }
                else
                {
                    return 0;
                }
            }

            private set
            {
                // This assumes a run has already created executionResults. It is only called from
                // ExecuteBlocks, after that object exists.
                this.executionResults.ProcessingTime = value;

                this.OnPropertyChanged(() => this.ExecutionTime);
            }
        }

        /// <summary>
        /// Gets a collection of events for this item.
        /// </summary>
        public IEvent[] Events
        {
            get
            {
                // The overrun event is always created, but it is only exposed when the system
                // supports the overrun feature.
                if (this.systemInformation.IsFeatureSupported(Base.OverrunFeatureName))
                {
                    return new IEvent[] { this.eventOverrun };
                }
                else
                {
                    return new IEvent[] { };
                }
            }
        }

        /// <summary>
        /// Gets or sets the controlling region for the block.
        /// </summary>
        public IControlRegion Controller 
        { 
            get
            {
                return this.controller;
            } 

            set
            {
                this.controller = value;
            } 
        }

        /// <summary>
        /// Gets a value that determines if the block is running.
        /// </summary>
        /// <returns>
        /// <value>True</value> if the sequence is running; otherwise <value>False</value>.
        /// </returns>
        [Published()]
        public bool IsRunning
        {
            get
            {
                return this.isRunning;
            }

            private set
            {
                this.isRunning = value;
                this.OnPropertyChanged(() => this.IsRunning);
            }
        }

        /// <summary>
        /// Gets a value that determines if the status of the block is error.
        /// </summary>
        /// <returns>
        /// <value>True</value> if the sequence has an error; otherwise <value>False</value>.
        /// </returns>
        [Published()]
        public bool HasError
        {
            get
            {
                if (this.executionResults != null)
                {
                    // Any result other than None counts as an error, not just Error.
                    return this.executionResults.Result != BlockResultStatus.None;
                }
                else
                {
                    return false;
                }
            }

            private set
            {
                this.executionResults.Result = value ? BlockResultStatus.Error : BlockResultStatus.None;

                this.OnPropertyChanged(() => this.HasError);
            }
        }

        /// <summary>
        /// Gets or sets a collection of input pins for this block.
        /// </summary>
        public virtual PinCollection Inputs 
        { 
            get
            {
                return this.sequenceInputPins;
            }

            // Assignments are ignored, because the pin collections are fixed for the life of the
            // sequence.
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a collection of output pins for this block.
        /// </summary>
        public virtual PinCollection Outputs 
        { 
            get
            {
                return this.sequenceOutputPins;
            }

            set
            {
            }
        }
        
        /// <summary>
        /// Gets or sets the x-coordinate of the block's position in the plan diagram.
        /// </summary>
        [Saved()]
        public double OffsetX { 
            get
            {
                return this.offsetX;
            }

            set
            {
                this.offsetX = value;
                this.OnPropertyChanged(() => this.OffsetX);
                EventHandler offsetChanged = this.OffsetXChanged;
                if (offsetChanged != null)
                {
                    offsetChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of the block's position in the plan diagram.
        /// </summary>
        [Saved()]
        public double OffsetY 
        { 
            get
            {
                return this.offsetY;
            }

            set
            {
                this.offsetY = value;

                this.OnPropertyChanged(() => this.OffsetY);
            }
        }

        /// <summary>
        /// Gets or sets the parent item.
        /// </summary>
        IApplicationComponent IBlock.Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        BlockStatus IBlock.Status
        {
            get
            {
                return this.executionResults;
            }
        }

        /// <summary>
        /// Gets the execution results status.
        /// </summary>
        public SequenceExecutionResults Status
        {
            get
            {
                return this.executionResults;
            }
        }

        /// <summary>
        /// Gets or sets the thread ID for the block.
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// Gets the scripts attached to the sequence.
        /// </summary>
        public ScriptObjectCollection Scripts
        {
            get
            {
                return this.scripts;
            }
        }

        /// <summary>
        /// Gets the scriptable points of the sequence.
        /// </summary>
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                return this.GetScriptPoints();
            }
        }

        /// <summary>
        /// Adds a link to a sequence.
        /// </summary>
        /// <param name="source">Reference to the source block.</param>
        /// <param name="sourcePath">Output path for the value.</param>
        /// <param name="destination">Reference to the destination block.</param>
        /// <param name="destinationPath">Input path for the value.</param>
        /// <param name="overrideAccessControl">Ignore read and write permissions on link.</param>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath, bool overrideAccessControl = false)
        {
            SequenceLink newLink;
            Pin destinationPin;

            if (source == null) 
            {
                throw new ArgumentNullException("source");
            } 
            else if (sourcePath == null)
            {
                throw new ArgumentNullException("sourcePath");
            }
            else if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            else if (destinationPath == null)
            {
                throw new ArgumentNullException("destinationPath");
            }
            else if (source.Outputs.ContainsKey(sourcePath) == false)
            {
                throw new ArgumentException("sourcePath");
            }
            else if (destination.Inputs.ContainsKey(destinationPath) == false)
            {
                throw new ArgumentException("destinationPath");
            }
            else if (this.Blocks.Contains(source) == false) 
            {
                throw new ArgumentException("Source must be in sequence.", "source");
            }
            else if (!this.Blocks.Contains(destination))
            {
                throw new ArgumentException("Destination must be in sequence.", "destination");
            }

            newLink = new SequenceLink(this.register);
            newLink.Source = source;
            newLink.SourcePath = sourcePath;
            newLink.Destination = destination;
            newLink.DestinationPath = destinationPath;

            destinationPin = destination.Inputs[destinationPath];

            Pin sourcePin = source.Outputs[sourcePath];

            // This check is done before CanConnectLink, which works it out again. Its result
            // decides whether the existing link on the pin is replaced.
            bool isDestinationLinked = this.HasDestinationLink(newLink.DestinationName, destinationPath);

            // When the connection is refused, the method returns quietly without an exception, and
            // the caller gets no signal. overrideAccessControl skips every pin and tag permission
            // check.
            if (overrideAccessControl == false && this.CanConnectLink(sourcePin, destinationPin, newLink) == false)
            {
                return;
            }

            // Replace the link already connected to the destination pin.
            if (isDestinationLinked)
            {
                // A destination pin holds only one link, so the old link is removed before the new
                // one is added. base.RemoveChild is used here, which goes through OnRemoveChild
                // and disconnects the old link.
                base.RemoveChild(this.GetLinkFromDestinationPin(newLink.DestinationName, destinationPath));
            }

            this.AddChild(newLink);

            if (newLink.DestinationPin != null)
            {
                // Clearing the operation lets the linked value, not a pin operation, supply the
                // input.
                newLink.DestinationPin.Operation = null;
            }

            try
            {
                // The value is copied right away, so the destination shows the linked value before
                // the next run. A failure is only logged and the link is kept.
                newLink.CopyData();
            }
            catch (Exception exception)
            {
                logger.DebugException("Unable to disconnect link from sequence.", exception);
            }
        }

        /// <summary>
        /// Sees if a link has been connected.
        /// </summary>
        /// <param name="blockName">The destination block name.</param>
        /// <param name="pinName">The destination block pin name.</param>
        /// <returns><c>True</c> if link is connected, <c>False</c> otherwise.</returns>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            using (var linkEnumerator = this.Links.GetEnumerator())
            {
                while (linkEnumerator.MoveNext())
                {
                    var link = linkEnumerator.Current;
                    // The comparisons are case-insensitive, and a link counts as connected at
                    // either end. HasDestinationLink, by contrast, matches exactly and only on the
                    // destination.
                    if (string.Compare(link.DestinationName, blockName, true) == 0)
                    {
                        if (string.Compare(link.DestinationPath, pinName, true) == 0)
                        {
                            return true;
                        }
                    }

                    if (string.Compare(link.SourceName, blockName, true) == 0)
                    {
                        if (string.Compare(link.SourcePath, pinName, true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the data from each link to the applicable input on the respective destination block for an iteration of the sequence.
        /// </summary>
        /// <param name="destination">The destination block.</param>
        public void CopyLinkValues(IBlock destination)
        {
            // Every link is scanned for each block, so a run costs blocks times links. Reference
            // equality is used, so the destination must be the same instance as the one stored in
            // the link.
            foreach (SequenceLink link in this.Links) 
            {
                if (link.Destination == destination)
                {
                    link.CopyData();
                }
            }
        }
        
        /// <summary>
        /// This is called before execution of each sequences's blocks.
        /// </summary>
        protected virtual void ExecutionBegin()
        {
        }

        /// <summary>
        /// This is called after execution of each sequences's blocks.
        /// </summary>
        protected virtual void ExecutionEnd()
        {
        }

        /// <summary>
        /// Called to run a block.
        /// </summary>
        public void Execute()
        {
            this.ExecuteBlocks(this.executionOrder);
        }

        /// <summary>
        /// Used to run a specific set of blocks in a sequence.
        /// </summary>
        /// <param name="sequenceBlocks">The blocks within the sequence to run.</param>
        public void ExecuteBlocks(IBlock[] sequenceBlocks)
        {
            string errorMessage = null;

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Executing sequence {0}.", this.Handle.Name);
            }

            // A new trigger that arrives while a run is still in progress is not queued. It only
            // raises the overrun event and returns, and the results of the current run are left
            // untouched.
            bool alreadyRunning;
            lock (this.runLock)
            {
                alreadyRunning = this.isRunning;
                this.isRunning = true;
            }
            if (alreadyRunning)
            {
                this.NotifyOverrun();
                return;
            }

            // Start executing a sequence.
            this.IsRunning = true;

            // A fresh results object is created for every run. The ExecutionTime and HasError
            // setters write into it, so they must not be used before this point.
            this.executionResults = new SequenceExecutionResults(this);

            try
            {
                IBlock block;
                this.executionWatch.Restart();

                // run begin-sequence function
                this.ExecutionBegin();

                if (sequenceBlocks != null)
                {
                    // Every block in the list has its status reset first, including blocks owned
                    // by a control region and disabled blocks. This way no status from an earlier
                    // run is left visible.
                    for (int i = 0; i < sequenceBlocks.Length; i++)
                    {
                        var resettable = sequenceBlocks[i] as IResetStatus;
                        if (resettable != null)
                        {
                            resettable.ResetStatus();
                        }
                    }

                    // run loop
                    for (int i = 0; i < sequenceBlocks.Length; i++)
                    {
                        block = sequenceBlocks[i];

                        // Blocks within a control region are run by the region.
                        if (block.Controller != null)
                        {
                            continue;
                        }

                        // See if the block is enabled.
                        if (!block.Enabled)
                        {
                            continue;
                        }

                        // Skip the remaining blocks after an error.
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            continue;
                        }

                        // A failed link copy sets errorMessage, so every later block in this loop
                        // is skipped by the check above. If the OnDestinationPinAccess script
                        // allows the copy error, errorMessage stays null and later blocks still
                        // run, but this block is not executed.
                        if (!this.TryCopyLinkValues(block, this.executionResults, out errorMessage))
                        {
                            continue;
                        }

                        // errorMessage is overwritten on each call. Once a block fails, the check
                        // above skips all remaining blocks, so the first failure is the one that
                        // is reported.
                        this.TryExecute(block, this.executionResults, out errorMessage);
                    }

                    // IsComplete is set only when a block array was supplied and no error is
                    // pending. A null array leaves it false, even though no error is reported.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.executionResults.IsComplete = true;
                    }
                }

                this.ExecutionEnd();
            }
            catch (System.Exception exception)
            {
                logger.WarnException("Sequence run failed.", exception);

                errorMessage = exception.Message;
                this.executionResults.Exception = exception;
            }
            finally
            {
                // Everything in this finally block has its own try. A failing handler or script is
                // logged here, and IsRunning is still cleared below. Without this, one exception
                // would keep the sequence in the overrun state permanently.
                try
                {
                    this.executionResults.InputPinResults = PinResultCollection.FromPins(((IBlock)this).Inputs.Values);
                    this.executionResults.OutputPinResults = PinResultCollection.FromPins(((IBlock)this).Outputs.Values);

                    this.OnExecuteComplete();

                    // See if the run succeeded, and set the result.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.HasError = false;
                    }
                    else
                    {
                        this.HasError = true;
                        this.executionResults.ErrorMessage = errorMessage;
                        // An exception caught above takes precedence. Otherwise the exceptions of
                        // the child blocks are collected into one AggregateException. If no child
                        // recorded an exception, the aggregate is empty but still carries the
                        // message.
                        this.executionResults.Exception = this.executionResults.Exception
                            ?? new AggregateException(
                                errorMessage,
                                this.executionResults.Children.Where(child => child.Exception != null).Select(child => child.Exception));
                    }

                    // ExecutionTime is set after OnExecuteComplete and the result flags, so the
                    // measured time includes those steps.
                    this.ExecutionTime = this.executionWatch.Elapsed.TotalMilliseconds;

                    EventHandler<SequenceCompleteEventArgs> sequenceComplete = this.SequenceComplete;
                    if (sequenceComplete != null)
                    {
                        sequenceComplete(this, new SequenceCompleteEventArgs(this.executionResults));
                    }

                    // The script runs after SequenceComplete subscribers have been notified, and
                    // it runs whether or not the sequence failed.
                    this.RunScript("OnExecutionCompleted");
                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace("Sequence {0} successfully complete.", this.Handle.Name);
                    }
                }
                catch (Exception exception)
                {
                    logger.WarnException("Sequence End Failed.", exception);
                }

                // Stop executing the sequence.
                this.IsRunning = false;
            }
        }

        /// <summary>
        /// Called when the sequence is about to execute, to initialize various elements of the sequence.
        /// </summary>
        public virtual void CompleteInitialization()
        {
            this.Prepare();
        }

        /// <summary>
        /// Ability for the sequence to add or alter pins.
        /// </summary>
        public virtual void FillPinOperations()
        {
        }

        /// <summary>
        /// Sets the block ready to execute.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Deletes all links to specified pin in a sequence.
        /// </summary>
        /// <param name="sequencePin">The pin for which links are to be removed.</param>
        public void RemoveLinks(Pin sequencePin)
        {
            // The links are copied to an array first, because RemoveChild changes the child
            // collection while it is being iterated.
            var links = this.Links.ToArray();

            for (int i = 0; i < links.Length; i++)
            {
                var link = links[i];

                // See if pin is the source or destination of the link.
                if (sequencePin.IsInput)
                {
                    if (link.Destination != sequencePin.Parent)
                    {
                        continue;
                    }

                    // Make sure this is the right pin.
                    if (link.DestinationPath != sequencePin.Name)
                    {
                        continue;
                    }
                }
                else
                {
                    if (link.Source != sequencePin.Parent)
                    {
                        continue;
                    }

                    // Make sure this is the right pin.
                    if (link.SourcePath != sequencePin.Name)
                    {
                        continue;
                    }
                }

                // Ok delete this link.
                this.RemoveChild(link);
            }
        }

        /// <summary>
        /// Updates all blocks within sequence processing order.
        /// </summary>
        public void UpdateOrder()
        {
            // Update all groups in this sequence.
            this.UpdateGroupOrder();

            // The sequences returned by GetAll are reordered as well. Since CanContain rejects
            // nested sequences, this normally has nothing to do.
            this.GetAll<Sequence>().ForEach(seq => seq.UpdateOrder());
        }

        /// <summary>
        /// Checks whether this item can be exported.
        /// </summary>
        /// <returns>
        /// <value>True</value> if this item can be exported; otherwise <value>False</value>.
        /// </returns>
        public virtual bool CanExport()
        {
            return true;
        }

        /// <summary>
        /// Exports this item to a project content.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns><see cref="ProjectContent">Project content</see> created from exporting the block.</returns>
        public virtual ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Returns a value indicating whether the container can receive objects of the specified type as child components.
        /// </summary>
        /// <param name="childType">The type of the child object to compare.</param>
        /// <param name="childContent">Child component that will be verified.</param>
        /// <returns>
        /// <see langword="true"/> if the container can contain objects of the specified type;
        /// otherwise, <see langword="false"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="childType" /> is <see langword="null"/>.</exception>
        public override bool CanContain(Type childType, ProjectContent childContent = null)
        {
            // Any verifier can veto the child. A null childType would throw on GetCustomAttributes
            // below.
            if (this.verifiers != null && this.verifiers.Any((verifier) => !verifier.CanContain(this, childType, childContent)))
            {
                return false;
            }

            var requiredContainer = childType.GetCustomAttributes(typeof(RequiredContainerAttribute), false).FirstOrDefault() 
                                    as RequiredContainerAttribute;
            
            bool canContainBlock = requiredContainer != null ? 
                                            requiredContainer.RequiredContainerType.IsAssignableFrom(this.GetType()) : true;

            // Sequences and tasks cannot be placed within a sequence.
            bool isNestedContainer = childType == typeof(Sequence) || childType == typeof(Task);

            return !isNestedContainer && canContainBlock && base.CanContain(childType, childContent);            
        }

        /// <summary>
        /// Attaches a script to the sequence.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <param name="script">The script object.</param>
        /// <param name="scriptDefinition">The script definition.</param>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.Scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        /// <summary>
        /// Detaches a script from the sequence.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        public void DetachScript(string scriptName)
        {
            this.Scripts.DetachScript(scriptName);
        }

        /// <summary>
        /// Gets the definition of a script.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <returns>The script definition.</returns>
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.Scripts.GetDefinition(scriptName);
        }

        /// <summary>
        /// Gets a script attached to the sequence.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <returns>The script object.</returns>
        public IScriptObject GetScript(string scriptName)
        {
            return this.Scripts.GetScript(scriptName);
        }

        /// <summary>
        /// Runs a script attached to the sequence.
        /// </summary>
        /// <param name="scriptName">The name of the script.</param>
        /// <param name="args">The script arguments.</param>
        /// <returns>The result of the script.</returns>
        public object RunScript(string scriptName, params object[] args)
        {
            return this.Scripts.RunScript(scriptName, args);
        }

        /// <summary>
        /// Raises the <see cref="ProjectComponentContainer.AddChild"/> event.
        /// </summary>
        /// <param name="component">The project component contained in the event data.</param>
        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            IBlock block = component as IBlock;
            if (block != null)
            {
                block.Parent = this;
            }
        }

        /// <summary>
        /// Invoked when a child component was registered in the host designer.
        /// </summary>
        /// <param name="component">The child component.</param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            var block = component as IBlock;
            if (block != null)
            {
                // Registration initializes the block and then recomputes the order, so a newly
                // added block takes part in the next run.
                block.CompleteInitialization();

                this.UpdateGroupOrder();
            }

            // Connect any links beloning to this sequences
            var link = component as SequenceLink;
            if (link != null)
            {
                try
                {
                    // A link that cannot connect, for example to a missing block, is removed right
                    // away instead of being kept half-connected.
                    link.Connect(this.Handle.Name);
                    link.Broken += this.linkBroken;
                }
                catch (Exception)
                {
                    base.RemoveChild(link);
                }
            }
        }

        /// <summary>
        /// Invoked when the sequence has been registered in the host designer.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();

            this.Scripts.ScriptOwnerHandle = this.Handle;
        }

        /// <summary>
        /// Raises the <see cref="ProjectComponentContainer.RemoveChild"/> event, and updates any control regions.
        /// </summary>
        /// <param name="component">The project component contained in the event data.</param>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            // A region is cleared before removal, so its member blocks lose their controller and
            // go back to being run directly by the sequence.
            var region = component as IControlRegion;
            if (region != null)
            {
                // Clear out any watened parallels.
                region.Clear();
            }

            var item = component as IBlock;
            if (item != null)
            {
                // Remove any links to this block in any sequences.
                this.RemoveLinksTo(item);

                base.OnRemoveChild(component);

                this.UpdateGroupOrder();
            }

            var link = component as SequenceLink;
            if (link != null)
            {
                base.OnRemoveChild(component);

                this.DisconnectLink(link);
            }
        }

        /// <summary>
        /// This is called after execution of all of the sequences's blocks.
        /// </summary>
        protected virtual void OnExecuteComplete()
        {
        }

        /// <summary>
        /// Determines if a link can be connected between two pins.
        /// </summary>
        /// <param name="source">The source pin.</param>
        /// <param name="destination">The destination pin.</param>
        /// <param name="link">The link to connect.</param>
        /// <returns><c>True</c> if the link can be connected, <c>False</c> otherwise.</returns>
        private bool CanConnectLink(Pin source, Pin destination, SequenceLink link)
        {
            // All checks are evaluated up front. A tag that cannot be disconnected rejects the
            // link first, then a link that cannot be replaced, and only then is pin compatibility
            // decided.
            bool canConnectPin = source.CanConnectLinkToPin(destination);
            bool canReplaceLink = false;
            bool isDestinationLinked = this.HasDestinationLink(link.DestinationName, link.DestinationPath);
            bool canDisconnectTag = PinExtensions.CanDisconnectTag(destination);

            if (isDestinationLinked)
            {
                // The link already on the destination pin has to allow being replaced.
                SequenceLink existingLink = this.GetLinkFromDestinationPin(link.DestinationName, link.DestinationPath);
                canReplaceLink = existingLink.SourcePin.CanDisconnectLinkTo(existingLink.DestinationPin);
            }

            if (!canDisconnectTag)
            {
                return false;
            }

            if (isDestinationLinked && !canReplaceLink)
            {
                return false;
            }

            return canConnectPin;
        }

        /// <summary>
        /// Determines if a link is connected to the specified destination pin.
        /// </summary>
        /// <param name="destinationBlockName">The destination block name.</param>
        /// <param name="destinationPinName">The destination pin name.</param>
        /// <returns><c>True</c> if a link is connected to the pin, <c>False</c> otherwise.</returns>
        private bool HasDestinationLink(string destinationBlockName, string destinationPinName)
        {
            // Exact, case-sensitive name matching is used here, unlike IsLinkConnected.
            return this.Links.Any(
                sequenceLink => string.Equals(sequenceLink.DestinationName, destinationBlockName)
                                    && string.Equals(sequenceLink.DestinationPath, destinationPinName));
        }

        /// <summary>
        /// Gets the link connected to the specified destination pin.
        /// </summary>
        /// <param name="destinationBlockName">The destination block name.</param>
        /// <param name="destinationPinName">The destination pin name.</param>
        /// <returns>The link, or <c>null</c> if no link is connected to the pin.</returns>
        protected internal SequenceLink GetLinkFromDestinationPin(string destinationBlockName, string destinationPinName)
        {
            return this.Links.FirstOrDefault(
                sequenceLink => string.Equals(sequenceLink.DestinationName, destinationBlockName)
                                    && sequenceLink.DestinationPath == destinationPinName);
        }
        
        /// <summary>
        /// Gets the link connected to the specified destination pin.
        /// </summary>
        /// <param name="p">The destination pin.</param>
        /// <returns>The link, or <c>null</c> if no link is connected to the pin.</returns>
        protected internal SequenceLink GetLinkFromDestinationPin(Pin p)
        {
            IProjectComponent projectComponent = p.Parent as IProjectComponent;
            if (projectComponent == null)
            {
                return null;
            }

            return this.GetLinkFromDestinationPin(projectComponent.Name, p.Name);
        }

        /// <summary>
        /// Runs the destination pin access script, if there is one, to determine if an error can be ignored.
        /// </summary>
        /// <param name="destinationBlockName">The block name.</param>
        /// <param name="destinationPinName">The second script argument.</param>
        /// <returns><c>True</c> if the script allows the error to be ignored, <c>False</c> otherwise.</returns>
        private bool BypassDestinationAccessCheck(string destinationBlockName, string destinationPinName)
        {
            if (this.Scripts.GetScript("OnDestinationPinAccess") == null)
            {
                return false;
            }

            // The script result is converted with Convert.ToBoolean, so a null result becomes
            // false and a value that cannot be converted throws.
            return Convert.ToBoolean(this.RunScript("OnDestinationPinAccess", destinationBlockName, destinationPinName));
        }

        /// <summary>
        /// Event handler for when the destination of a link has been modified. Will delete the link if it is broken.
        /// </summary>
        /// <param name="sender">Object that is calling this function.</param>
        /// <param name="e">Event arguments from the event handler.</param>
        private void linkBroken(object sender, EventArgs e)
        {
            base.RemoveChild((SequenceLink)sender);
        }

        /// <summary>
        /// Determines if the sequence should run based upon its condition.
        /// </summary>
        /// <returns>Flag that determines if the sequence should run.</returns>
        private bool ShouldRun()
        {
            if (this.Condition != null)
            {
                // The condition is evaluated on every read of Enabled, so its value can change
                // between runs.
                return Convert.ToBoolean(this.Condition.GetValue());
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Raises the <see cref="ScriptsModified"/> event.
        /// </summary>
        /// <param name="sender">Object that is calling this function.</param>
        /// <param name="e">Event arguments from the event handler.</param>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified = this.ScriptsModified;
            if (scriptsModified != null)
            {
                scriptsModified(this, e);
            }
        }

        /// <summary>
        /// Copies data from a link into a block.
        /// </summary>
        /// <param name="item">Block to receive the link data.</param>
        /// <param name="blockStatus">The existing execution status.</param>
        /// <param name="errorMessage">If false, the result error message.</param>
        /// <returns>
        /// <c>True</c> if successful, <c>False</c> otherwise.
        /// </returns>
        internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;
            var succeeded = true;

            try
            {
                this.CopyLinkValues(item);
            }
            catch (Exception exception)
            {
                logger.WarnException(
                    string.Concat("Execution of ", item.Handle.ShortName, " stopped, links could not be copied: ", exception.Message),
                    exception);

                // The script receives the exception message as its second argument, even though
                // that argument is described as a pin name. A true result suppresses the sequence
                // error, but the failure is still recorded below.
                if (!this.BypassDestinationAccessCheck(item.Handle.Name, exception.Message))
                {
                    errorMessage = exception.Message;
                }

                var block = item as Block;
                if (block != null)
                {
                    // The failure is recorded on the block status, which is then added to the
                    // sequence results as a child status.
                    block.Status.ErrorMessage = exception.Message;
                    block.Status.Exception = exception;
                    block.Status.Result = BlockResultStatus.Error;
                    blockStatus.AddChildStatus(block.Status);
                }

                succeeded = false;
            }

            return succeeded;
        }

        /// <summary>
        /// Try to execute the item.
        /// </summary>
        /// <param name="item">The block that is to be executed.</param>
        /// <param name="blockStatus">The current execution status.</param>
        /// <param name="errorMessage">The execution result.</param>
        /// <returns><c>True</c> if the execution was successful, <c>False</c> otherwise.</returns>
        internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;

            if (logger.IsTraceEnabled)
            {
                logger.Trace("Executing item {0}.", item.Handle.ShortName);
            }

            // This records the X position of the block now running, so the results show where the
            // run stopped.
            this.executionResults.ExecutionBreak = item.OffsetX;

            try
            {
                item.Execute();
            }
            catch (Exception e)
            {
                // An exception from Execute is turned into an error status. A block can also
                // report an error through its status without throwing, and the check below treats
                // both cases the same way.
                item.Status.Result = BlockResultStatus.Error;
                item.Status.ErrorMessage = e.Message;
                item.Status.Exception = e;
                logger.WarnException("Execution of " + item.Handle.Name + " failed", e);
            }

            blockStatus.AddChildStatus(item.Status);
            // An error that the access script allows is still added to the child statuses, but it
            // returns true and does not stop the remaining blocks.
            if (item.Status.Result == BlockResultStatus.Error
                && !this.BypassDestinationAccessCheck(item.Handle.Name, item.Status.ErrorMessage))
            {
                errorMessage = (item.Status.ErrorMessage);
            }

            return errorMessage == null;
        }

        /// <summary>
        /// Removes all links to sequence.
        /// </summary>
        /// <param name="sequence">The target sequence block.</param>
        protected void RemoveLinksTo(IBlock sequence)
        {
            var links = this.Links.ToArray();
            for (int i = 0; i < links.Length; i++)
            {
                var link = links[i];
                if (link.Source == sequence || link.Destination == sequence)
                {
                    base.RemoveChild(link);
                }
            }
        }

        /// <summary>
        /// Disconnects a link from its pins and stops watching it for breaks.
        /// </summary>
        /// <param name="linkToDelete">The link to disconnect.</param>
        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            // The handler is detached as well, so a removed link can no longer raise Broken
            // against this sequence.
            linkToDelete.Disconnect();
            linkToDelete.Broken -= this.linkBroken;
        }

        /// <summary>
        /// Updates the order of execution for the sequence
        /// </summary>
        protected void UpdateGroupOrder()
        {
            IBlock block;
            IControlRegion region;

            // start indexing at processing order 
            int order = this.ThreadID;

            // Blocks run left to right by X position; ties are ordered top to bottom by Y. For
            // example, blocks at (10,5), (10,2) and (3,9) run as (3,9), (10,2), (10,5).
            this.executionOrder = this.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();

            this.controlRegionOrder = this.executionOrder.OfType<Regions.ControlRegion>().OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();        

            IBlock[] items = this.executionOrder;

            for (int index = 0; index < items.Length; ++index)
            {
                // All thread IDs are cleared first, so a block that was moved out of every region
                // ends up with 0.
                items[index].ThreadID = 0;
            }

            foreach (Regions.ControlRegion group in this.controlRegionOrder)
            {
                // Each region is rebuilt from scratch from the current positions. A block that
                // lies inside several overlapping regions ends up owned by the last one in region
                // order.
                group.Clear();

                items = this.executionOrder;

                for (int index = 0; index < items.Length; ++index)
                {
                    block = items[index];

                    // See if the block lies within the group.
                    if (!group.Contains(block.OffsetX, block.OffsetY))
                    {
                        continue;
                    }

                    // See if the block is already in a group.
                    if (block.Controller != null)
                    {
                        // Have to get this each time, in case it isn't updated fast enough.
                        region = block.Controller;
                        if (region != null)
                        {
                            region.RemoveBlock(block);
                            // This ID is immediately overwritten below when the new group is
                            // parallel.
                            block.ThreadID = group.ThreadID;
                        }
                    }

                    // Update the sequence index.
                    if (group is ParallelRegion)
                    {
                        // Each block in a parallel region gets its own ID, so sibling blocks can
                        // run on separate threads. Blocks in other region types keep 0 or the ID
                        // they inherited.
                        block.ThreadID = ++order;
                    }

                    group.AddBlock(block);
                }
            }
        }

        /// <summary>
        /// Used for sequences to notify host of overrun issue.
        /// </summary>
        protected void NotifyOverrun()
        {
            // The event is raised only when there are subscribers. The overrun event is passed
            // even when Events does not list it because the overrun feature is unsupported.
            if (this.Triggered != null)
            {
                this.Triggered(this, new TriggeredEventArgs(this.eventOverrun));
            }
        }

        /// <summary>
        /// Helper function used to create script point array.
        /// </summary>
        /// <returns>
        /// Scriptable points for each block.
        /// </returns>
        protected ScriptablePoint[] GetScriptPoints()
        {
            // The argument names and the bool return type must match what
            // BypassDestinationAccessCheck passes to and expects from the script.
            ScriptablePoint attributesRead = new ScriptablePoint("OnDestinationPinAccess", "OnDestinationPinAccessCommon", string.Empty, new[] { new ArgumentDescriptor("destinationBlockName", typeof(string)), new ArgumentDescriptor("destinationPinName", typeof(string)) }, typeof(bool), false);
            ScriptablePoint execution = new ScriptablePoint("OnExecutionCompleted", "OnExecutionCompletedCommon", string.Empty, false);
            return new[] { attributesRead, execution };
        }
    }
}
