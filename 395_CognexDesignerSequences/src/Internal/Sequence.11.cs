/*
 * Holds a set of blocks and the links between their pins, orders the blocks by canvas position,
 * and runs them one after another as a single pass. Links are child components: AddLink validates
 * a new link and replaces any link already feeding the same destination pin, and registering a
 * link connects it and subscribes to its Broken event so that a broken link removes itself.
 * UpdateGroupOrder rebuilds the block order and the control-region membership whenever a block is
 * registered or removed. Execute walks that order, copying linked values into each block before
 * running it, and stops running blocks after the first failure that the OnExecuteError script does
 * not absorb. It then runs OnSequenceEnd, records pin results, timing and error state, and raises
 * SequenceComplete.
 */
namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Annotations;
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
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;
    using Newtonsoft.Json;

    [Managed]
    public partial class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, IEventSource, IScriptableObject, IExportable
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(Sequence));

        /// <summary>
        /// Raised at the end of every Execute call that claimed a run, carrying that run's Status;
        /// a call rejected as an overrun does not raise it.
        /// </summary>
        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

        /// <summary>
        /// Raised with OverrunEvent when Execute is called while a pass is still running.
        /// </summary>
        public event EventHandler<TriggeredEventArgs> Triggered;

        IEnumerable<IBlock> IBlock.Children => this.Blocks;

        /// <summary>
        /// Filtered from ChildComponents on every enumeration, so it reflects adds and removes
        /// immediately.
        /// </summary>
        public IEnumerable<IBlock> Blocks => this.ChildComponents.OfType<IBlock>();

        public IEnumerable<SequenceLink> Links => this.ChildComponents.OfType<SequenceLink>();

        [Saved]
        public virtual string Comment { get; set; }

        /// <summary>
        /// When null the sequence counts as enabled; otherwise the expression is evaluated again on
        /// every read of Enabled.
        /// </summary>
        [Saved]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// Reading this runs the condition expression, so it can throw if evaluation fails.
        /// </summary>
        public bool Enabled => this.EvaluateCondition();

        [Published]
        public double ExecutionTime
        {
            // Reads zero until the first Execute, because Status stays null until a run claims it.
            get { return this.Status != null ? this.Status.ProcessingTime : 0; }

            // Assumes Status is not null, which holds only inside Execute after the fresh result
            // object is assigned.
            private set
            {
                this.Status.ProcessingTime = value;
                this.OnPropertyChanged(() => this.ExecutionTime);
            }
        }

        public IEvent[] Events
        {
            get
            {
                // The overrun event is exposed only when the system reports this feature as
                // supported; otherwise callers see no events.
                if (this.systemInformation.IsFeatureSupported(Kpi.Internal.KpiConstants.KPIAND4DFeatureID))
                {
                    return new IEvent[]
                    {
                        this.OverrunEvent
                    };
                }
                else
                {
                    return new IEvent[0];
                }
            }
        }

        public Regions.IControlRegion Controller { get; set; }

        [Published]
        public bool IsRunning
        {
            get { return this.isRunning; }
            private set
            {
                this.isRunning = value;
                this.OnPropertyChanged(nameof(this.IsRunning));
            }
        }

        [Published]
        public bool HasError
        {
            // False before the first run because Status is null; afterwards any result other than
            // Success counts as an error.
            get { return this.Status != null && this.Status.Result != BlockResultStatus.Success; }
            private set
            {
                // Maps true to Error and false to Success on the current Status, which must
                // already exist.
                this.Status.Result = value ? BlockResultStatus.Error : BlockResultStatus.Success;
                this.OnPropertyChanged(nameof(this.HasError));
            }
        }

        public virtual PinCollection Inputs
        {
            get { return this.inputs; }
            set { }
        }

        public virtual PinCollection Outputs
        {
            get { return this.outputs; }
            set { }
        }

        [Saved]
        public double OffsetX
        {
            get { return this.offsetX; }
            set
            {
                this.offsetX = value;
                this.OnPropertyChanged(nameof(this.OffsetX));
            }
        }

        [Saved]
        public double OffsetY
        {
            get { return this.offsetY; }
            set
            {
                this.offsetY = value;
                this.OnPropertyChanged(nameof(this.OffsetY));
            }
        }

        IApplicationComponent IBlock.Parent { get; set; }

        BlockStatus IBlock.Status => this.Status;

        /// <summary>
        /// Replaced with a new result object at the start of each run that Execute claims.
        /// </summary>
        public SequenceExecutionResults Status { get; private set; }

        /// <summary>
        /// UpdateGroupOrder uses this value as the starting number when it hands out thread ids to
        /// blocks in parallel regions.
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// Checks run in order: all four arguments must be non-null, the named pins must exist on
        /// their blocks, and both blocks must be children of this sequence.
        /// </summary>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (sourcePath == null)
            {
                throw new ArgumentNullException(nameof(sourcePath));
            }

            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }

            if (destinationPath == null)
            {
                throw new ArgumentNullException(nameof(destinationPath));
            }

            if (!source.Outputs.ContainsKey(sourcePath))
            {
                throw new ArgumentException(nameof(sourcePath));
            }

            if (!destination.Inputs.ContainsKey(destinationPath))
            {
                throw new ArgumentException(nameof(destinationPath));
            }

            if (!this.Blocks.Contains(source))
            {
                throw new ArgumentException("The source block is not known.", nameof(source));
            }

            if (!this.Blocks.Contains(destination))
            {
                throw new ArgumentException("The destination block is not known.", nameof(destination));
            }

            // The link is built before the duplicate check because its DestinationName is what
            // identifies the destination pin in the lookup below.
            var link = new SequenceLink(this.linkContext)
            {
                Source = source,
                SourcePath = sourcePath,
                Destination = destination,
                DestinationPath = destinationPath
            };

            // Only one link may feed a destination pin: if B.Out already feeds C.In, adding A.Out
            // to C.In removes the B link first.
            if (this.IsDestinationLinked(link.DestinationName, destinationPath))
            {
                var link2 = this.GetLink(link.DestinationName, destinationPath);
                this.RemoveChild(link2);
            }

            this.AddChild(link);
            if (link.DestinationPin != null)
            {
                link.DestinationPin.Operation = null;
            }

            // A failing first copy is logged at debug level only; the link stays in place and is
            // copied again before the destination runs.
            try
            {
                link.CopyData();
            }
            catch (Exception e)
            {
                Log.DebugException(nameof(link.CopyData), e);
            }
        }

        /// <summary>
        /// Names are compared case-insensitively, and the pin must match on the same end as the
        /// block, so a link from X.Out to Y.In matches ("x", "out") but not ("x", "in").
        /// </summary>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            foreach (var item in this.Links)
            {
                if (string.Compare(item.SourceName, blockName, true) == 0)
                {
                    if (string.Compare(item.SourcePath, pinName, true) == 0)
                    {
                        return true;
                    }
                }

                if (string.Compare(item.DestinationName, blockName, true) == 0)
                {
                    if (string.Compare(item.DestinationPath, pinName, true) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Matches destinations by reference and lets any copy exception reach the caller;
        /// TryCopyLinkValues is the caller that catches during a run.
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

        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();

        public void Execute()
        {
            // Holds the first unhandled failure; once it is non-empty, every later block is
            // skipped and the run ends with HasError set.
            string errorMessage = null;
            if (Log.IsDebugEnabled)
            {
                Log.Debug("Sequence {0} overrun", this.Handle.Name);
            }

            // Status is replaced by a fresh result object only after this check, so an
            // overlapping call leaves the running pass's result as Status and only raises the overrun
            // event; the running pass is not interrupted.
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

            // Created only after the overrun check, so an overlapping call never replaces the
            // result object of the pass in progress.
            this.Status = new SequenceExecutionResults(this);

            try
            {
                this.IsRunning = true;
                this.stopwatch.Restart();
                // If no ordering has been built yet, no block runs and IsComplete stays false.
                if (this.orderedBlocks != null)
                {
                    foreach (var item in this.orderedBlocks)
                    {
                        // A block runs only if no control region owns it, its condition holds and
                        // no earlier failure is pending; because of short-circuiting, a failed
                        // copy into a block also keeps that block from running.
                        if (item.Controller == null && item.Enabled && string.IsNullOrEmpty(errorMessage)
                             && this.TryCopyLinkValues(item, this.Status, out errorMessage))
                        {
                            this.TryExecute(item, this.Status, out errorMessage);
                        }
                    }

                    // IsComplete marks a pass in which every eligible block ran without an
                    // unhandled error.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.Status.IsComplete = true;
                    }
                }

                this.IsRunning = false;
            }
            catch (Exception e)
            {
                Log.WarnException("Executing sequence components", e);
                this.IsRunning = false;
                errorMessage = e.Message;
            }
            finally
            {
                // The running flag is cleared before the end-of-run steps, so an Execute call made
                // from OnSequenceEnd or a SequenceComplete handler starts a new pass rather than
                // reporting an overrun.
                this.IsRunning = false;

                // Any exception from the end-of-run steps is logged, so Execute does not throw
                // from here and later steps in this block may be skipped.
                try
                {
                    try
                    {
                        this.RunScript("OnSequenceEnd");
                    }
                    catch (Exception e)
                    {
                        Log.WarnException("Running OnSequenceEnd", e);
                    }

                    // Pin snapshots are taken after OnSequenceEnd, so values a script writes to
                    // the sequence pins appear in the results.
                    this.Status.InputPinResults = PinResultCollection.FromPins(this.Inputs.Values);
                    this.Status.OutputPinResults = PinResultCollection.FromPins(this.Outputs.Values);
                    this.OnExecuteComplete();
                    // Elapsed time is read after OnSequenceEnd and OnExecuteComplete, so the
                    // recorded time includes both.
                    var y = this.stopwatch.Elapsed;
                    this.ExecutionTime = y.TotalMilliseconds;
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        this.HasError = false;
                    }
                    else
                    {
                        this.HasError = true;
                        this.Status.ErrorMessage = errorMessage;
                    }

                    this.ExecutionTime = y.TotalMilliseconds;
                    if (this.SequenceComplete != null)
                    {
                        this.SequenceComplete(this, new SequenceCompleteEventArgs(this.Status));
                    }

                    if (Log.IsTraceEnabled)
                    {
                        Log.Trace("Sequence {0} complete", this.Handle.Name);
                    }
                }
                catch (Exception e)
                {
                    Log.WarnException("Completing sequence", e);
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
        /// Iterates a snapshot because RemoveChild changes ChildComponents during the loop. An
        /// input pin matches links by their destination end, and any other pin by the source end;
        /// pin names are compared case-sensitively.
        /// </summary>
        public void RemoveLinks(Pin sequencePin)
        {
            foreach (var link in this.Links.ToArray())
            {
                if (sequencePin.IsInput)
                {
                    if (link.Destination == sequencePin.Parent && link.DestinationPath == sequencePin.Name)
                    {
                        this.RemoveChild(link);
                    }

                    continue;
                }

                if (link.Source == sequencePin.Parent && link.SourcePath == sequencePin.Name)
                {
                    this.RemoveChild(link);
                }
            }
        }

        /// <summary>
        /// Sort the sequence elements in positional order, left to right and top to bottom
        /// </summary>
        public void UpdateOrder()
        {
            this.UpdateGroupOrder();
        }

        public virtual bool CanExport()
        {
            return true;
        }

        public virtual ProjectContent Export()
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Rejects nested sequences and tasks by exact type comparison, on top of whatever the base
        /// container rejects.
        /// </summary>
        public override bool CanContain(Type childType)
        {
            if (base.CanContain(childType) && childType != typeof(Sequence))
            {
                return childType != typeof(Task);
            }

            return false;
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            // Blocks learn their parent as soon as they are added, before registration.
            var blockComponent = component as IBlock;
            if (blockComponent != null)
            {
                blockComponent.Parent = this;
            }
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            var blockComponent = component as IBlock;
            if (blockComponent != null)
            {
                // Each registered block finishes its own initialization, and the block order and
                // region membership are rebuilt so the new block's position takes effect.
                blockComponent.CompleteInitialization();
                this.UpdateGroupOrder();
            }

            var linkComponent = component as SequenceLink;
            if (linkComponent != null)
            {
                // A link that cannot connect inside this sequence is removed again, the exception
                // is swallowed, and Broken is never subscribed for it.
                try
                {
                    linkComponent.Connect(this.Handle.Name);
                    linkComponent.Broken += this.OnLinkBroken;
                }
                catch (Exception)
                {
                    this.RemoveChild(linkComponent);
                }
            }
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Scripts are bound to this sequence's handle only once registration has finished.
            this.Scripts.ScriptOwnerHandle = this.Handle;
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            var block = component as IBlock;
            if (block != null)
            {
                // Links touching the block are removed before the block itself, so no link is left
                // pointing at a removed block; the order is rebuilt afterwards.
                this.RemoveLinksTo(block);
                base.OnRemoveChild(component);
                this.UpdateGroupOrder();
            }

            var link = component as SequenceLink;
            if (link != null)
            {
                // The link is removed from the container first and then disconnected, with its
                // Broken handler unsubscribed so it cannot fire again.
                base.OnRemoveChild(component);
                this.DisconnectLink(link);
            }
        }

        protected virtual void OnExecuteComplete()
        {
        }

        private bool EvaluateCondition()
        {
            if (this.Condition != null)
            {
                // The expression value goes through Convert.ToBoolean, so a null value gives false
                // and a non-boolean value that cannot convert throws.
                return Convert.ToBoolean(this.Condition.GetValue());
            }

            return true;
        }

        /// <summary>
        /// Returns false whenever the copy throws, so the block does not run. The error is reported
        /// to the sequence only if OnExecuteError is missing or returns false.
        /// </summary>
        internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            bool success = true;
            errorMessage = null;
            try
            {
                this.CopyLinkValues(item);
            }
            catch (Exception e)
            {
                Log.WarnException("Copying data to " + item.Handle.ShortName + ". " + e.Message, e);

                if (!this.ExecuteUserScript(item.Handle.Name, e.Message))
                {
                    errorMessage = e.Message;
                }

                // The block's own status records the copy error.
                if (item is Block block)
                {
                    block.Status.ErrorMessage = e.Message;
                    block.Status.Result = BlockResultStatus.Error;
                    blockStatus.AddChildStatus(block.Status);
                }

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns true when the block succeeded or when OnExecuteError absorbed its failure. The
        /// block's status is added to the parent status in both cases.
        /// </summary>
        internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
        {
            errorMessage = null;
            if (Log.IsTraceEnabled)
            {
                Log.Trace("Executing sequence {0}", item.Handle.ShortName);
            }

            // Records the horizontal position of the block being started, so after a failure it
            // holds the position where the pass stopped.
            this.Status.ExecutionBreak = item.OffsetX;
            try
            {
                item.Execute();
            }
            catch (Exception e)
            {
                // An exception from the block is turned into an Error status, so it is treated
                // like a block that reported Error by itself.
                item.Status.Result = BlockResultStatus.Error;
                item.Status.ErrorMessage = e.Message;
                Log.WarnException($"Item {item.Handle.Name} has failed", e);
            }

            blockStatus.AddChildStatus(item.Status);

            if (item.Status.Result == BlockResultStatus.Error)
            {
                if (!this.ExecuteUserScript(item.Handle.Name, item.Status.ErrorMessage))
                {
                    errorMessage = item.Status.ErrorMessage;
                }
            }

            return errorMessage == null;
        }

        /// <summary>
        /// Removes every link whose either end is the given block, iterating a snapshot because
        /// each removal changes the child list.
        /// </summary>
        protected void RemoveLinksTo(IBlock sequence)
        {
            SequenceLink[] linksArray = this.Links.ToArray();
            for (int i = 0; i < linksArray.Length; i++)
            {
                SequenceLink sequenceLink = linksArray[i];
                if (sequenceLink.Destination == sequence || sequenceLink.Source == sequence)
                {
                    this.RemoveChild(sequenceLink);
                }
            }
        }

        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            linkToDelete.Disconnect();
            linkToDelete.Broken -= this.OnLinkBroken;
        }

        /// <summary>
        /// Sorts blocks by X and then by Y: blocks at (10,50), (10,20) and (5,90) run in the order
        /// (5,90), (10,20), (10,50). Every block's ThreadID is reset to 0. Each control region,
        /// taken in the same positional order, is cleared and refilled with the blocks whose
        /// position lies inside it.
        /// </summary>
        protected void UpdateGroupOrder()
        {
            int num = this.ThreadID;
            this.orderedBlocks = this.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();
            this.controlRegions = this.orderedBlocks.OfType<ControlRegion>().OrderBy(cr => cr.OffsetX).ThenBy(cr => cr.OffsetY).ToArray();

            IBlock[] array2 = this.orderedBlocks;
            for (int j = 0; j < array2.Length; j++)
            {
                array2[j].ThreadID = 0;
            }

            foreach (ControlRegion controlRegion in this.controlRegions)
            {
                controlRegion.Clear();

                IBlock[] array3 = this.orderedBlocks;
                foreach (IBlock block in array3)
                {
                    if (!controlRegion.Contains(block.OffsetX, block.OffsetY))
                    {
                        continue;
                    }

                    // A block that already has a controller is taken out of that region and given
                    // this region's ThreadID. Because regions are processed in order, the last
                    // region containing a block keeps it.
                    if (block.Controller != null)
                    {
                        IControlRegion controlRegion2 = (IControlRegion)block.Controller;
                        if (controlRegion2 != null)
                        {
                            controlRegion2.RemoveBlock(block);
                            block.ThreadID = controlRegion.ThreadID;
                        }
                    }

                    // Blocks in parallel regions get consecutive numbers counted up from this
                    // sequence's ThreadID: with ThreadID 0, two parallel regions holding three and
                    // two blocks give 1, 2, 3 and then 4, 5.
                    if (controlRegion is ParallelRegion)
                    {
                        int num2;
                        num = (num2 = num + 1);
                        block.ThreadID = num2;
                    }

                    controlRegion.AddBlock(block);
                }
            }
        }

        protected void NotifyOverrun()
        {
            if (this.Triggered != null)
            {
                this.Triggered(this, new TriggeredEventArgs(this.OverrunEvent));
            }
        }

        /// <summary>
        /// Compares names ordinally and case-sensitively, unlike IsLinkConnected.
        /// </summary>
        private bool IsDestinationLinked(string blockName, string pinName)
        {
            return this.Links.Any(sequenceLink => string.Equals(sequenceLink.DestinationName, blockName)
                && string.Equals(sequenceLink.DestinationPath, pinName));
        }

        /// <summary>
        /// Returns the first link into the given pin, using the same case-sensitive match as
        /// IsDestinationLinked, or null when none exists.
        /// </summary>
        private SequenceLink GetLink(string blockName, string pinName)
        {
            Func<SequenceLink, bool> func = (sequenceLink) =>
            {
                if (string.Equals(sequenceLink.DestinationName, blockName))
                {
                    return string.Equals(sequenceLink.DestinationPath, pinName);
                }

                return false;
            };
            return this.Links.FirstOrDefault(func);
        }

        /// <summary>
        /// Without an OnExecuteError script the failure is never absorbed. With one, its return
        /// value goes through Convert.ToBoolean and true means the error is handled.
        /// </summary>
        private bool ExecuteUserScript(string blockName, string errorMessage)
        {
            if (this.Scripts.GetScript("OnExecuteError") != null)
            {
                return Convert.ToBoolean(this.RunScript("OnExecuteError", blockName, errorMessage));
            }

            return false;
        }

        private void OnLinkBroken(object sender, EventArgs e)
        {
            // Removal goes through OnRemoveChild, which disconnects the link and unsubscribes this
            // handler.
            this.RemoveChild((SequenceLink)sender);
        }

        /// <summary>
        /// OnExecuteError receives the failing block's name and message and returns a bool,
        /// matching how ExecuteUserScript calls it; OnSequenceEnd takes no arguments.
        /// </summary>
        protected ScriptablePoint[] GetScriptPoints()
        {
            ScriptablePoint scriptPoint = new ScriptablePoint(
                "OnExecuteError",
                "Called when a block of the sequence fails",
                "",
                new[]
                {
                    new ArgumentDescriptor("BlockName", typeof(string)),
                    new ArgumentDescriptor("ErrorMessage", typeof(string))
                },
                typeof(bool),
                false);
            ScriptablePoint scriptPoint2 = new ScriptablePoint("OnSequenceEnd", "Called when the sequence ends", "", false);
            return new ScriptablePoint[2] { scriptPoint, scriptPoint2 };
        }

        public ScriptObjectCollection Scripts { get; }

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

        public ScriptablePoint[] ScriptPoints => this.GetScriptPoints();

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Re-raises the notification with this sequence as the sender.
        /// </summary>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (ScriptsModified != null)
            {
                ScriptsModified(this, e);
            }
        }
    }
}
