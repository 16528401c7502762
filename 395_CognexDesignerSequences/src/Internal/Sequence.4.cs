/*
 * Holds a set of blocks and the links between their pins, and runs those blocks one after another
 * in the order of their position on the canvas. Adding, registering and removing children keeps
 * the links connected and rebuilds the block order and the control-region membership. Execute
 * walks that ordered snapshot. For each top-level enabled block it copies the incoming link
 * values, runs the block, and sends any failure to an optional "ErrorHandler" script that can
 * absorb it. At the end it runs the "SequenceLoaded" script, records status and time, and raises
 * SequenceComplete. A lock around the running flag makes an overlapping call raise Triggered
 * instead of starting a second run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Regions;
using NLog;
using IExportable = Cognex.Designer.Core.ObjectModel.Internal.IExportable;

namespace Cognex.Designer.Sequences.Internal
{
    [TypeName("Sequence")]
    [Managed]
    public class Sequence : ProjectComponentContainer, IBlock, IEventSource, IScriptableObject, IApplicationComponent, IExportable
    {
        private static readonly NLog.Logger Logger = SystemLog.GetCurrentClassLogger();

        private double executionTime;
        private bool isRunning;
        private bool hasError;
        private PinCollection inputs;
        private PinCollection outputs;
        private double offsetX;
        private double offsetY;
        /// <summary>
        /// Times each Execute: it is reset and started at the top of a run and read in the finally
        /// block.
        /// </summary>
        private Stopwatch stopwatch;
        /// <summary>
        /// Blocks snapshot sorted by OffsetX then OffsetY and rebuilt only by UpdateGroupOrder.
        /// Execute iterates this array, not the live children, so it runs the order as of the last
        /// rebuild. While it is null, Execute runs no blocks.
        /// </summary>
        private IBlock[] blocks;
        /// <summary>
        /// The ControlRegion blocks from the snapshot, in the same order; UpdateGroupOrder uses
        /// them only to assign blocks to regions.
        /// </summary>
        private ControlRegion[] regions;
        private ScriptObjectCollection scripts;
        /// <summary>
        /// Guards the check-and-set of IsRunning at the start of Execute.
        /// </summary>
        private readonly object runLock = new object();

        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;
        public event EventHandler<TriggeredEventArgs> Triggered;

        /// <summary>
        /// Children exposed through IBlock are only the block children; links are left out.
        /// </summary>
        IEnumerable<IBlock> IBlock.Children => this.Blocks;

        /// <summary>
        /// Recomputed from ChildComponents on every read, so it is current but unordered, unlike
        /// the blocks snapshot.
        /// </summary>
        public IEnumerable<IBlock> Blocks => this.ChildComponents.OfType<IBlock>();

        public IEnumerable<SequenceLink> Links => this.ChildComponents.OfType<SequenceLink>();

        [Saved]
        public virtual string Comment { get; set; }

        [Saved]
        public ExpressionData Condition { get; set; }

        /// <summary>
        /// Evaluated on every read by running the Condition expression, so reading it can throw or
        /// return a different value each time.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.runCondition();
            }
        }

        [Published]
        public double ExecutionTime
        {
            get
            {
                return this.executionTime;
            }
            private set
            {
                this.executionTime = value;
                this.OnPropertyChanged(() => this.ExecutionTime);
            }
        }

        public string[] EventTypes => new string[]
        {
            ""
        };

        public IControlRegion Controller { get; set; }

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
                this.OnPropertyChanged(() => this.IsRunning);
            }
        }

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
                this.OnPropertyChanged(() => this.HasError);
            }
        }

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
                this.OnPropertyChanged(() => this.OffsetX);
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
                this.OnPropertyChanged(() => this.OffsetY);
            }
        }

        IApplicationComponent IBlock.Parent { get; set; }

        /// <summary>
        /// Gets the block's current result set.
        /// </summary>
        public IResultSet ResultSet
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the block's latest result state.
        /// </summary>
        public BlockStatus Status { get; private set; }

        /// <summary>
        /// UpdateGroupOrder uses this value as the base from which blocks in parallel regions are
        /// numbered.
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// Validates both ends, then replaces any link already feeding the same destination pin. It
        /// adds the new link and pushes its current value across once.
        /// </summary>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
        {
            SequenceLink sequenceLink;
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
            // Both blocks must already be children; Blocks is re-enumerated for each Contains
            // check.
            if (!this.Blocks.Contains(source))
            {
                throw new ArgumentException("The source block is not contained in the specified sequence.", "source");
            }
            if (!this.Blocks.Contains(destination))
            {
                throw new ArgumentException("The destination block is not contained in the specified sequence.", "destination");
            }
            sequenceLink = new SequenceLink(source, sourcePath, destination, destinationPath);
            // The match is case-sensitive, unlike IsLinkConnected, so "Out" and "out" count as
            // different destination pins here.
            if (this.linkExists(sequenceLink.DestinationName, destinationPath))
            {
                SequenceLink existingLink = this.findLink(sequenceLink.DestinationName, destinationPath);
                base.RemoveChild(existingLink);
            }
            this.AddChild(sequenceLink);
            if (sequenceLink.DestinationPin != null)
            {
                // The destination pin's Operation is cleared once a link feeds it.
                sequenceLink.DestinationPin.Operation = null;
            }
            try
            {
                // A failure of the first copy is logged only at debug level and swallowed; the
                // link stays added.
                sequenceLink.CopyData();
            }
            catch (Exception exception)
            {
                Sequence.Logger.DebugException("Error occurred setting up initial link value", exception);
            }
        }

        /// <summary>
        /// Matches either end of a link, ignoring case. A pin counts as connected whether it feeds
        /// a link or receives one; for example "Block1"/"Out" matches a link whose SourceName is
        /// "block1" and SourcePath is "OUT".
        /// </summary>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            bool result = false;
            foreach (SequenceLink current in this.Links)
            {
                if (string.Compare(current.DestinationName, blockName, true) == 0 && string.Compare(current.DestinationPath, pinName, true) == 0)
                {
                    result = true;
                    break;
                }
                if (string.Compare(current.SourceName, blockName, true) == 0 && string.Compare(current.SourcePath, pinName, true) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies every link whose destination is this exact block instance. If one copy throws,
        /// the remaining links are skipped and the exception reaches the caller, which Execute
        /// handles per block.
        /// </summary>
        public void CopyLinkValues(IBlock destination)
        {
            foreach (SequenceLink current in this.Links)
            {
                if (current.Destination != destination)
                {
                    continue;
                }
                current.CopyData();
            }
        }

        /// <summary>
        /// Runs the top-level blocks in snapshot order. Unhandled failures are turned into the
        /// sequence's error status, and completion is reported whatever happened.
        /// </summary>
        public void Execute()
        {
            string error = null;
            SequenceExecutionResults sequenceExecutionResults;
            if (Sequence.Logger.IsDebugEnabled)
            {
                Sequence.Logger.Debug("Skipping load sequence {0}.", base.Handle.Name);
            }
            bool alreadyRunning;
            // Reading and setting the flag under one lock means only one of two concurrent callers
            // starts a run; the other gets NotifyOverrun and returns at once.
            lock (this.runLock)
            {
                alreadyRunning = this.IsRunning;
                if (!alreadyRunning)
                {
                    this.IsRunning = true;
                }
            }
            if (alreadyRunning)
            {
                this.NotifyOverrun();
                return;
            }
            sequenceExecutionResults = null;
            try
            {
                this.IsRunning = true;
                sequenceExecutionResults = new SequenceExecutionResults();
                this.stopwatch.Reset();
                this.stopwatch.Start();
                // With no snapshot yet, no block runs and SetComplete is not called, but the
                // status still ends as Success because error stays null.
                if (this.blocks != null)
                {
                    IBlock[] array = this.blocks;
                    for (int i = 0; i < array.Length; i++)
                    {
                        IBlock block = array[i];
                        // Blocks that have a Controller are left to their region: they are neither
                        // executed here nor listed in IgnoredBlocks.
                        if (block.Controller == null)
                        {
                            // Once an unhandled error is recorded, every later top-level block
                            // goes to IgnoredBlocks, including enabled ones. An exception from
                            // evaluating Enabled falls to the outer catch and ends the run.
                            if (block.Enabled && string.IsNullOrEmpty(error))
                            {
                                try
                                {
                                    this.CopyLinkValues(block);
                                }
                                catch (Exception exception)
                                {
                                    Sequence.Logger.WarnException("Block " + block.Handle.ShortName + " error copying link values: " + exception.Message, exception);
                                    // If the handler script returns true the error is absorbed and
                                    // error stays null. The block is then marked as failed with a
                                    // null message and the run goes on.
                                    if (!this.runErrorHandler(block.Handle.Name, exception.Message))
                                    {
                                        error = exception.Message;
                                    }
                                    Block block2 = block as Block;
                                    if (block2 != null)
                                    {
                                        block2.SetStatusError(0.0, error);
                                    }
                                    // This skips Execute for the block, but the finally below
                                    // still runs.
                                    continue;
                                }
                                finally
                                {
                                    // This runs after both a successful copy and a failed one, so
                                    // a block whose link copy failed is still listed in
                                    // ExecutedBlocks and the position moves to its OffsetX.
                                    sequenceExecutionResults.ExecutedBlocks.Add(block);
                                    sequenceExecutionResults.SetCurrentPosition(block.OffsetX);
                                }
                                // Tracks whether the block threw, so the same failure is not sent
                                // to the handler a second time through Status.
                                bool executeThrew = false;
                                try
                                {
                                    if (Sequence.Logger.IsTraceEnabled)
                                    {
                                        Sequence.Logger.Trace("Executing block {0}.", block.Handle.ShortName);
                                    }
                                    block.Execute();
                                }
                                catch (Exception exception2)
                                {
                                    Sequence.Logger.WarnException("Block " + block.Handle.ShortName + " error executing block", exception2);
                                    executeThrew = true;
                                    if (!this.runErrorHandler(block.Handle.Name, exception2.Message))
                                    {
                                        error = exception2.Message;
                                    }
                                }
                                // Blocks can report failure through Status without throwing, so
                                // the status is checked after every run that did not throw; a
                                // thrown exception has already gone to the handler.
                                if (!executeThrew && block.Status.Result == BlockResultStatus.Error && !this.runErrorHandler(block.Handle.Name, block.Status.ErrorMessage))
                                {
                                    error = block.Status.ErrorMessage;
                                }
                            }
                            else
                            {
                                sequenceExecutionResults.IgnoredBlocks.Add(block);
                            }
                        }
                    }
                    // SetComplete is reached only when no unhandled error stopped the run.
                    if (string.IsNullOrEmpty(error))
                    {
                        sequenceExecutionResults.SetComplete();
                    }
                }
                this.IsRunning = false;
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-block handling, such as evaluating Enabled or
                // Controller; the message becomes the sequence error.
                Sequence.Logger.WarnException("Sequence execution error", ex);
                this.IsRunning = false;
                error = ex.Message;
            }
            finally
            {
                this.IsRunning = false;
                // SequenceLoaded runs first, then the OnExecuteComplete hook, then status and
                // event. An exception at any step is logged and not rethrown, so the later steps
                // are skipped; for example, a throwing script leaves the status unchanged and
                // SequenceComplete unraised.
                try
                {
                    this.RunScript("SequenceLoaded", new object[0]);
                    this.OnExecuteComplete();
                    // ElapsedMilliseconds is a whole number of milliseconds, converted to double.
                    double num = this.stopwatch.ElapsedMilliseconds;
                    if (string.IsNullOrEmpty(error))
                    {
                        this.SetStatus(BlockResultStatus.Success, num);
                    }
                    else
                    {
                        this.setError(num, error);
                    }
                    this.ExecutionTime = num;
                    // The event receives a null results object only if constructing
                    // SequenceExecutionResults threw.
                    if (this.SequenceComplete != null)
                    {
                        this.SequenceComplete(this, new SequenceCompleteEventArgs(sequenceExecutionResults));
                    }
                    if (Sequence.Logger.IsTraceEnabled)
                    {
                        Sequence.Logger.Trace("{0} loaded.", base.Handle.Name);
                    }
                }
                catch (Exception exception3)
                {
                    Sequence.Logger.WarnException("Sequence completion error", exception3);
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
        /// Works on an array copy because RemoveChild changes Links during the loop. An input pin
        /// loses links whose destination is its parent and pin; an output pin loses links whose
        /// source is its parent and pin. Both name comparisons are case-sensitive.
        /// </summary>
        public void RemoveLinks(Pin sequencePin)
        {
            SequenceLink sequenceLink = null;
            SequenceLink[] array = this.Links.ToArray<SequenceLink>();
            for (int i = 0; i < array.Length; i++)
            {
                sequenceLink = array[i];
                if (sequencePin.IsInput)
                {
                    if (sequenceLink.Destination == sequencePin.Parent && sequenceLink.DestinationPath == sequencePin.Name)
                    {
                        base.RemoveChild(sequenceLink);
                    }
                }
                else if (sequenceLink.Source == sequencePin.Parent && sequenceLink.SourcePath == sequencePin.Name)
                {
                    base.RemoveChild(sequenceLink);
                }
            }
        }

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
        /// Adds two rules to the base rules: it rejects a child type exactly equal to Sequence or
        /// Task. The comparison is type equality, not assignability.
        /// </summary>
        public override bool CanContain(Type childType)
        {
            bool result;
            if (base.CanContain(childType) && childType != typeof(Sequence))
            {
                result = (childType != typeof(Task));
            }
            else
            {
                result = false;
            }
            return result;
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            IBlock block = component as IBlock;
            if (block != null)
            {
                // Each block added gets this sequence as its Parent.
                block.Parent = this;
            }
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);
            IBlock block = component as IBlock;
            if (block != null)
            {
                // A registered block finishes initialization and the snapshot and region
                // membership are rebuilt to include it.
                block.CompleteInitialization();
                this.UpdateGroupOrder();
            }
            SequenceLink sequenceLink = component as SequenceLink;
            if (sequenceLink != null)
            {
                try
                {
                    // The link resolves its ends by this sequence's name. Broken is subscribed
                    // only after Connect succeeds, and a link that cannot connect is removed again
                    // at once.
                    sequenceLink.Connect(base.Handle.Name);
                    sequenceLink.Broken += this.sequenceLink_Broken;
                }
                catch (Exception)
                {
                    this.RemoveChild(sequenceLink);
                }
            }
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            IBlock block = component as IBlock;
            if (block != null)
            {
                // Links touching the block are removed first so none is left pointing at it. The
                // order is rebuilt after the base removal so the block drops out of the snapshot.
                this.RemoveLinksTo(block);
                base.OnRemoveChild(component);
                this.UpdateGroupOrder();
            }
            SequenceLink sequenceLink = component as SequenceLink;
            if (sequenceLink != null)
            {
                base.OnRemoveChild(component);
                // After the base removal the link is disconnected and its Broken handler is
                // detached.
                this.DisconnectLink(sequenceLink);
            }
        }

        /// <summary>
        /// Hook for derived types, called in Execute's finally after the SequenceLoaded script and
        /// before the status is set.
        /// </summary>
        protected virtual void OnExecuteComplete()
        {
        }

        private bool linkExists(string blockName, string pinName)
        {
            // An exact, case-sensitive match on the destination block name and pin.
            return this.Links.Any((SequenceLink sequenceLink) => string.Equals(sequenceLink.DestinationName, blockName) && string.Equals(sequenceLink.DestinationPath, pinName));
        }

        private SequenceLink findLink(string destinationBlockName, string destinationPinName)
        {
            return this.Links.FirstOrDefault((SequenceLink sequenceLink) => string.Equals(sequenceLink.DestinationName, destinationBlockName) && string.Equals(sequenceLink.DestinationPath, destinationPinName));
        }

        /// <summary>
        /// Returns the ErrorHandler script's result as a boolean, where true means the error is
        /// absorbed. Without that script it returns false, so the error stops the run.
        /// </summary>
        private bool runErrorHandler(string blockName, string error)
        {
            if (this.Scripts.GetScript("ErrorHandler") != null)
            {
                return Convert.ToBoolean(base.RunScript("ErrorHandler", new object[]
                {
                    blockName,
                    error
                }));
            }
            return false;
        }

        /// <summary>
        /// Uses an array copy because removals change Links, and drops links at either end that
        /// reference the block instance.
        /// </summary>
        protected void RemoveLinksTo(IBlock sequence)
        {
            SequenceLink sequenceLink = null;
            SequenceLink[] array = this.Links.ToArray<SequenceLink>();
            for (int i = 0; i < array.Length; i++)
            {
                sequenceLink = array[i];
                if (sequenceLink.Source == sequence || sequenceLink.Destination == sequence)
                {
                    this.RemoveChild(sequenceLink);
                }
            }
        }

        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            // Disconnects before unsubscribing, so a Broken raised during Disconnect still reaches
            // sequenceLink_Broken.
            linkToDelete.Disconnect();
            linkToDelete.Broken -= this.sequenceLink_Broken;
        }

        private void sequenceLink_Broken(object sender, EventArgs e)
        {
            // A link that reports itself broken is removed as a child of this sequence.
            this.RemoveChild((SequenceLink)sender);
        }

        private bool runCondition()
        {
            // No Condition means always enabled; otherwise the expression value is converted with
            // Convert.ToBoolean, which throws on values that cannot convert.
            if (this.Condition != null)
            {
                return Convert.ToBoolean(this.Condition.GetValue());
            }
            return true;
        }

        private void SetStatus(BlockResultStatus result, double processingTime)
        {
            // ExecutionTime is also set again by Execute after this call.
            this.ExecutionTime = processingTime;
            this.HasError = false;
            this.Status = new BlockStatus(result, processingTime);
        }

        private void setError(double processingTime, string error)
        {
            this.ExecutionTime = processingTime;
            this.HasError = true;
            this.Status = new BlockStatus(BlockResultStatus.Error, processingTime, error);
        }

        /// <summary>
        /// Rebuilds the ordered block and region arrays, then reassigns region membership. Every
        /// block's ThreadID is reset to 0, then regions are visited in order and each claims the
        /// blocks inside its bounds. A block inside several regions is removed from its earlier
        /// controller and ends up in the last region visited.
        /// </summary>
        protected void UpdateGroupOrder()
        {
            // A running counter starting at this sequence's ThreadID. Each block placed in a
            // parallel region takes the next value, counting across all parallel regions; for
            // example, with ThreadID 0 and two parallel regions holding A, B and then C, they get
            // 1, 2 and 3.
            int num = this.ThreadID;
            this.blocks = this.Blocks.OrderBy((IBlock block) => block.OffsetX).ThenBy((IBlock block) => block.OffsetY).ToArray<IBlock>();
            this.regions = this.blocks.OfType<ControlRegion>().OrderBy((ControlRegion region) => region.OffsetX).ThenBy((ControlRegion region) => region.OffsetY).ToArray<ControlRegion>();
            IBlock[] array = this.blocks;
            for (int i = 0; i < array.Length; i++)
            {
                array[i].ThreadID = 0;
            }
            ControlRegion[] array2 = this.regions;
            for (int j = 0; j < array2.Length; j++)
            {
                ControlRegion controlRegion = array2[j];
                // Emptying the region first means membership is rebuilt from positions alone each
                // time.
                controlRegion.Clear();
                IBlock[] array3 = this.blocks;
                for (int k = 0; k < array3.Length; k++)
                {
                    IBlock current = array3[k];
                    if (controlRegion.Contains(current.OffsetX, current.OffsetY))
                    {
                        IControlRegion controller = current.Controller;
                        if (controller != null)
                        {
                            controller.RemoveBlock(current);
                            // A block that had a controller takes this region's ThreadID; a
                            // parallel region then overrides it with a fresh number.
                            current.ThreadID = controlRegion.ThreadID;
                        }
                        if (controlRegion is ParallelRegion)
                        {
                            num++;
                            current.ThreadID = num;
                        }
                        controlRegion.AddBlock(current);
                    }
                }
            }
        }

        protected void NotifyOverrun()
        {
            if (this.Triggered != null)
            {
                // Raised when Execute is called while a run is in progress.
                this.Triggered(this, new TriggeredEventArgs(""));
            }
        }

        protected ScriptablePoint[] GetScriptPoints()
        {
            // Describes the two script hooks this sequence calls: ErrorHandler takes a name and an
            // error and returns a boolean, and SequenceLoaded takes no arguments. The names match
            // the ones Execute and runErrorHandler run.
            ScriptablePoint scriptablePoint = new ScriptablePoint("ErrorHandler", "SequenceError", "", new ArgumentDescriptor[]
            {
                new ArgumentDescriptor("sequenceName", typeof(string)),
                new ArgumentDescriptor("error", typeof(string))
            }, typeof(bool));
            ScriptablePoint scriptablePoint2 = new ScriptablePoint("SequenceLoaded", "SequenceLoaded", "");
            return new ScriptablePoint[]
            {
                scriptablePoint,
                scriptablePoint2
            };
        }

        public ScriptObjectCollection Scripts
        {
            get
            {
                return this.scripts;
            }
            set
            {
                // Assigning the same instance does nothing. Otherwise the old collection's handler
                // is removed, null is replaced by a new empty collection, and the new collection
                // is subscribed and has scripts enabled.
                if (object.ReferenceEquals(this.scripts, value))
                {
                    return;
                }
                if (this.scripts != null)
                {
                    this.scripts.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.Scripts_ScriptsModified);
                }
                this.scripts = ((value == null) ? new ScriptObjectCollection() : value);
                this.scripts.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.Scripts_ScriptsModified);
                this.scripts.ScriptsEnabled = true;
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
            return (IScriptDefinition)this.Scripts.GetDefinition(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return (IScriptObject)this.Scripts.GetScript(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            // Sets the owner handle before each run so the script runs in this sequence's context.
            this.Scripts.ScriptOwnerHandle = base.Handle;
            return this.Scripts.RunScript(scriptName, args);
        }

        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                // A new array is built on every read.
                return this.GetScriptPoints();
            }
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        private void Scripts_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (this.ScriptsModified != null)
            {
                // Re-raises the collection's change with this sequence as the sender.
                this.ScriptsModified(this, e);
            }
        }
    }
}
