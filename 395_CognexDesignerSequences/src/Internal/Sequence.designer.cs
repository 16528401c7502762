namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Sequences.Internal.Regions;
    
    
    /// <summary>
    /// A sequence is a group of operations that appear in a graphical sequence editor.
    /// </summary>
    [Cognex.Designer.Core.Internal.Attributes.ManagedAttribute()]
    public partial class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, ITaskPoint, IEventSource, IScriptableObject, IExportable
    {
        
        private static readonly ILogger logger;
        
        private string comment;
        
        private ExpressionData condition;
        
        private SequenceExecutionResults executionResults;
        
        private ISystemInformation systemInformation;
        
        private IEvent triggerEvent;
        
        private IControlRegion controllerRegion;
        
        private bool isRunning;
        
        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();
        
        private PinCollection inputPins;
        
        private PinCollection outputPins;
        
        private double offsetX;
        
        private double offsetY;
        
        private IApplicationComponent parentComponent;
        
        private int sequenceThreadID;
        
        private IBlock[] orderedBlocks;
        
        private ControlRegion[] orderedRegions;
        
        private Stopwatch executionStopwatch;
        
        private Cognex.ServiceLocator.IServiceLocator serviceLocator;
        
        static Sequence()
        {
            logger = LogManager.GetLogger(typeof(Sequence));
        }
        
        /// <summary>
        /// Occurs when the execution of the sequence is complete.
        /// </summary>
        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;
        
        /// <summary>
        /// Occurs when the sequence is asked to execute while a previous execution is still running.
        /// </summary>
        /// <remarks>
        /// The event sender is the sequence (this); the event arguments include the event handle.
        /// </remarks>
        public event EventHandler<Cognex.Designer.Core.Internal.TriggeredEventArgs> Triggered;
        
        public event EventHandler OffsetXChanged;
        
        System.Collections.Generic.IEnumerable<IBlock> IBlock.Children
        {
            get
            {
                return this.Blocks;
            }
        }
        
        /// <summary>
        /// Gets the collection of blocks contained in this sequence.
        /// </summary>
        public IEnumerable<IBlock> Blocks
        {
            get
            {
                return this.ChildComponents.OfType<IBlock>();
            }
        }
        
        /// <summary>
        /// Gets a collection of links within this sequence.
        /// </summary>
        public IEnumerable<SequenceLink> Links
        {
            get
            {
                return this.ChildComponents.OfType<SequenceLink>();
            }
        }
        
        /// <summary>
        /// Gets or sets the comment that should be associated with this sequence.
        /// </summary>
        [SavedAttribute()]
        public virtual string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }
        
        /// <summary>
        /// Gets or sets condition that indicates whether this flow should be executed.
        /// </summary>
        [SavedAttribute()]
        public ExpressionData Condition
        {
            get
            {
                return this.condition;
            }
            set
            {
                this.condition = value;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this sequence, or a descendant block or sequence, is enabled for
        /// execution.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.EvaluateCondition();
            }
        }
        
        /// <summary>
        /// Gets the execution time of the flow the last time it ran in milliseconds. When the design executes with a trace
        /// enabled this time includes overhead of tracing executing blocks. For more accurate execution time measurement
        /// disable execution tracing. This time includes the execution time of all blocks that are set to execute synchronously and do not
        /// override their synchronous behavior, and are part of the execution of this flow. This time does not include the execution time
        /// of background execution blocks, such as the camera acquisition blocks.
        /// </summary>
        [PublishedAttribute()]
        public double ExecutionTime
        {
            get
            {
                if ((this.executionResults != null))
                {
                    return this.executionResults.ProcessingTime;
                }
                return 0;
            }
            private set
            {
                this.executionResults.ProcessingTime = value;
                this.OnPropertyChanged(() => this.ExecutionTime);
            }
        }
        
        /// <summary>
        /// Gets the list of events that this object publishes.
        /// </summary>
        public Cognex.Designer.Core.Internal.IEvent[] Events
        {
            get
            {
                if (this.systemInformation.IsFeatureSupported("MultipleCores"))
                {
                    return new Cognex.Designer.Core.Internal.IEvent[1] { this.triggerEvent};
                }
                return new Cognex.Designer.Core.Internal.IEvent[0] { };
            }
        }
        
        public Cognex.Designer.Sequences.Internal.Regions.IControlRegion Controller
        {
            get
            {
                return this.controllerRegion;
            }
            set
            {
                this.controllerRegion = value;
            }
        }
        
        /// <summary>
        /// Gets whether the sequence is currently being executed.
        /// </summary>
        [PublishedAttribute()]
        public bool IsRunning
        {
            get
            {
                return this.isRunning;
            }
            private set
            {
                this.isRunning = value;
                this.OnPropertyChanged("IsRunning");
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this sequence contains runtime error on its last execution.
        /// </summary>
        [PublishedAttribute()]
        public bool HasError
        {
            get
            {
                if ((this.executionResults != null))
                {
                    return (this.executionResults.Result != BlockResultStatus.None);
                }
                return false;
            }
            private set
            {
                this.executionResults.Result = (value ? BlockResultStatus.Error : BlockResultStatus.None);
                this.OnPropertyChanged("HasError");
            }
        }
        
        /// <summary>
        /// Gets the collection of input pins for the associated block.
        /// </summary>
        public virtual PinCollection Inputs
        {
            get
            {
                return this.inputPins;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Gets the collection of output pins for the associated block.
        /// </summary>
        public virtual PinCollection Outputs
        {
            get
            {
                return this.outputPins;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Gets the horizontal position of the block in the sequence.
        /// </summary>
        [SavedAttribute()]
        public double OffsetX
        {
            get
            {
                return this.offsetX;
            }
            set
            {
                this.offsetX = value;
                this.OnPropertyChanged("OffsetX");
                if ((this.OffsetXChanged != null))
                {
                    this.OffsetXChanged(this, System.EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// Gets the vertical position of the block in the sequence.
        /// </summary>
        [SavedAttribute()]
        public double OffsetY
        {
            get
            {
                return this.offsetY;
            }
            set
            {
                this.offsetY = value;
                this.OnPropertyChanged("OffsetY");
            }
        }
        
        Cognex.Designer.Core.IApplicationComponent IBlock.Parent
        {
            get
            {
                return this.parentComponent;
            }
            set
            {
                this.parentComponent = value;
            }
        }
        
        BlockStatus IBlock.Status
        {
            get
            {
                return this.executionResults;
            }
        }
        
        public SequenceExecutionResults Status
        {
            get
            {
                return this.executionResults;
            }
        }
        
        /// <summary>
        /// Gets or sets the ID of the thread in which this sequence was most recently executed.
        /// </summary>
        public int ThreadID
        {
            get
            {
                return this.sequenceThreadID;
            }
            set
            {
                this.sequenceThreadID = value;
            }
        }
        
        /// <summary>
        /// Adds a connection across the specified blocks via the specified points.
        /// This is used to create a connection between two blocks from code.
        /// Connections must match in direction, i.e. outputs connect to inputs
        /// and vice-versa.
        /// </summary>
        /// <param name="source">
        /// The source of the connection.
        /// </param>
        /// <param name="sourcePath">
        /// The path of the pin on the source block to connect.
        /// </param>
        /// <param name="destination">
        /// The destination of the connection.
        /// </param>
        /// <param name="destinationPath">
        /// The path of the pin on the destination block to connect.
        /// </param>
        /// <param name="overrideAccessControl">
        /// Indicates whether access control should be overridden during the connection.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath, bool overrideAccessControl= false)
        {
            if ((source == null))
            {
                throw new System.ArgumentNullException("source");
            }
            if ((sourcePath == null))
            {
                throw new System.ArgumentNullException("sourcePath");
            }
            if ((destination == null))
            {
                throw new System.ArgumentNullException("destination");
            }
            if ((destinationPath == null))
            {
                throw new System.ArgumentNullException("destinationPath");
            }
            if ((!(source.Outputs.ContainsKey(sourcePath))))
            {
                throw new System.ArgumentException("sourcePath");
            }
            if ((!(destination.Inputs.ContainsKey(destinationPath))))
            {
                throw new System.ArgumentException("destinationPath");
            }
            if ((!(this.Blocks.Contains(source))))
            {
                throw new System.ArgumentException("Source block must be child of this sequence!", "source");
            }
            if ((!(this.Blocks.Contains(destination))))
            {
                throw new System.ArgumentException("Destination block must be child of this sequence!", "destination");
            }
            SequenceLink link = new SequenceLink(this.serviceLocator);
            link.Source = source;
            link.SourcePath = sourcePath;
            link.Destination = destination;
            link.DestinationPath = destinationPath;
            Pin inpin = destination.Inputs[destinationPath];
            Pin outpin = source.Outputs[sourcePath];
            bool destinationConnected = this.IsDestinationPinConnected(link.DestinationName, destinationPath);
            if ((!(overrideAccessControl)))
            {
                if ((!(this.CanConnect(outpin, inpin, link))))
                {
                    return;
                }
            }
            if (destinationConnected)
            {
                // The destination pin is already in use, so the existing link is replaced
                SequenceLink existingLink = this.GetLinkFromDestinationPin(link.DestinationName, destinationPath);
                this.RemoveChild(existingLink);
            }
            this.AddChild(link);
            if ((link.DestinationPin != null))
            {
                link.DestinationPin.Operation = null;
            }
            try
            {
                link.CopyData();
            }
            catch (Exception e)
            {
                logger.DebugException("Catching exception", e);
            }
        }
        
        /// <summary>
        /// Returns whether the given block name and pin is already connected.
        /// </summary>
        /// <param name="blockName">The name of the block to search for.</param>
        /// <param name="pinName">The name of the pin to search for.</param>
        /// <returns>True if the block is already connected. False otherwise.</returns>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            foreach (SequenceLink link in this.Links)
            {
                if (((string.Compare(link.DestinationName, blockName, true) == 0) 
                            && (string.Compare(link.DestinationPath, pinName, true) == 0)))
                {
                    return true;
                }
                if (((string.Compare(link.SourceName, blockName, true) == 0) 
                            && (string.Compare(link.SourcePath, pinName, true) == 0)))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Copies link values from links with the given "destination".
        /// </summary>
        public void CopyLinkValues(IBlock destination)
        {
            foreach (SequenceLink link in this.Links)
            {
                if ((link.Destination != destination))
                {
                    continue;
                }
                link.CopyData();
            }
        }
        
        /// <summary>
        /// This method is called near the beginning of an asynchronous sequence before any blocks are started.
        /// </summary>
        protected virtual void ExecutionBegin()
        {
        }
        
        /// <summary>
        /// This method is called near the end of an asynchronous sequence after all blocks are complete.
        /// </summary>
        protected virtual void ExecutionEnd()
        {
        }
        
        public void Execute()
        {
            this.ExecuteBlocks(this.orderedBlocks);
        }
        
        /// <summary>
        /// Executes the given blocks.
        /// </summary>
        public void ExecuteBlocks(IBlock[] sequenceBlocks)
        {
            string errorMessage = null;
            if (logger.IsDebugEnabled)
            {
                logger.Debug("[{0}] Enter execution", this.Handle.Name);
            }
            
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
            
            this.IsRunning = true;
            this.executionResults = new SequenceExecutionResults(this);
            try
            {
                this.executionStopwatch.Restart();
                this.ExecutionBegin();
                if ((sequenceBlocks != null))
                {
                    IBlock[] blocks = sequenceBlocks;
                    
                    for (int blockIndex = 0; (blockIndex < blocks.Length); blockIndex = (blockIndex + 1))
                    {
                        IResetStatus resetable = (blocks[blockIndex] as IResetStatus);
                        if ((resetable == null))
                        {
                            continue;
                        }
                        resetable.ResetStatus();
                    }
                    blocks = sequenceBlocks;
                    
                    for (int blockIndex = 0; (blockIndex < blocks.Length); blockIndex = (blockIndex + 1))
                    {
                        IBlock currentSequenceBlock = blocks[blockIndex];
                        if (((currentSequenceBlock.Controller == null) 
                                    && (currentSequenceBlock.Enabled
                                    && string.IsNullOrEmpty(errorMessage))
                                    && this.TryCopyLinkValues(currentSequenceBlock, this.executionResults, out errorMessage)))
                        {
                            this.TryExecute(currentSequenceBlock, this.executionResults, out errorMessage);
                        }
                    }
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        // If all blocks were successfully executed, we mark the Sequence Executor as completed.
                        this.executionResults.IsComplete = true;
                    }
                }
                this.ExecutionEnd();
            }
            catch (Exception ex)
            {
                logger.WarnException("Exception during sequence execution", ex);
                errorMessage = ex.Message;
            }
            finally
            {
                try
                {
                    this.executionResults.InputPinResults = PinResultCollection.FromPins(this.Inputs.Values);
                    this.executionResults.OutputPinResults = PinResultCollection.FromPins(this.Outputs.Values);
                    this.OnExecuteComplete();
                    if ((string.IsNullOrEmpty(errorMessage) == false))
                    {
                        this.HasError = true;
                        this.executionResults.ErrorMessage = errorMessage;
                    }
                    else
                    {
                        this.HasError = false;
                    }
                    double elapsedTime = this.executionStopwatch.Elapsed.TotalMilliseconds;
                    this.ExecutionTime = elapsedTime;
                    if ((this.SequenceComplete != null))
                    {
                        this.SequenceComplete(this, new SequenceCompleteEventArgs(this.executionResults));
                    }
                    this.RunScript("OnSequenceComplete");
                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace("[{0}] Exit execution", this.Handle.Name);
                    }
                }
                catch (Exception ex)
                {
                    logger.WarnException("Exception during sequence execution", ex);
                }
                this.IsRunning = false;
            }
        }
        
        /// <summary>
        /// Called to complete the initialization of the sequence; calls the Prepare method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CompleteInitialization()
        {
            this.Prepare();
        }
        
        /// <summary>
        /// Create PinOperation for pins which need it. Called when pin creation process (CompleteInitialization or PostLoad) ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void FillPinOperations()
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Prepare()
        {
        }
        
        /// <summary>
        /// Remove links connecting to a pin.
        /// </summary>
        /// <param name="sequencePin">The pin whose links are removed.</param>
        public void RemoveLinks(Pin sequencePin)
        {
            SequenceLink[] links = this.Links.ToArray();
            for (int iLink = 0; (iLink < links.Length); iLink++)
            {
                SequenceLink link = links[iLink];
                if (sequencePin.IsInput)
                {
                    if ((link.Destination != sequencePin.Parent))
                    {
                        continue;
                    }
                    if (((link.DestinationPath == sequencePin.Name) == false))
                    {
                        continue;
                    }
                    this.RemoveChild(link);
                    continue;
                }
                if ((link.Source != sequencePin.Parent))
                {
                    continue;
                }
                if (((link.SourcePath == sequencePin.Name) == false))
                {
                    continue;
                }
                this.RemoveChild(link);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateOrder()
        {
            this.UpdateGroupOrder();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CanExport()
        {
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ProjectContent Export(ExportContext context)
        {
            return ((ProjectContent)(Cognex.Designer.Core.Project.ProjectContentFactories.ToContent(this, null, true)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanContain(System.Type childType)
        {
            RequiredContainerAttribute requiredContainer = System.Linq.Enumerable.FirstOrDefault(childType.GetCustomAttributes(typeof(RequiredContainerAttribute), false) ) as RequiredContainerAttribute;
            bool inherited = ((requiredContainer == null) 
                        || requiredContainer.RequiredContainerType.IsAssignableFrom(this.GetType()));
            return base.CanContain(childType) 
                        && ((childType != typeof(Sequence)) 
                        && (childType != typeof(Task))) 
                        && inherited;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAddChild(Cognex.Designer.Core.IProjectComponent component)
        {
            base.OnAddChild(component);
            IBlock block = (component as IBlock);
            if ((block != null))
            {
                block.Parent = this;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnRegisterChild(Cognex.Designer.Core.IProjectComponent component)
        {
            base.OnRegisterChild(component);
            IBlock block = (component as IBlock);
            if ((block != null))
            {
                block.CompleteInitialization();
                this.UpdateGroupOrder();
            }
            
            SequenceLink linkDeleted = (component as SequenceLink);
            if ((linkDeleted != null))
            {
                // Instantiate existing links using source and destination
                try
                {
                    linkDeleted.Connect(this.Handle.Name);
                    linkDeleted.Broken += new System.EventHandler(this.OnLinkBroken);
                }
                catch (System.Exception)
                {
                    base.RemoveChild(linkDeleted);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            this.Scripts.ScriptOwnerHandle = this.Handle;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnRemoveChild(Cognex.Designer.Core.IProjectComponent component)
        {
            Cognex.Designer.Sequences.Internal.Regions.IControlRegion region = (component as Cognex.Designer.Sequences.Internal.Regions.IControlRegion);
            if ((region != null))
            {
                region.Clear();
            }
            IBlock block = (component as IBlock);
            if ((block != null))
            {
                this.RemoveLinksTo(block);
                base.OnRemoveChild(component);
                this.UpdateGroupOrder();
            }
            SequenceLink link = (component as SequenceLink);
            if ((link != null))
            {
                base.OnRemoveChild(component);
                this.DisconnectLink(link);
            }
        }
        
        /// <summary>
        /// This method should be overridden to supply the appropriate effects of executing a sequence or
        /// sub-sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnExecuteComplete()
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CanConnect(Pin outputPin, Pin inputPin, SequenceLink link)
        {
            bool linkPintoPinValid = PinExtensions.CanConnectLinkToPin(outputPin, inputPin);
            bool blockNameMatches = this.IsDestinationPinConnected(link.DestinationName, link.DestinationPath);
            bool canDisconnectTag = PinExtensions.CanDisconnectTag(inputPin);
            bool canDisconnectCurrentLink = false;
            if (blockNameMatches)
            {
                SequenceLink curLink = this.GetLinkFromDestinationPin(link.DestinationName, link.DestinationPath);
                canDisconnectCurrentLink = PinExtensions.CanDisconnectLinkTo(curLink.SourcePin, curLink.DestinationPin);
            }
            if ((canDisconnectTag == false))
            {
                return false;
            }
            if ((blockNameMatches && (canDisconnectCurrentLink == false)))
            {
                // Tried to connect to a pin already connected by a link
                // that cannot be disconnected
                return false;
            }
            // Everything's fine, let the connection be done
            return linkPintoPinValid;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsDestinationPinConnected(string blockName, string pinName)
        {
            return this.Links.Any(link => string.Equals(link.DestinationName, blockName) && string.Equals(link.DestinationPath, pinName));
        }
        
        /// <summary>
        /// Finds a link that is connected to the indicated destination pin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal SequenceLink GetLinkFromDestinationPin(string destinationBlockName, string destinationPinName)
        {
            return this.Links.FirstOrDefault(link => string.Equals(link.DestinationName, destinationBlockName) && string.Equals(link.DestinationPath, destinationPinName));
        }
        
        /// <summary>
        /// Finds a link that is connected to the indicated destination pin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal SequenceLink GetLinkFromDestinationPin(Pin p)
        {
            Cognex.Designer.Core.IProjectComponent component = (p.Parent as Cognex.Designer.Core.IProjectComponent);
            if ((component == null))
            {
                return null;
            }
            return this.GetLinkFromDestinationPin(component.Name, p.Name);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool OnSequenceError(string name, string errorMessage)
        {
            if ((this.Scripts.GetScript("OnSequenceError") != null))
            {
                return System.Convert.ToBoolean(this.RunScript("OnSequenceError", name, errorMessage) );
            }
            return false;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLinkBroken(object sender, System.EventArgs e)
        {
            SequenceLink link = ((SequenceLink)(sender));
            this.RemoveChild(link);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool EvaluateCondition()
        {
            if ((this.Condition != null))
            {
                return System.Convert.ToBoolean(this.Condition.GetValue());
            }
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                this.CopyLinkValues(item);
            }
            catch (System.Exception ex)
            {
                logger.WarnException(("Error copying link values from: " 
                                + (item.Handle.ShortName + (", " + ex.Message))), ex);
                // Here we invoke the error handler function
                if ((this.OnSequenceError(item.Handle.Name, ex.Message) == false))
                {
                    errorMessage = ex.Message;
                }
                Block block = (item as Block);
                if (block != null)
                {
                    block.Status.ErrorMessage = ex.Message;
                    block.Status.Result = BlockResultStatus.Error;
                    lock (blockStatus)
                    {
                        blockStatus.AddChildStatus(block.Status);
                    }
                }
                return false;
            }
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;
            
            if (logger.IsTraceEnabled)
            {
                logger.Trace("[{0}] Executing block", item.Handle.ShortName);
            }
            this.executionResults.ExecutionBreak = item.OffsetX;
            try
            {
                item.Execute();
            }
            catch (System.Exception ex)
            {
                item.Status.Result = BlockResultStatus.Error;
                item.Status.ErrorMessage = ex.Message;
                logger.WarnException(string.Format("Error executing block {0}", item.Handle.Name), ex);
            }
            lock (blockStatus)
            {
                blockStatus.AddChildStatus(item.Status);
            }
            if ((item.Status.Result == BlockResultStatus.Error))
            {
                if ((this.OnSequenceError(item.Handle.Name, item.Status.ErrorMessage) == false))
                {
                    errorMessage = item.Status.ErrorMessage;
                }
            }
            return (errorMessage == null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RemoveLinksTo(IBlock sequence)
        {
            SequenceLink[] links = this.Links.ToArray();
            for (int iLink = 0; (iLink < links.Length); iLink = (iLink + 1))
            {
                SequenceLink link = links[iLink];
                if (((link.Source == sequence) 
                            || (link.Destination == sequence)))
                {
                    base.RemoveChild(link);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            linkToDelete.Disconnect();
            linkToDelete.Broken -= new System.EventHandler(this.OnLinkBroken);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateGroupOrder()
        {
            int threadID = this.ThreadID;

            this.orderedBlocks = this.Blocks.OrderBy(q => q.OffsetX).ThenBy(q => q.OffsetY).ToArray();
            this.orderedRegions = this.orderedBlocks.OfType<ControlRegion>().OrderBy(o => o.OffsetX).ThenBy(o => o.OffsetY).ToArray();

            foreach (IBlock block in this.orderedBlocks) block.ThreadID = 0;

            foreach (ControlRegion region in this.orderedRegions)
            {
                region.Clear();

                // Associate each block inside the region with that region
                foreach (IBlock item in this.orderedBlocks.Where(q => region.Contains(q.OffsetX, q.OffsetY)))
                {
                    IControlRegion currentController = item.Controller;
                    if ((currentController != null))
                    {
                        currentController.RemoveBlock(item);
                        item.ThreadID = region.ThreadID;
                    }
                    if (region is ParallelRegion)
                    {
                        item.ThreadID = ++threadID;
                    }
                    region.AddBlock(item);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void NotifyOverrun()
        {
            if ((this.Triggered != null))
            {
                this.Triggered(this,new Cognex.Designer.Core.Internal.TriggeredEventArgs(this.triggerEvent));
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Cognex.Designer.Scripting.ScriptablePoint[] GetScriptPoints()
        {
            ScriptablePoint onerrorPoint = new ScriptablePoint("OnSequenceError", "The script to be executed when this sequence encounters an error during execution", "", new Cognex.Designer.Core.Functions.ArgumentDescriptor[2] {
                new Cognex.Designer.Core.Functions.ArgumentDescriptor("sequence", typeof(string) ),
                new Cognex.Designer.Core.Functions.ArgumentDescriptor("errorMessage", typeof(string) )}, typeof(bool) , false);
            ScriptablePoint onsequencecompletePoint = new ScriptablePoint("OnSequenceComplete", "The script to be executed when this sequence has completed running. Not applicable to looping/free running sequences.", "", false);
            return new ScriptablePoint[2] {
                onerrorPoint,
                onsequencecompletePoint};
        }
    }
}
