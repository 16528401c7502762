/*
 * Runs a group of child blocks in left-to-right order as one step, and edits the links that carry
 * values between them. Adding or removing a child goes through the container hooks. These keep
 * blocks parented and links connected, and they rebuild the execution order and control regions
 * through UpdateGroupOrder. Execute claims the run under runLock and copies link values into each
 * free block just before running it. It hands failures to the alert script, then finishes, even
 * after a failure, with the postscript, a status, ExecutionTime and the SequenceComplete event. A
 * trigger that arrives during a run raises Triggered instead of starting a second run.
 */
namespace Cognex.Designer.Sequences.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Internal.LogicDesigner;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Sequences.Internal.Regions;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Managed]
    [TypeName("Sequence")]
    public partial class Sequence : ProjectComponentContainer, IBlock, IEventSource, IScriptableObject, IApplicationComponent, IExportable
    {
        private static readonly Logger logger = SystemLog.GetCurrentClassLogger();

        private double executionTime;
        private IControlRegion controller;
        /// <summary>
        /// Set under runLock when a run is claimed and cleared through IsRunning at the end of
        /// Execute; while it is true, any further call to Execute is turned away.
        /// </summary>
        private bool isRunning;
        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();
        private bool hasError;
        private PinCollection inputs;
        private PinCollection outputs;
        private double offsetX;
        private double offsetY;
        private IApplicationComponent parent;
        private IResultSet results;
        private BlockStatus status;
        /// <summary>
        /// Reset and started at the start of each run, and read while still running after the
        /// postscript.
        /// </summary>
        private Stopwatch sequenceStopwatch;
        /// <summary>
        /// Child blocks sorted by OffsetX, then OffsetY, in the order Execute walks them; only
        /// UpdateGroupOrder assigns it, so it stays null until that first runs.
        /// </summary>
        private IBlock[] orderedChildren;
        /// <summary>
        /// The ControlRegion children, in the same left-to-right order, rebuilt together with
        /// orderedChildren.
        /// </summary>
        private ControlRegion[] orderedRegions;

        IEnumerable<IBlock> IBlock.Children
        {
            get { return this.Blocks; }
        }

        public IEnumerable<IBlock> Blocks
        {
            get { return this.ChildComponents.OfType<IBlock>(); }
        }

        public IEnumerable<SequenceLink> Links
        {
            get { return this.ChildComponents.OfType<SequenceLink>(); }
        }

        [Saved]
        public virtual string Comment { get; set; }

        [Saved]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// A sequence with no Condition is enabled; otherwise the expression's current value goes
        /// through Convert.ToBoolean, so a value it cannot convert, such as a string other than
        /// true or false, throws here.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (null == this.Condition)
                {
                    return true;
                }

                return Convert.ToBoolean(this.Condition.GetValue());
            }
        }

        [Published]
        public double ExecutionTime
        {
            get { return this.executionTime; }
            private set
            {
                this.executionTime = value;
                this.OnPropertyChanged(() => this.ExecutionTime);
            }
        }

        /// <summary>
        /// Lists the single event type this source raises, the same one NotifyOverrun passes with
        /// Triggered.
        /// </summary>
        public string[] EventTypes
        {
            get { return new[] { Strings.TriggeredEventType }; }
        }

        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

        public event EventHandler<TriggeredEventArgs> Triggered;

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

        [Published]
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
        /// Returns true if execution ended in an error. False if not or 
        /// if execution hasn't completed.
        /// </summary>
        [Published]
        public bool HasError
        {
            get
            {
                return this.hasError;
            }
            private set
            {
                this.hasError = value;
                this.OnPropertyChanged("HasError");
            }
        }

        /// <summary>
        /// Assignments are ignored; the getter returns whatever the field holds.
        /// </summary>
        public virtual PinCollection Inputs
        {
            get
            {
                return this.inputs;
            }

            set
            {
            }
        }

        public virtual PinCollection Outputs
        {
            get
            {
                return this.outputs;
            }

            set
            {
            }
        }

        [Saved]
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
            }
        }

        [Saved]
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

        IApplicationComponent IBlock.Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        public IResultSet ResultSet { get { return this.results; } }

        public BlockStatus Status { get { return this.status; } }

        /// <summary>
        /// Base number for thread ids: UpdateGroupOrder numbers blocks in parallel regions upward
        /// from it.
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// Links a pin on one child block to a pin on another. An existing link into the same block
        /// name and pin path is replaced, so one link feeds a destination pin. All arguments are
        /// checked before anything changes, so a null or a block not in Blocks leaves the sequence
        /// untouched.
        /// </summary>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
        {
            if (source == null) throw new ArgumentNullException(Strings.ParameterName_Source);
            if (sourcePath == null) throw new ArgumentNullException(Strings.ParameterName_SourcePath);
            if (destination == null) throw new ArgumentNullException(Strings.ParameterName_Destination);
            if (destinationPath == null) throw new ArgumentNullException(Strings.ParameterName_DestinationPath);
            if (!this.Blocks.Contains(source)) throw new ArgumentException(Strings.NotDescendant, Strings.ParameterName_Source);
            if (!this.Blocks.Contains(destination)) throw new ArgumentException(Strings.DestinationNotDescendant, Strings.ParameterName_Destination);

            var link = new SequenceLink(source, sourcePath, destination, destinationPath);
            if (this.HasLinkTo(link.DestinationName, destinationPath))
            {
                SequenceLink oldLink = this.FindLinkTo(link.DestinationName, destinationPath);
                this.RemoveChild(oldLink);
            }

            this.AddChild(link);

            // The destination pin now takes its value from the link, so any operation it held is
            // cleared.
            if (link.DestinationPin != null)
            {
                link.DestinationPin.Operation = null;
            }

            // A failed first copy is only logged at debug level; the link stays, and the copy is
            // tried again before each run through CopyLinkValues.
            try
            {
                link.CopyData();
            }
            catch (Exception e)
            {
                logger.DebugException(Strings.DebugCopyVerificationFailed, e);
            }
        }

        /// <summary>
        /// Matches the pin on either end of any link, ignoring case, unlike the exact match AddLink
        /// uses. Example: with a link A.out to B.in, both ("b", "IN") and ("A", "out") count as
        /// connected.
        /// </summary>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            bool connected = false;

            foreach (var link in this.Links)
            {
                if (string.Compare(link.DestinationName, blockName, true) == 0)
                {
                    if (string.Compare(link.DestinationPath, pinName, true) == 0)
                    {
                        connected = true;
                        break;
                    }
                }

                if (string.Compare(link.SourceName, blockName, true) == 0)
                {
                    if (string.Compare(link.SourcePath, pinName, true) == 0)
                    {
                        connected = true;
                        break;
                    }
                }
            }

            return connected;
        }

        /// <summary>
        /// Execute calls this just before each block runs; blocks are compared by reference, and a
        /// CopyData exception reaches the caller.
        /// </summary>
        public void CopyLinkValues(IBlock destination)
        {
            foreach (var link in this.Links)
            {
                if (link.Destination == destination)
                {
                    link.CopyData();
                }
            }
        }

        /// <summary>
        /// errorMessage is the run's failure state. Once it is set, every later enabled block is
        /// moved into IgnoredBlocks, and at the end it decides between a Success and an Error
        /// status.
        /// </summary>
        public void Execute()
        {
            string errorMessage = null;
            SequenceExecutionResults results = null;

            if (logger.IsDebugEnabled)
            {
                logger.Debug(Strings.DebugExecutingSequence, this.Handle.Name);
            }

            // Reading and setting the flag in one locked step means only one caller sees false;
            // any other caller leaves through NotifyOverrun without touching the state of the run
            // in progress.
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

            try
            {
                // Sets the claim again through the property so listeners get the change
                // notification.
                this.IsRunning = true;
                results = new SequenceExecutionResults();
                this.sequenceStopwatch.Reset();
                this.sequenceStopwatch.Start();

                if (this.orderedChildren != null)
                {
                    foreach (IBlock block in this.orderedChildren)
                    {
                        // Blocks owned by a control region are left out here; this loop neither
                        // executes them nor lists them in the results.
                        if (block.Controller != null)
                        {
                            continue;
                        }

                        // A disabled block, or any block after an unhandled error, is recorded as
                        // ignored.
                        if (block.Enabled && string.IsNullOrEmpty(errorMessage))
                        {
                            try
                            {
                                this.CopyLinkValues(block);
                            }
                            catch (Exception e)
                            {
                                logger.WarnException(Strings.ExcecutionFailed + block.Handle.ShortName + Strings.CopyLinkValuesFailed + e.Message, e);

                                // If the alert script returns true, the failure counts as handled:
                                // errorMessage stays empty and later blocks still run.
                                if (!this.TryNotifyError(block.Handle.Name, e.Message))
                                {
                                    errorMessage = e.Message;
                                }

                                var blockError = block as Block;
                                if (blockError != null)
                                {
                                    // The block is marked failed without running; the continue
                                    // then skips Execute for it.
                                    blockError.SetStatusError(0, errorMessage);
                                }

                                continue;
                            }
                            finally
                            {
                                // This runs both on success and on the continue above, so a block
                                // whose link copy failed still counts as executed.
                                results.ExecutedBlocks.Add(block);
                                results.SetCurrentPosition(block.OffsetX);
                            }

                            bool executeThrew = false;
                            try
                            {
                                if (logger.IsTraceEnabled)
                                {
                                    logger.Trace(Strings.DebugExecutingChildBlock, block.Handle.ShortName);
                                }

                                block.Execute();
                            }
                            catch (Exception e)
                            {
                                logger.WarnException(Strings.ExcecutionFailed + block.Handle.ShortName + Strings.ComputeScriptsFailed, e);
                                executeThrew = true;

                                if (!this.TryNotifyError(block.Handle.Name, e.Message))
                                {
                                    // Prefers the block's own status message when the block set
                                    // one before throwing.
                                    errorMessage = string.IsNullOrEmpty(block.Status.ErrorMessage) ? e.Message : block.Status.ErrorMessage;
                                }
                            }

                            // A block can fail by status without throwing. After a throw, the
                            // alert script has already been told and is not run again.
                            if (!executeThrew && block.Status.Result == BlockResultStatus.Error && !this.TryNotifyError(block.Handle.Name, block.Status.ErrorMessage))
                            {
                                errorMessage = block.Status.ErrorMessage;
                            }
                        }
                        else
                        {
                            results.IgnoredBlocks.Add(block);
                        }
                    }

                    // Results are marked complete only when the whole list ran with no unhandled
                    // error; a sequence with no ordered children never marks them complete.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        results.SetComplete();
                    }
                }

                this.IsRunning = false;
            }
            catch (Exception ex)
            {
                // A failure outside the per-block handlers ends the run as an error carrying that
                // exception's message.
                logger.WarnException(Strings.ExecuteProcedure, ex);
                this.IsRunning = false;
                errorMessage = ex.Message;
            }
            finally
            {
                // Clearing IsRunning here releases the claim even after a failure, so the next
                // trigger can run.
                this.IsRunning = false;
                try
                {
                    // The postscript and the completion hook run before the time is read, so both
                    // count toward ExecutionTime. An exception anywhere in this block is logged
                    // and skips the remaining steps.
                    this.RunScript(Strings.PostscriptMethodName);
                    this.OnExecuteComplete();
                    // The stopwatch is started when the run begins, so this reading covers the
                    // run.
                    double executionTime = this.sequenceStopwatch.ElapsedMilliseconds;

                    // Example: a block fails with "timeout" and no alert script is attached, so
                    // the status becomes Error with that message and HasError becomes true.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.SetStatusSuccess(executionTime);
                    }
                    else
                    {
                        this.SetStatusError(executionTime, errorMessage);
                    }

                    this.ExecutionTime = executionTime;

                    // Subscribers get the lists of executed and ignored blocks; results is still
                    // null if the run failed before it was created.
                    if (this.SequenceComplete != null)
                    {
                        this.SequenceComplete(this, new SequenceCompleteEventArgs(results));
                    }

                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace(Strings.DebugFinishedSequence, this.Handle.Name);
                    }
                }
                catch (Exception e)
                {
                    logger.WarnException(Strings.ExecuteProcedure, e);
                }
            }
        }

        public void CompleteInitialization()
        {
            this.Prepare();
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Removes every link attached to the given pin: an input pin matches links by destination,
        /// an output pin by source. Links is copied to an array first because RemoveChild changes
        /// the child list that Links reads lazily.
        /// </summary>
        public void RemoveLinks(Pin sequencePin)
        {
            SequenceLink[] links = this.Links.ToArray();
            for (int i = 0; i < links.Length; i++)
            {
                var link = links[i];
                if (sequencePin.IsInput)
                {
                    if (link.Destination == sequencePin.Parent && link.DestinationPath == sequencePin.Name)
                    {
                        this.RemoveChild(link);
                    }
                }
                else if (link.Source == sequencePin.Parent && link.SourcePath == sequencePin.Name)
                {
                    this.RemoveChild(link);
                }
            }
        }

        /// <summary>
        /// Public entry point to rebuild the execution order, regions and thread ids, for example
        /// after blocks have moved.
        /// </summary>
        public void UpdateOrder()
        {
            this.UpdateGroupOrder();
        }
        
        /// <summary>
        /// Returns whether or not this sequence can be exported.
        /// </summary>
        /// <returns>True if a copy of this sequence can be exported.</returns>
        public virtual bool CanExport()
        {
            return true;
        }

        /// <summary>
        /// Exports a copy of this Sequence.
        /// </summary>
        /// <returns>A copy of this Sequence.</returns>
        public virtual ProjectContent Export()
        {
            return ProjectContentFactories.ToContent(this, null, true) as ProjectContent;
        }

        /// <summary>
        /// Determines whether this instance can contain a specified child component type.
        /// </summary>
        /// <param name="childType">Child type.</param>
        /// <returns>true to indicate a child component of the specified type is allowed; otherwise, false.</returns>
        public override bool CanContain(Type childType)
        {
            // Sequences and tasks cannot be nested inside a sequence, even where the base
            // container would accept them.
            return base.CanContain(childType) && childType != typeof(Sequence) && childType != typeof(Task);
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            var block = component as IBlock;
            if (block != null)
            {
                // Every added block gets this sequence as its parent, which IBlock.Parent then
                // returns.
                block.Parent = this;
            }
        }

        /// <summary>
        /// A registered block is initialized and the order is rebuilt, so it runs in its place from
        /// the next run on. A link that fails to connect is removed at once; a connected link is
        /// watched through Broken.
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            var block = component as IBlock;
            if (block != null)
            {
                block.CompleteInitialization();
                this.UpdateGroupOrder();
            }

            var link = component as SequenceLink;
            if (link != null)
            {
                try
                {
                    link.Connect(this.Handle.Name);
                    link.Broken += this.LinkBroken;
                }
                catch (Exception)
                {
                    this.RemoveChild(link);
                }
            }
        }

        /// <summary>
        /// For a block, its links go first so none is left pointing at a removed block; then the
        /// order is rebuilt without it. A link is unregistered first, then disconnected and
        /// unsubscribed.
        /// </summary>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            var block = component as IBlock;
            if (block != null)
            {
                this.RemoveLinksTo(block);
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

        private void LinkBroken(object sender, EventArgs e)
        {
            // A link that reports itself broken is removed from the sequence.
            this.RemoveChild((SequenceLink)sender);
        }

        protected void RemoveLinksTo(IBlock sequence)
        {
            // A snapshot, as in RemoveLinks; the continue keeps a link with both ends on this
            // block from being removed twice.
            SequenceLink[] links = this.Links.ToArray();
            for (int i = 0; i < links.Length; i++)
            {
                var link = links[i];
                if (link.Source == sequence)
                {
                    this.RemoveChild(link);
                    continue;
                }

                if (link.Destination == sequence)
                {
                    this.RemoveChild(link);
                    continue;
                }
            }
        }

        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            // Undoes both the Connect and the Broken subscription made in OnRegisterChild.
            linkToDelete.Disconnect();
            linkToDelete.Broken -= this.LinkBroken;
        }

        /// <summary>
        /// Invoked after the execution of the sequence has been completed.
        /// </summary>
        protected virtual void OnExecuteComplete()
        {

        }

        private bool HasLinkTo(string blockName, string pinName)
        {
            // Exact, case-sensitive match on destination block name and pin path.
            return this.Links.Any(l => string.Equals(l.DestinationName, blockName) && string.Equals(l.DestinationPath, pinName));
        }

        private SequenceLink FindLinkTo(string destinationBlockName, string destinationPinName)
        {
            return this.Links.FirstOrDefault(l => string.Equals(l.DestinationName, destinationBlockName) && string.Equals(l.DestinationPath, destinationPinName));
        }

        /// <summary>
        /// Returns true only when an alert script is attached and its result converts to true;
        /// callers take that as the error being handled. With no script attached, every error
        /// counts.
        /// </summary>
        private bool TryNotifyError(string blockName, string errorMessage)
        {
            if (this.GetScript(Strings.ExecutionErrorAlertScriptName) != null)
            {
                return Convert.ToBoolean(
                    this.RunScript(Strings.ExecutionErrorAlertScriptName, blockName, errorMessage));
            }

            return false;
        }

        /// <summary>
        /// Raised when a trigger arrives while a run is in progress.
        /// </summary>
        protected void NotifyOverrun()
        {
            if (this.Triggered != null)
            {
                this.Triggered(this, new TriggeredEventArgs(Strings.TriggeredEventType));
            }
        }

        private void SetStatusSuccess(double processingTime)
        {
            ExecutionTime = processingTime;
            this.HasError = false;
            this.status = new BlockStatus(
                BlockResultStatus.Success,
                processingTime);
        }

        private void SetStatusError(double processingTime, string message)
        {
            ExecutionTime = processingTime;
            this.HasError = true;
            this.status = new BlockStatus(
                BlockResultStatus.Error,
                processingTime,
                message);
        }

        /// <summary>
        /// Updates OrderedChildren, Regions, and ThreadIDs.
        /// </summary>
        protected void UpdateGroupOrder()
        {
            // threadId counts upward from the sequence's own ThreadID across every parallel region
            // in this pass.
            int threadId = this.ThreadID;

            // Execute walks this array left to right by OffsetX; ties go to the smaller OffsetY
            // first.
            var blocks = this.orderedChildren = this.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();
            var regions = this.orderedRegions = blocks.OfType<ControlRegion>().OrderBy(c => c.OffsetX).ThenBy(c => c.OffsetY).ToArray();

            // Every block starts this pass on thread 0; only lying inside a region below changes
            // that.
            foreach (var block in blocks)
            {
                block.ThreadID = 0;
            }

            for (int i = 0; i < regions.Length; i++)
            {
                ControlRegion region = regions[i];
                // Each region is emptied and refilled from block positions, so moving a block into
                // or out of a region takes effect here.
                region.Clear();

                for (int j = 0; j < blocks.Length; j++)
                {
                    var block = blocks[j];

                    if (!region.Contains(block.OffsetX, block.OffsetY))
                    {
                        continue;
                    }

                    // A block that already has a controller is taken from it and given this
                    // region's ThreadID before being added here.
                    IControlRegion currentRegion = block.Controller;
                    if (currentRegion != null)
                    {
                        currentRegion.RemoveBlock(block);
                        block.ThreadID = region.ThreadID;
                    }

                    // Example: with ThreadID 5 and one parallel region holding three blocks, the
                    // blocks get 6, 7 and 8 in sorted order; a later parallel region continues
                    // from 9.
                    if (region is ParallelRegion)
                    {
                        block.ThreadID = ++threadId;
                    }

                    region.AddBlock(block);
                }
            }
        }
    }
}
