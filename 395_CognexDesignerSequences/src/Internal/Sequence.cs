/*
 * Holds a set of child blocks and the links that carry values between their pins, and runs those
 * blocks one after another. Blocks are ordered by canvas position (OffsetX, then OffsetY) and
 * grouped into the control regions that contain them, with per-thread IDs handed out for parallel
 * regions. That order is rebuilt whenever a block is registered or removed, or when UpdateOrder is
 * called. Execute walks the order, copying each block's incoming link values before running it,
 * and stops at the first error unless a SequenceError script handles it. Results go to a fresh
 * SequenceExecutionResults, raised through SequenceComplete, and a second run that starts while
 * one is active is turned away and reported as an overrun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Implements IBlock itself, so a sequence has its own Inputs/Outputs pins, offsets and status
    /// like any block it contains.
    /// </summary>
    [Managed]
    public class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, ITaskPoint, IEventSource, IScriptableObject, IExportable, IBlockContainer
    {
        /// <summary>
        /// Both optional arguments may stay null: CanContain skips the verifier check when there
        /// are no verifiers, and Events reads the system information to decide whether to expose
        /// the overrun event.
        /// </summary>
        public Sequence(IRegister register, ISystemInformation systemInformation = null, IEnumerable<ITaskContentVerifier> taskContentVerifiers = null)
        {
            this.register = register;
            this.supportedSDKEvents = systemInformation;
            this.taskVerifiers = taskContentVerifiers;
            // This single event object is both what Events exposes and what NotifyOverrun passes
            // in its TriggeredEventArgs.
            this.trigger = new AttachedObjectEvent("Overrun");
            this.executionStopWatch = new Stopwatch();
            this.inputs = new PinCollection();
            this.outputs = new PinCollection();
            // The owner handle is set when the sequence is registered (OnRegisterComplete).
            this.scripts = new ScriptObjectCollection();
        }

        /// <summary>
        /// Block children learn their parent here, as soon as they are added and before
        /// registration.
        /// </summary>
        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            IBlock block = component as IBlock;
            if (block == null)
            {
                return;
            }
            block.Parent = this;
        }

        /// <summary>
        /// Blocks are initialized and the execution order rebuilt so that the new block is placed
        /// and run. Links are connected using this sequence's handle name, and their Broken event
        /// removes them again.
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);
            IBlock block = component as IBlock;
            if (block != null)
            {
                block.CompleteInitialization();
                this.UpdateGroupOrder();
            }
            SequenceLink link = component as SequenceLink;
            if (link == null)
            {
                return;
            }
            try
            {
                link.Connect(base.Handle.Name);
                link.Broken += this.LinkOnBroken;
            }
            catch (Exception)
            {
                // A link that cannot connect is dropped at once, so no half-connected link stays
                // among the children.
                base.RemoveChild(link);
            }
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            this.scripts.ScriptOwnerHandle = base.Handle;
        }

        /// <summary>
        /// Order matters for blocks: links to or from the block are removed before the block
        /// itself, and the order is rebuilt afterwards so the cached order no longer holds the
        /// removed block.
        /// </summary>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            IControlRegion controlRegion = component as IControlRegion;
            if (controlRegion != null)
            {
                controlRegion.Clear();
            }
            IBlock block = component as IBlock;
            if (block != null)
            {
                this.RemoveLinksTo(block);
                base.OnRemoveChild(component);
                this.UpdateGroupOrder();
            }
            SequenceLink sequenceLink = component as SequenceLink;
            if (sequenceLink != null)
            {
                base.OnRemoveChild(component);
                // Unsubscribes from Broken, so a removed link no longer reaches LinkOnBroken.
                this.DisconnectLink(sequenceLink);
            }
        }

        /// <summary>
        /// Hook run in ExecuteBlocks' finally step, after the pin results are stored and before
        /// HasError and the completion event are set.
        /// </summary>
        protected virtual void OnExecuteComplete()
        {
        }

        /// <summary>
        /// Allows a new link only if the destination pin lets its tag be disconnected, any link
        /// already feeding that same destination pin can be disconnected from its source, and the
        /// source pin accepts the destination. The existing link is found through the destination
        /// name and path of the link passed in.
        /// </summary>
        private bool CanLinkPin(Pin sourcePin, Pin destinationPin, SequenceLink linkToIgnore)
        {
            bool flag = sourcePin.CanConnectLinkToPin(destinationPin);
            bool flag3 = false;
            bool hasDestination = this.HasTagDestination(linkToIgnore.DestinationName, linkToIgnore.DestinationPath);
            bool flag2 = destinationPin.CanDisconnectTag();
            if (hasDestination)
            {
                SequenceLink linkFromDestinationPin = this.GetLinkFromDestinationPin(linkToIgnore.DestinationName, linkToIgnore.DestinationPath);
                flag3 = linkFromDestinationPin.SourcePin.CanDisconnectLinkTo(linkFromDestinationPin.DestinationPin);
            }
            if (!flag2)
            {
                return false;
            }
            if (hasDestination && !flag3)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// Matches block name and pin path with ordinal, case-sensitive comparison, unlike
        /// IsLinkConnected, which ignores case.
        /// </summary>
        private bool HasTagDestination(string destinationBlockName, string destinationPinName)
        {
            return this.Links.Any((SequenceLink sequenceLink) => string.Equals(sequenceLink.DestinationName, destinationBlockName) && string.Equals(sequenceLink.DestinationPath, destinationPinName));
        }

        /// <summary>
        /// Returns the first link whose destination matches, or null if none does.
        /// </summary>
        protected internal SequenceLink GetLinkFromDestinationPin(string destinationBlockName, string destinationPinName)
        {
            return this.Links.FirstOrDefault((SequenceLink sequenceLink) => string.Equals(sequenceLink.DestinationName, destinationBlockName) && string.Equals(sequenceLink.DestinationPath, destinationPinName));
        }

        /// <summary>
        /// Returns null when the pin's parent is not a project component, because there is then no
        /// block name to look up.
        /// </summary>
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
        /// Returns true only when a SequenceError script exists and its result converts to true.
        /// Callers treat true as "handled" and then report no error message, so the run continues.
        /// </summary>
        private bool FireScriptError(string iD, string message)
        {
            if (this.Scripts.GetScript("SequenceError") != null)
            {
                return Convert.ToBoolean(this.RunScript("SequenceError", new object[]
                {
                    iD,
                    message
                }));
            }
            return false;
        }

        /// <summary>
        /// The sender is the link that broke, and it is removed from this sequence's children.
        /// </summary>
        private void LinkOnBroken(object sender, EventArgs e)
        {
            base.RemoveChild((SequenceLink)sender);
        }

        /// <summary>
        /// With no Condition the sequence is always enabled; otherwise the expression's current
        /// value is converted to bool on each read.
        /// </summary>
        private bool IsEnabled()
        {
            if (this.Condition != null)
            {
                return Convert.ToBoolean(this.Condition.GetValue());
            }
            return true;
        }

        /// <summary>
        /// Copies every link feeding the block. On failure it logs, gives the SequenceError script
        /// a chance to handle it, and marks a concrete Block's status as an error. It returns false
        /// either way, so the block is not executed, but errorMessage stays null when the script
        /// handled the error.
        /// </summary>
        internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                this.CopyLinkValues(item);
            }
            catch (Exception ex)
            {
                log.WarnException("Execute Block Exception on " + item.Handle.ShortName + ": " + ex.Message, ex);
                if (!this.FireScriptError(item.Handle.Name, ex.Message))
                {
                    errorMessage = ex.Message;
                }
                // Only concrete Block instances have their status updated and attached to the run
                // results here; other IBlock implementations just fail the copy.
                Block block = item as Block;
                if (block != null)
                {
                    block.Status.ErrorMessage = ex.Message;
                    block.Status.Exception = ex;
                    block.Status.Result = BlockResultStatus.Error;
                    blockStatus.AddChildStatus(block.Status);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The attribute lets this method catch process-corrupted-state exceptions, such as access
        /// violations, on .NET Framework, so that they can be logged and rethrown below.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;
            if (log.IsTraceEnabled)
            {
                log.Trace("Block {0} Executing.", new object[]
                {
                    item.Handle.ShortName
                });
            }
            // Records the horizontal position of the block now running in the run results.
            this.status.ExecutionBreak = ((ITaskPoint)item).OffsetX;
            try
            {
                item.Execute();
            }
            catch (Exception ex)
            {
                item.Status.Result = BlockResultStatus.Error;
                item.Status.ErrorMessage = ex.Message;
                item.Status.Exception = ex;
                // Matching is by exact type, so a subclass of a listed exception counts as
                // recoverable.
                if (Enumerable.Contains<Type>(Sequence.nonrecoverableExceptions, ex.GetType()))
                {
                    log.FatalException("Execute Block Exception on " + item.Handle.Name, ex);
                    // Rethrows with the original stack trace. ExecuteBlocks' catch then shuts the
                    // host application down.
                    ExceptionDispatchInfo.Capture(ex).Throw();
                }
                else
                {
                    log.WarnException("Execute Block Exception on " + item.Handle.Name, ex);
                }
            }
            // The block's status joins the run results whether it succeeded or failed.
            blockStatus.AddChildStatus(item.Status);
            // A failure that the SequenceError script reports as handled leaves errorMessage null,
            // so this returns true and the sequence keeps running.
            if (item.Status.Result == BlockResultStatus.Error && !this.FireScriptError(item.Handle.Name, item.Status.ErrorMessage))
            {
                errorMessage = item.Status.ErrorMessage;
            }
            return errorMessage == null;
        }

        /// <summary>
        /// Used when a block is removed: deletes every link that has the block as source or
        /// destination.
        /// </summary>
        protected void RemoveLinksTo(IBlock sequence)
        {
            // Takes a snapshot first, because RemoveChild changes the child list being enumerated.
            SequenceLink[] array = this.Links.ToArray<SequenceLink>();
            for (int i = 0; i < array.Length; i++)
            {
                SequenceLink sequenceLink = array[i];
                if (sequenceLink.Destination == sequence || sequenceLink.Source == sequence)
                {
                    base.RemoveChild(sequenceLink);
                }
            }
        }

        /// <summary>
        /// Disconnects the link and drops the Broken subscription made in OnRegisterChild.
        /// </summary>
        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            linkToDelete.Disconnect();
            linkToDelete.Broken -= this.LinkOnBroken;
        }

        /// <summary>
        /// Rebuilds the execution order and the region membership. Blocks are sorted left to right
        /// and then top to bottom; every block's ThreadID is reset to 0; then each control region,
        /// in the same positional order, is cleared and refilled with the blocks inside its bounds.
        /// </summary>
        protected void UpdateGroupOrder()
        {
            int num = this.ThreadID;
            // Example: blocks at (100,50), (100,20) and (40,90) are ordered (40,90), (100,20),
            // (100,50), and Execute runs them in that order.
            this.order = this.Blocks.OrderBy((IBlock b) => ((ITaskPoint)b).OffsetX).ThenBy((IBlock b) => ((ITaskPoint)b).OffsetY).ToArray<IBlock>();
            this.regionsOrder = Enumerable.ToArray<ControlRegion>(Enumerable.ThenBy<ControlRegion, double>(Enumerable.OrderBy<ControlRegion, double>(Enumerable.OfType<ControlRegion>(this.order), (ControlRegion b) => b.OffsetX), (ControlRegion b) => b.OffsetY));
            for (int i = 0; i < this.order.Length; i++)
            {
                this.order[i].ThreadID = 0;
            }
            // Regions are themselves blocks in the order, so a region inside another region is
            // added to it like any other block.
            foreach (ControlRegion controlRegion in this.regionsOrder)
            {
                controlRegion.Clear();
                foreach (IBlock block in this.order)
                {
                    if (!controlRegion.Contains(((ITaskPoint)block).OffsetX, ((ITaskPoint)block).OffsetY))
                    {
                        continue;
                    }
                    // A block still held by another controller is taken out of it and given the
                    // current region's ThreadID. Because regions are visited left to right, a
                    // block inside overlapping regions ends up in the last one visited.
                    if (block.Controller != null)
                    {
                        IControlRegion controller = block.Controller;
                        if (controller != null)
                        {
                            controller.RemoveBlock(block);
                            block.ThreadID = controlRegion.ThreadID;
                        }
                    }
                    // Each block in a parallel region gets its own ThreadID, counting up from this
                    // sequence's ThreadID. Example: with ThreadID 0, a parallel region with three
                    // blocks gives them 1, 2 and 3, and a later parallel region continues from 4.
                    if (controlRegion is ParallelRegion)
                    {
                        num++;
                        block.ThreadID = num;
                    }
                    controlRegion.AddBlock(block);
                }
            }
        }

        /// <summary>
        /// Raised from ExecuteBlocks when a run is asked for while one is still active.
        /// </summary>
        protected void NotifyOverrun()
        {
            if (this.Triggered != null)
            {
                this.Triggered(this, new TriggeredEventArgs(this.trigger));
            }
        }

        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

        public event EventHandler<TriggeredEventArgs> Triggered;

        public event EventHandler OffsetXChanged;

        IEnumerable<IBlock> IBlock.Children
        {
            get
            {
                return this.Blocks;
            }
        }

        /// <summary>
        /// Blocks and Links are filtered live views over the children, recomputed on each
        /// enumeration.
        /// </summary>
        public IEnumerable<IBlock> Blocks
        {
            get
            {
                return Enumerable.OfType<IBlock>(this.ChildComponents as IEnumerable);
            }
        }

        public IEnumerable<SequenceLink> Links
        {
            get
            {
                return Enumerable.OfType<SequenceLink>(this.ChildComponents as IEnumerable);
            }
        }

        [Saved]
        public virtual string Comment { get; set; }

        [Saved]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// Evaluates Condition on every read, through IsEnabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.IsEnabled();
            }
        }

        /// <summary>
        /// Unlike OffsetY, a change also raises OffsetXChanged, besides the property change
        /// notification.
        /// </summary>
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
                base.OnPropertyChanged(() => this.OffsetX);
                EventHandler handler = this.OffsetXChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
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
                base.OnPropertyChanged("OffsetY");
            }
        }

        IApplicationComponent IBlock.Parent { get; set; }

        BlockStatus IBlock.Status
        {
            get
            {
                return this.Status;
            }
        }

        /// <summary>
        /// Reads 0 before the first run, while status is null. The setter writes into the current
        /// status and is only used after a run has created one.
        /// </summary>
        [Published]
        public double ExecutionTime
        {
            get
            {
                if (this.status != null)
                {
                    return this.status.ProcessingTime;
                }
                return 0.0;
            }
            private set
            {
                this.status.ProcessingTime = value;
                base.OnPropertyChanged(() => this.ExecutionTime);
            }
        }

        [Published]
        public virtual bool IsRunning
        {
            get
            {
                return this.isRunning;
            }
            protected set
            {
                this.isRunning = value;
                base.OnPropertyChanged("IsRunning");
            }
        }

        /// <summary>
        /// True whenever the last run's result is anything other than Success; false before any
        /// run.
        /// </summary>
        [Published]
        public bool HasError
        {
            get
            {
                return this.status != null && this.status.Result != BlockResultStatus.Success;
            }
            private set
            {
                this.status.Result = (value ? BlockResultStatus.Error : BlockResultStatus.Success);
                base.OnPropertyChanged(() => this.HasError);
            }
        }

        /// <summary>
        /// The setter discards its value: the pin collections created in the constructor are kept
        /// for the life of the instance. The same holds for Outputs.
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

        public SequenceExecutionResults Status
        {
            get
            {
                return this.status;
            }
        }

        public IControlRegion Controller { get; set; }

        public int ThreadID { get; set; }

        /// <summary>
        /// Checks that both pins exist and that both blocks are children of this sequence, then
        /// adds the link. If the pin rules reject it, the method returns silently without adding
        /// anything, unless overrideAccessControl is set.
        /// </summary>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath, bool overrideAccessControl = false)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (sourcePath == null)
            {
                throw new ArgumentNullException("sourcePath");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            if (destinationPath == null)
            {
                throw new ArgumentNullException("destinationPath");
            }
            // ArgumentException is raised with the parameter name as its message when the pin key
            // is missing.
            if (!source.Outputs.ContainsKey(sourcePath))
            {
                throw new ArgumentException("sourcePath");
            }
            if (!destination.Inputs.ContainsKey(destinationPath))
            {
                throw new ArgumentException("destinationPath");
            }
            if (!Enumerable.Contains<IBlock>(this.Blocks, source))
            {
                throw new ArgumentException("is not a child block of this Sequence.", "source");
            }
            if (!Enumerable.Contains<IBlock>(this.Blocks, destination))
            {
                throw new ArgumentException("is not a child block of this Sequence.", "destination");
            }
            SequenceLink newLink = new SequenceLink(this.register)
            {
                Source = source,
                SourcePath = sourcePath,
                Destination = destination,
                DestinationPath = destinationPath
            };
            Pin pin2 = destination.Inputs[destinationPath];
            Pin pin = source.Outputs[sourcePath];
            bool flag = this.HasTagDestination(newLink.DestinationName, destinationPath);
            if (!(overrideAccessControl || this.CanLinkPin(pin, pin2, newLink)))
            {
                return;
            }
            // A destination pin takes only one incoming link, so an existing link into that pin is
            // replaced.
            if (flag)
            {
                SequenceLink sequenceLink = this.GetLinkFromDestinationPin(newLink.DestinationName, destinationPath);
                base.RemoveChild(sequenceLink);
            }
            base.AddChild(newLink);
            if (newLink.DestinationPin != null)
            {
                // Clears the destination pin's operation, so the linked value now feeds the pin
                // instead.
                newLink.DestinationPin.Operation = null;
            }
            // Copying the value right away may fail when types are not yet resolved. That failure
            // is logged at debug level only, and the link stays in place.
            try
            {
                newLink.CopyData();
            }
            catch (Exception ex)
            {
                log.DebugException("Trying to late bind types in AddLink", ex);
            }
        }

        /// <summary>
        /// Case-insensitive: true if any link uses the named block and pin as either its source or
        /// its destination.
        /// </summary>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            foreach (SequenceLink sequenceLink in this.Links)
            {
                if (string.Compare(sequenceLink.SourceName, blockName, true) == 0 && string.Compare(sequenceLink.SourcePath, pinName, true) == 0)
                {
                    return true;
                }
                if (string.Compare(sequenceLink.DestinationName, blockName, true) == 0 && string.Compare(sequenceLink.DestinationPath, pinName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies every link whose destination is the given block, so that block's inputs hold the
        /// upstream values before it runs.
        /// </summary>
        public void CopyLinkValues(IBlock destination)
        {
            using (IEnumerator<SequenceLink> enumerator = this.Links.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SequenceLink sequenceLink = enumerator.Current;
                    if (sequenceLink.Destination == destination)
                    {
                        sequenceLink.CopyData();
                    }
                }
            }
        }

        protected virtual void ExecutionBegin()
        {
        }

        protected virtual void ExecutionEnd()
        {
        }

        /// <summary>
        /// Runs the cached order. Before any UpdateGroupOrder call the order is null, and the run
        /// then completes without running blocks and without IsComplete being set.
        /// </summary>
        public void Execute()
        {
            this.ExecuteBlocks(this.order);
        }

        /// <summary>
        /// Runs the given blocks in array order. Blocks owned by a control region, disabled blocks,
        /// and every block after an unhandled error are skipped. The finally step always fills the
        /// results, sets HasError, raises SequenceComplete, runs the SequenceWarning script and
        /// clears IsRunning.
        /// </summary>
        public void ExecuteBlocks(IBlock[] sequenceBlocks)
        {
            TimeSpan timeSpan = default(TimeSpan);
            string text = null;
            if (log.IsDebugEnabled)
            {
                log.Debug("Executing {0}.", new object[]
                {
                    base.Handle.Name
                });
            }
            bool alreadyRunning;
            // The check and the claim happen under one lock, so only one caller can move isRunning
            // from false to true.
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
            // The field is already true; this assignment goes through the setter only to raise the
            // property change notification.
            this.IsRunning = true;
            // Each run gets a new results object, so earlier results held by event handlers are
            // not changed.
            this.status = new SequenceExecutionResults(this);
            try
            {
                this.executionStopWatch.Restart();
                this.ExecutionBegin();
                if (sequenceBlocks != null)
                {
                    // All statuses are reset before any block runs, so blocks skipped after an
                    // error do not show results from a previous run.
                    foreach (IBlock resetBlock in sequenceBlocks)
                    {
                        IResetStatus resetStatus = resetBlock as IResetStatus;
                        if (resetStatus != null)
                        {
                            resetStatus.ResetStatus();
                        }
                    }
                    foreach (IBlock block in sequenceBlocks)
                    {
                        // Short-circuit order matters: once text holds an error, no later block
                        // copies links or executes. A failed copy skips only this block's
                        // execution.
                        if (block.Controller == null && block.Enabled && string.IsNullOrEmpty(text) && this.TryCopyLinkValues(block, this.status, out text))
                        {
                            this.TryExecute(block, this.status, out text);
                        }
                    }
                    // IsComplete is set only when no unhandled error occurred.
                    if (string.IsNullOrEmpty(text))
                    {
                        this.status.IsComplete = true;
                    }
                }
                this.ExecutionEnd();
            }
            catch (Exception ex)
            {
                log.WarnException("Unexpected Exception in Execute ", ex);
                text = ex.Message;
                this.status.Exception = ex;
                // Non-recoverable exceptions rethrown from TryExecute reach here and shut the host
                // application down after logging.
                if (Enumerable.Contains<Type>(Sequence.nonrecoverableExceptions, ex.GetType()))
                {
                    log.FatalException("A fatal (non-transient) exception has occurred. Shutting down Designer.", ex);
                    Locator.Current.GetInstance<IHostApplication>(null).Shutdown();
                }
            }
            finally
            {
                // The completion step has its own catch, so a failing handler or script cannot
                // stop IsRunning from being cleared.
                try
                {
                    this.status.InputPinResults = PinResultCollection.FromPins(this.Inputs.Values);
                    this.status.OutputPinResults = PinResultCollection.FromPins(this.Outputs.Values);
                    this.OnExecuteComplete();
                    if (string.IsNullOrEmpty(text))
                    {
                        this.HasError = false;
                    }
                    else
                    {
                        this.HasError = true;
                        this.status.ErrorMessage = text;
                        // When no exception was caught at sequence level, the block exceptions
                        // collected in the child statuses are wrapped in one AggregateException
                        // that carries the error text.
                        if (this.status.Exception == null)
                        {
                            IEnumerable<Exception> innerExceptions = Enumerable.Select<BlockStatus, Exception>(Enumerable.Where<BlockStatus>(this.status.Children, (BlockStatus c) => c.Exception != null), (BlockStatus c) => c.Exception);
                            this.status.Exception = new AggregateException(text, innerExceptions);
                        }
                    }
                    // Elapsed time covers ExecutionBegin through OnExecuteComplete, including the
                    // pin result collection.
                    timeSpan = this.executionStopWatch.Elapsed;
                    this.ExecutionTime = timeSpan.TotalMilliseconds;
                    EventHandler<SequenceCompleteEventArgs> epeehandler = this.SequenceComplete;
                    if (epeehandler != null)
                    {
                        epeehandler(this, new SequenceCompleteEventArgs(this.status));
                    }
                    // Runs after every run, whether or not it succeeded, after SequenceComplete
                    // handlers.
                    this.RunScript("SequenceWarning", Array.Empty<object>());
                    if (log.IsTraceEnabled)
                    {
                        log.Trace("Execution Ended", new object[]
                        {
                            base.Handle.Name
                        });
                    }
                }
                catch (Exception ex3)
                {
                    log.WarnException("Unexpected Exception completing Execute ", ex3);
                }
                // Releases the run claim, so the next trigger can start a run instead of being
                // reported as an overrun.
                this.IsRunning = false;
            }
        }

        public virtual void CompleteInitialization()
        {
            this.Prepare();
        }

        public virtual void FillPinOperations()
        {
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// For an input pin, removes links into that pin; for an output pin, removes links out of
        /// it. Matching uses the pin's parent block and name.
        /// </summary>
        public void RemoveLinks(Pin sequencePin)
        {
            SequenceLink[] array = Enumerable.ToArray<SequenceLink>(this.Links);
            for (int i = 0; i < array.Length; i++)
            {
                SequenceLink sequenceLink = array[i];
                if (sequencePin.IsInput && sequenceLink.Destination == sequencePin.Parent && sequenceLink.DestinationPath == sequencePin.Name)
                {
                    base.RemoveChild(sequenceLink);
                }
                if (!sequencePin.IsInput && sequenceLink.Source == sequencePin.Parent && sequenceLink.SourcePath == sequencePin.Name)
                {
                    base.RemoveChild(sequenceLink);
                }
            }
        }

        /// <summary>
        /// Rebuilds this sequence's order, then asks every Sequence returned by GetAll to do the
        /// same.
        /// </summary>
        public void UpdateOrder()
        {
            this.UpdateGroupOrder();
            EnumerableHelpers.ForEach<Sequence>(base.GetAll<Sequence>(), delegate(Sequence seq)
            {
                seq.UpdateOrder();
            });
        }

        public virtual bool CanExport()
        {
            return true;
        }

        public virtual ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Rejects a child if any verifier refuses it, if the child type's
        /// RequiredContainerAttribute names a container type this instance is not, or if the base
        /// rules refuse it. Children whose type is exactly Sequence or Task are rejected; derived
        /// types are not caught by that check.
        /// </summary>
        public override bool CanContain(Type childType, ProjectContent childContent = null)
        {
            if (this.taskVerifiers != null && this.taskVerifiers.Any<ITaskContentVerifier>() && this.taskVerifiers.Any((ITaskContentVerifier verifier) => !verifier.CanContain(this, childType, childContent)))
            {
                return false;
            }
            RequiredContainerAttribute requiredContainerAttribute = childType.GetCustomAttributes(typeof(RequiredContainerAttribute), false).FirstOrDefault<object>() as RequiredContainerAttribute;
            bool result = requiredContainerAttribute == null || requiredContainerAttribute.RequiredContainerType.IsAssignableFrom(base.GetType());
            bool flag = base.CanContain(childType, childContent) && childType != typeof(Sequence) && childType != typeof(Task);
            return flag & result;
        }

        /// <summary>
        /// SequenceError takes the block name and message and returns bool, matching the arguments
        /// FireScriptError passes. SequenceWarning takes no arguments.
        /// </summary>
        protected ScriptablePoint[] GetScriptPoints()
        {
            return new ScriptablePoint[]
            {
                new ScriptablePoint("SequenceError", "2", "", new ArgumentDescriptor[]
                {
                    new ArgumentDescriptor("name", typeof(string)),
                    new ArgumentDescriptor("message", typeof(string))
                }, typeof(bool), false),
                new ScriptablePoint("SequenceWarning", "4", "", false)
            };
        }

        public ScriptObjectCollection Scripts
        {
            get
            {
                return this.scripts;
            }
        }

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
            return this.Scripts.GetScript(scriptName) as IScriptObject;
        }

        public object RunScript(string scriptName, params object[] args)
        {
            return this.Scripts.RunScript(scriptName, args);
        }

        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                return this.GetScriptPoints();
            }
        }

        /// <summary>
        /// Exposes the overrun event only when the system information reports the "Events" feature;
        /// otherwise it returns an empty array.
        /// </summary>
        public IEvent[] Events
        {
            get
            {
                if (!this.supportedSDKEvents.IsFeatureSupported("Events"))
                {
                    return new IEvent[0];
                }
                return new IEvent[]
                {
                    this.trigger
                };
            }
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Forwards the notification with this sequence as the sender.
        /// </summary>
        private void OnScriptModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (this.ScriptsModified != null)
            {
                this.ScriptsModified(this, e);
            }
        }

        private readonly IRegister register;

        private static readonly ILogger log = LogManager.GetLogger(typeof(Sequence));

        /// <summary>
        /// Exceptions after which execution is not continued: TryExecute rethrows them and
        /// ExecuteBlocks shuts the host down.
        /// </summary>
        private static readonly Type[] nonrecoverableExceptions = new Type[]
        {
            typeof(OutOfMemoryException),
            typeof(StackOverflowException),
            typeof(AccessViolationException),
            typeof(AppDomainUnloadedException),
            typeof(InvalidProgramException),
            typeof(SEHException),
            typeof(SecurityException)
        };

        private readonly Stopwatch executionStopWatch;

        private readonly PinCollection inputs;

        private readonly PinCollection outputs;

        /// <summary>
        /// Replaced at the start of every run; null until the first run.
        /// </summary>
        private SequenceExecutionResults status;

        /// <summary>
        /// Built by UpdateGroupOrder and used by Execute; null until that first runs.
        /// </summary>
        private IBlock[] order;

        private ControlRegion[] regionsOrder;

        /// <summary>
        /// Written under runLock when a run is claimed, and cleared through IsRunning when the run
        /// ends.
        /// </summary>
        private bool isRunning;

        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();

        private readonly ScriptObjectCollection scripts;

        private double offsetY;

        private double offsetX;

        private readonly ISystemInformation supportedSDKEvents;

        private readonly IEvent trigger;

        private readonly IEnumerable<ITaskContentVerifier> taskVerifiers;
    }
}
