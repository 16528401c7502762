/*
 * Holds a set of child blocks and the links between their pins, runs the blocks one after another
 * in an order taken from their positions, and reports the outcome through a status object, events
 * and scripts. Registering a child block rebuilds that order and the membership of control regions
 * in UpdateGroupOrder. Adding a link checks both ends, replaces any link already feeding the same
 * input pin, and connects the link when it is registered. Execute claims the run under runLock,
 * walks orderedBlocks copying link data into each block before executing it, and stops after the
 * first unhandled error. Its finally part runs the completion script, records pin results, timing
 * and error state, and raises SequenceComplete; an attached UserSelectionError script can mark a
 * block error as handled so the run continues.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Defines a block that consists a list of blocks that can be executed in parallel.
    /// </summary>
    [Managed]
    public partial class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, IEventSource, IScriptableObject, IExportable
    {
        /// <summary>
        /// One logger shared by every Sequence instance; Execute checks IsDebugEnabled and
        /// IsTraceEnabled before formatting messages.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(Sequence));

        /// <summary>
        /// Backing field for IsRunning. Execute reads and sets it under runLock to detect an
        /// overlapping call, and the IsRunning setter clears it without the lock.
        /// </summary>
        private bool isRunning;

        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();

        private double offsetX;

        private double offsetY;

        private PinCollection inputs;

        private PinCollection outputs;

        /// <summary>
        /// Child blocks sorted by OffsetX, then OffsetY, rebuilt by UpdateGroupOrder; Execute runs
        /// nothing while this is null.
        /// </summary>
        private IBlock[] orderedBlocks;

        /// <summary>
        /// The ControlRegion blocks among orderedBlocks, in the same position order;
        /// UpdateGroupOrder clears and refills each one.
        /// </summary>
        private ControlRegion[] controlRegions;

        /// <summary>
        /// Raised at the end of every Execute call that was not an overrun, carrying that run's
        /// Status.
        /// </summary>
        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

        /// <summary>
        /// Raised by NotifyOverrun when Execute is called while a run is still in progress.
        /// </summary>
        public event EventHandler<TriggeredEventArgs> Triggered;

        IEnumerable<IBlock> IBlock.Children
        {
            get { return Blocks; }
        }

        /// <summary>
        /// Recomputed from ChildComponents on each enumeration, so it always reflects the current
        /// children; AddLink uses it to check that both ends belong to this sequence.
        /// </summary>
        public IEnumerable<IBlock> Blocks
        {
            get { return this.ChildComponents.OfType<IBlock>(); }
        }

        /// <summary>
        /// Also computed live, so callers that remove links while looping copy it to an array
        /// first.
        /// </summary>
        public IEnumerable<SequenceLink> Links
        {
            get { return this.ChildComponents.OfType<SequenceLink>(); }
        }

        [Saved]
        public virtual string Comment { get; set; }

        /// <summary>
        /// Evaluated again each time Enabled is read; a null Condition means always enabled.
        /// </summary>
        [Saved]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// Gets whether this block is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (this.Condition != null)
                {
                    // Convert.ToBoolean turns a null value into false and throws for a value it
                    // cannot convert, such as a non-boolean string.
                    return Convert.ToBoolean(this.Condition.GetValue());
                }

                //if there is no condition, then it is enabled.
                return true;
            }
        }

        [Published]
        public double ExecutionTime
        {
            // Reads the time kept in the current Status, so it is 0 until a first run has created
            // one.
            get { return this.Status == null ? 0 : this.Status.ProcessingTime; }
            private set
            {
                if (this.Status != null)
                {
                    this.Status.ProcessingTime = value;
                }

                // The change notice is raised even when there is no Status to store the value in.
                this.OnPropertyChanged(() => this.ExecutionTime);
            }
        }

        public IEvent[] Events
        {
            get
            {
                // The overrun event is listed only when the project supports image overrun
                // detection; NotifyOverrun raises Triggered either way.
                if (this.featureService.IsFeatureSupported(ProjectFeatures.ImageOverrunDetection))
                {
                    return new[] { this.overrun };
                }

                return new IEvent[0];
            }
        }

        public IControlRegion Controller { get; set; }

        [Published]
        public bool IsRunning
        {
            get { return this.isRunning; }
            private set
            {
                this.isRunning = value;
                this.OnPropertyChanged("IsRunning");
            }
        }

        [Published]
        public bool HasError
        {
            get
            {
                // Any result other than Good counts as an error, not just Error; with no Status
                // yet this is false.
                return this.Status != null && this.Status.Result != BlockResultStatus.Good;
            }
            private set
            {
                // Needs a non-null Status; Execute creates one before it reaches the completion
                // steps that set this.
                this.Status.Result = value ? BlockResultStatus.Error : BlockResultStatus.Good;
                this.OnPropertyChanged("HasError");
            }
        }

        public virtual PinCollection Inputs
        {
            get { return this.inputs; }
            // Assignments are ignored; the collections come only from the backing fields.
            set { }
        }

        public virtual PinCollection Outputs
        {
            get { return this.outputs; }
            set { }
        }

        /// <summary>
        /// Besides its use in layout, the offsets of child blocks decide execution order and region
        /// membership in UpdateGroupOrder.
        /// </summary>
        [Saved]
        public double OffsetX
        {
            get { return this.offsetX; }
            set
            {
                this.offsetX = value;
                this.OnPropertyChanged("OffsetX");
            }
        }

        [Saved]
        public double OffsetY
        {
            get { return this.offsetY; }
            set
            {
                this.offsetY = value;
                this.OnPropertyChanged("OffsetY");
            }
        }

        IApplicationComponent IBlock.Parent { get; set; }

        BlockStatus IBlock.Status
        {
            get { return this.Status; }
        }

        /// <summary>
        /// Replaced by a fresh object at the start of each run that is not an overrun; an overrun
        /// call leaves the running Status untouched.
        /// </summary>
        public SequenceExecutionResults Status { get; private set; }

        /// <summary>
        /// Base value for thread numbering in UpdateGroupOrder: blocks inside parallel regions get
        /// consecutive IDs above it.
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// Adds a link between two components.
        /// </summary>
        /// <param name="source">The source component.</param>
        /// <param name="sourcePath">The source pin name.</param>
        /// <param name="destination">The destination component.</param>
        /// <param name="destinationPath">The destination pin name.</param>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
        {
            // Checks run in a fixed order: null arguments first, then that the named pins exist on
            // the blocks, then that both blocks are children of this sequence.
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
            else if (!source.Outputs.ContainsKey(sourcePath))
            {
                throw new ArgumentException("sourcePath");
            }
            else if (!destination.Inputs.ContainsKey(destinationPath))
            {
                throw new ArgumentException("destinationPath");
            }
            else if (!this.Blocks.Contains(source))
            {
                throw new ArgumentException("Source block is not part of this Sequence.", "source");
            }
            else if (!this.Blocks.Contains(destination))
            {
                throw new ArgumentException("Destination block is not part of this Sequence.", "destination");
            }

            SequenceLink link = new SequenceLink(this.linkContext)
            {
                Source = source,
                SourcePath = sourcePath,
                Destination = destination,
                DestinationPath = destinationPath
            };

            // An input pin accepts one source: an existing link into the same destination block
            // and pin is removed before the new one is added. This lookup is case-sensitive.
            if (this.IsPinLinkConnected(link.DestinationName, destinationPath))
            {
                SequenceLink linkToDelete = this.FindDestinationLink(link.DestinationName, destinationPath);
                this.RemoveChild(linkToDelete);
            }
            this.AddChild(link);

            if (link.DestinationPin != null)
            {
                link.DestinationPin.Operation = null;
            }

            // A copy failure is logged only at debug level and swallowed, so the link stays;
            // CopyLinkValues copies again before each execution of the destination.
            try
            {
                link.CopyData();
            }
            catch (Exception e)
            {
                Logger.DebugException("Copy link exception.", e);
            }
        }

        /// <summary>
        /// Determines if the destination link is already connected to a source.
        /// </summary>
        /// <param name="blockName">The block name to check for.</param>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            // Case-insensitive, and matches the pin at either end of a link. For example, block
            // "blob1" and pin "out" match a link whose source is "Blob1"/"Out".
            // IsPinLinkConnected, by contrast, checks only the destination end and is
            // case-sensitive.
            bool matchFound = false;
            foreach (SequenceLink sequenceLink in this.Links)
            {
                if (string.Compare(sequenceLink.DestinationName, blockName, true) == 0 &&
                    string.Compare(sequenceLink.DestinationPath, pinName, true) == 0)
                {
                    matchFound = true;
                    break;
                }
                else if (string.Compare(sequenceLink.SourceName, blockName, true) == 0 &&
                        string.Compare(sequenceLink.SourcePath, pinName, true) == 0)
                {
                    matchFound = true;
                    break;
                }
            }
            return matchFound;
        }

        /// <summary>
        /// Initializes the new block with output data from the source block.
        /// </summary>
        /// <param name="destination">The sequence new block.</param>
        public void CopyLinkValues(IBlock destination)
        {
            // Blocks are compared by reference. The first link whose copy throws stops the
            // remaining copies, and the exception reaches the caller, normally TryCopyLinkValues.
            foreach (SequenceLink link in this.Links)
            {
                if (link.Destination != destination)
                {
                    continue;
                }

                link.CopyData();
            }
        }

        public void Execute()
        {
            // Holds the first unhandled error. Once it is set, later blocks are neither fed nor
            // executed, and IsComplete stays false.
            string errorMessage = null;

            // Started just before the block loop and read after the completion script and
            // OnExecuteComplete, so the recorded time covers those too.
            Stopwatch stopwatch = new Stopwatch();

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Sequence {0}", this.Handle.Name);
            }

            // An overlapping call returns before Status is replaced, so the run still in progress
            // keeps writing into its own Status object.
            bool alreadyRunning;
            lock (this.runLock)
            {
                alreadyRunning = this.isRunning;
                this.isRunning = true;
            }
            if (alreadyRunning)
            {
                NotifyOverrun();
                return;
            }

            // Created only after the run is claimed; TryCopyLinkValues and TryExecute add each
            // block's status to it as a child.
            this.Status = new SequenceExecutionResults(this);

            try
            {
                this.IsRunning = true;

                stopwatch.Restart();
                if (this.orderedBlocks != null)
                {
                    // The loop works on the array held at this moment; a reorder during the run
                    // assigns a new array and does not change this loop.
                    IBlock[] blocks = this.orderedBlocks;
                    foreach (IBlock item in blocks)
                    {
                        // Blocks owned by a control region are skipped at this level, and disabled
                        // blocks are skipped without adding any status.
                        if (item.Controller == null && item.Enabled)
                        {
                            // Short-circuits once errorMessage is set. A copy failure handled by
                            // the script leaves errorMessage null but still returns false, so that
                            // block is not executed and the loop moves on. Example: for blocks A,
                            // B, C, an unhandled execution error in B means C is skipped,
                            // IsComplete stays false and HasError becomes true.
                            if (string.IsNullOrEmpty(errorMessage) &&
                                this.TryCopyLinkValues(item, this.Status, out errorMessage))
                            {
                                this.TryExecute(item, this.Status, out errorMessage);
                            }
                        }
                    }
                    // Set only when the loop finished without an unhandled error; it stays unset
                    // when orderedBlocks is null.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.Status.IsComplete = true;
                    }
                }
                this.IsRunning = false;
            }
            catch (Exception e)
            {
                // An exception outside the Try helpers, such as one from a block's Enabled,
                // becomes the run's error message.
                Logger.WarnException("Exception occurred when executing Sequence:{0}", e);
                this.IsRunning = false;

                errorMessage = e.Message;
            }
            finally
            {
                // Cleared on every path before the completion steps, so a new Execute call can
                // claim a run while the script and events below are still running.
                this.IsRunning = false;

                try
                {
                    // Runs first, so the pin values captured next include any change the script
                    // makes.
                    this.RunScript(Scripting.SequenceScripts.OnExecuteComplete);

                    // Snapshots of the sequence's own input and output pins, stored with the run's
                    // status.
                    this.Status.InputPinResults = PinResultCollection.FromPins(this.Inputs.Values);
                    this.Status.OutputPinResults = PinResultCollection.FromPins(this.Outputs.Values);

                    this.OnExecuteComplete();

                    double executionTime = stopwatch.Elapsed.TotalMilliseconds;

                    this.ExecutionTime = executionTime;

                    // The error state is set after OnExecuteComplete, so SequenceComplete handlers
                    // see the final HasError and ErrorMessage.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.HasError = false;
                    }
                    else
                    {
                        this.HasError = true;
                        this.Status.ErrorMessage = errorMessage;
                    }

                    this.ExecutionTime = executionTime;

                    // Handlers run on the thread that called Execute; an exception from one is
                    // caught below.
                    if (this.SequenceComplete != null)
                    {
                        this.SequenceComplete.Invoke(this, new SequenceCompleteEventArgs(this.Status));
                    }

                    if (Logger.IsTraceEnabled)
                    {
                        Logger.Trace("Sequence:{0} complete.", this.Handle.Name);
                    }
                }
                catch (Exception e)
                {
                    // Failures here are logged and not rethrown. The steps after the failing one
                    // are skipped, so SequenceComplete may not be raised for that run.
                    Logger.WarnException("Exception occurred when completing Sequence execution.", e);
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

        public void RemoveLinks(Pin sequencePin)
        {
            // Copied to an array because RemoveChild changes ChildComponents during the loop.
            SequenceLink[] links = this.Links.ToArray();
            for (int index = 0; index < links.Length; index++)
            {
                SequenceLink sequenceLink = links[index];
                // For an input pin, links are matched on destination block and pin name; for an
                // output pin, on the source end. Names are compared case-sensitively.
                if (sequencePin.IsInput)
                {
                    if (sequenceLink.Destination != sequencePin.Parent ||
                        (string)sequenceLink.DestinationPath != sequencePin.Name)
                    {
                        continue;
                    }
                }
                else if (sequenceLink.Source != sequencePin.Parent ||
                         sequenceLink.SourcePath != sequencePin.Name)
                {
                    continue;
                }

                //We get here only if a link is found
                this.RemoveChild(sequenceLink);
            }
        }

        public void UpdateOrder()
        {
            UpdateGroupOrder();
        }

        public virtual bool CanExport()
        {
            return true;
        }

        public virtual ProjectContent Export()
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        public override bool CanContain(Type childType)
        {
            if (!base.CanContain(childType))
            {
                return false;
            }

            // Types are compared exactly, so neither a Sequence nor a Task can be nested directly,
            // while a subclass of Sequence passes this check.
            return childType != typeof(Sequence) && childType != typeof(Task);
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            IBlock block = component as IBlock;
            if (block != null)
            {
                // The block's Parent is set here as it is added, so it already points to this
                // sequence when OnRegisterChild initializes it.
                block.Parent = this;
            }
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            IBlock block = component as IBlock;
            if (block != null)
            {
                // Each registered block is initialized and the whole order is rebuilt, so
                // registering n blocks sorts the blocks n times.
                block.CompleteInitialization();

                this.UpdateGroupOrder();
            }

            SequenceLink sequenceLink = component as SequenceLink;
            if (sequenceLink != null)
            {
                try
                {
                    // The link is connected using this sequence's handle name. If connecting or
                    // subscribing throws, the link is removed at once rather than kept
                    // unconnected.
                    sequenceLink.Connect(this.Handle.Name);

                    // A broken link removes itself through OnLinkBroken; DisconnectLink drops this
                    // subscription on removal.
                    sequenceLink.Broken += this.OnLinkBroken;
                }
                catch (Exception)
                {
                    this.RemoveChild(sequenceLink);
                }
            }
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();

            // Scripts run with this sequence's handle as their owner.
            this.Scripts.ScriptOwnerHandle = this.Handle;
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            IBlock block = component as IBlock;
            if (block != null)
            {
                // The block's links are removed before the block itself, and the order is rebuilt
                // without the block.
                this.RemoveLinksTo(block);

                base.OnRemoveChild(component);

                this.UpdateGroupOrder();
            }

            SequenceLink sequenceLink = component as SequenceLink;
            if (sequenceLink != null)
            {
                // The link leaves the children first, then is disconnected and unsubscribed from
                // Broken.
                base.OnRemoveChild(component);

                this.DisconnectLink(sequenceLink);
            }
        }

        /// <summary>
        /// Hook for subclasses, called after the completion script and pin results, and before the
        /// error state and SequenceComplete.
        /// </summary>
        protected virtual void OnExecuteComplete()
        {
        }

        private bool IsPinLinkConnected(string blockName, string pinName)
        {
            // Exact, case-sensitive comparison on the destination end only; AddLink pairs it with
            // FindDestinationLink.
            return this.Links.Any(sequenceLink => string.Equals(sequenceLink.DestinationName, blockName) && string.Equals(sequenceLink.DestinationPath, pinName));
        }

        private SequenceLink FindDestinationLink(string destinationBlockName, string destinationPinName)
        {
            return this.Links.FirstOrDefault(sequenceLink => string.Equals(sequenceLink.DestinationName, destinationBlockName) && string.Equals(sequenceLink.DestinationPath, destinationPinName));
        }

        private bool HandleUserDefinedSelectionError(string blockName, string errorMessage)
        {
            // Returns false when no script is attached; otherwise the script's result is converted
            // to bool, and true means the error is handled. Example: a script returning true for a
            // failing block keeps errorMessage null, so the run continues.
            if (this.Scripts.GetScript("UserSelectionError") != null)
            {
                return Convert.ToBoolean(this.RunScript("UserSelectionError", blockName, errorMessage));
            }

            return false;
        }

        private void OnLinkBroken(object sender, EventArgs e)
        {
            // The sender is cast to SequenceLink, and removing it leads OnRemoveChild to
            // disconnect it.
            this.RemoveChild((SequenceLink)sender);
        }

        /// <summary>
        /// Attempts to copy link values to a sequence, and outputs an error message if copying fails.
        /// </summary>
        /// <param name="item">Block to copy link values to.</param>
        /// <param name="blockStatus">Current status.</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            bool successful;
            errorMessage = null;

            try
            {
                this.CopyLinkValues(item);

                successful = true;
            }
            catch (Exception e)
            {
                Logger.WarnException("Waarning! Possible hostname parse error: Failed copy data to pin" + item.Handle.ShortName + "-" + e.Message, e);
                // The script may suppress the sequence-level error, but the block's own status
                // below still records it.
                if (!this.HandleUserDefinedSelectionError((string)item.Handle.Name, e.Message))
                {
                    errorMessage = e.Message;
                }

                // Only Block instances get an error status added here; for other IBlock types a
                // copy failure leaves no child status.
                Block block = item as Block;
                if (block != null)
                {
                    // The block's own status records the copy error.
                    block.Status.ErrorMessage = e.Message;
                    block.Status.Result = BlockResultStatus.Error;
                    blockStatus.AddChildStatus(block.Status);
                }

                // False even when the script handled the error, so Execute does not run a block
                // whose inputs failed to copy.
                successful = false;
            }

            return successful;
        }

        /// <summary>
        /// Attempts to execute a block, and assigns the error message if the block reports an error.
        /// </summary>
        /// <param name="item">Block to execute.</param>
        /// <param name="blockStatus">Current status.</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;

            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Sequence {0}", item.Handle.ShortName);
            }

            // Records the OffsetX of the block about to run, so after a failure it marks the last
            // block attempted.
            this.Status.ExecutionBreak = item.OffsetX;

            try
            {
                item.Execute();
            }
            catch (Exception ex)
            {
                // A thrown exception becomes an Error result on the block's own status, so
                // item.Status must be non-null.
                item.Status.Result = BlockResultStatus.Error;
                item.Status.ErrorMessage = ex.Message;
                Logger.WarnException(string.Format("Warning! Error occurred while executing Block {0}", item.Handle.Name), ex);
            }
            // Every attempted block's status is added, whether it succeeded or failed.
            blockStatus.AddChildStatus(item.Status);

            // Also applies when the block set Error itself without throwing.
            if (item.Status.Result == BlockResultStatus.Error &&
                !this.HandleUserDefinedSelectionError(item.Handle.Name, item.Status.ErrorMessage))
            {
                errorMessage = item.Status.ErrorMessage;
            }

            return errorMessage == null;
        }

        /// <summary>
        /// Removes all links pointing to/from the provided block.
        /// </summary>
        protected void RemoveLinksTo(IBlock sequence)
        {
            // Snapshot for the same reason as in RemoveLinks; links at either end of the block are
            // removed.
            SequenceLink[] links = this.Links.ToArray();
            for (int index = 0; index < links.Length; index++)
            {
                SequenceLink sequenceLink = links[index];

                if (sequenceLink.Destination == sequence || sequenceLink.Source == sequence)
                {
                    this.RemoveChild(sequenceLink);
                }
            }
        }

        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            // Disconnect runs before the Broken handler is dropped.
            linkToDelete.Disconnect();
            linkToDelete.Broken -= this.OnLinkBroken;
        }

        /// <summary>
        /// Updates the execution order.
        /// </summary>
        protected void UpdateGroupOrder()
        {
            // A local counter starting at this sequence's ThreadID and not written back, so every
            // rebuild numbers from the same base. Example: with ThreadID 4, two blocks in one
            // parallel region get 5 and 6 on every call.
            int threadID = this.ThreadID;

            // Example: blocks at (10,5), (10,2) and (3,8) are ordered (3,8), (10,2), (10,5).
            this.orderedBlocks = this.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();
            this.controlRegions = this.orderedBlocks.OfType<ControlRegion>().OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();

            IBlock[] blocks = this.orderedBlocks;
            foreach (IBlock block in blocks)
            {
                // Every block returns to thread 0 before regions assign new IDs.
                block.ThreadID = 0;
            }

            foreach (ControlRegion group in this.controlRegions)
            {
                group.Clear();

                blocks = this.orderedBlocks;
                foreach (IBlock block in blocks)
                {
                    // Membership is decided only by whether the block's position lies inside the
                    // region.
                    if (!group.Contains(block.OffsetX, block.OffsetY))
                    {
                        continue;
                    }

                    // A block that still has a controller is taken out of it before being added
                    // here and takes this region's ThreadID.
                    IControlRegion controller = block.Controller;
                    if (controller != null)
                    {
                        controller.RemoveBlock(block);
                        block.ThreadID = group.ThreadID;
                    }

                    // Inside a parallel region each block gets its own new ID, replacing any ID it
                    // inherited.
                    if (group is ParallelRegion)
                    {
                        block.ThreadID = ++threadID;
                    }

                    group.AddBlock(block);
                }
            }
        }

        protected void NotifyOverrun()
        {
            // Does nothing without subscribers; handlers run on the thread that made the
            // overlapping Execute call.
            if (this.Triggered != null)
            {
                this.Triggered.Invoke(this, new TriggeredEventArgs(this.overrun));
            }
        }

        protected ScriptablePoint[] GetScriptPoints()
        {
            // The two string arguments and the bool result match what
            // HandleUserDefinedSelectionError passes and expects: block name and error message in,
            // handled flag out.
            ScriptablePoint exceptionHandler = new ScriptablePoint(Scripting.SequenceScripts.UserSelectionError, "Handles exception errors coming from the sequence.",
                string.Empty,
                new[]
                {
                    new ArgumentDescriptor("hostname", typeof (string)),
                    new ArgumentDescriptor("exceptionMessage", typeof (string))
                },
                typeof(bool),
                false);

            ScriptablePoint executeComplete = new ScriptablePoint(Scripting.SequenceScripts.OnExecuteComplete, "Called when sequence execution is complete.", string.Empty, false);

            return new[] { exceptionHandler, executeComplete };
        }

        /// <summary>
        /// One collection per instance; OnRegisterComplete sets its owner handle.
        /// </summary>
        public ScriptObjectCollection Scripts { get; } = new ScriptObjectCollection();

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.Scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            this.Scripts.DetachScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.Scripts.GetDefinition(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return this.Scripts.GetScript(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            return this.Scripts.RunScript(scriptName, args);
        }

        /// <summary>
        /// Builds new ScriptablePoint objects on each read.
        /// </summary>
        public ScriptablePoint[] ScriptPoints => this.GetScriptPoints();

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            this.ScriptsModified?.Invoke(this, e);
        }
    }
}
