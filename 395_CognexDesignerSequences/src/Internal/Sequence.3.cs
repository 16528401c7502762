/*
 * Runs a diagram of blocks one after another in left-to-right, then top-to-bottom position order,
 * copying values along links into each block before it executes. It also owns the links and
 * scripts that tie the diagram together. Child registration and removal keep the ordered block
 * array and the control-region assignments current, and Execute reads that array on each run.
 * Run-time errors go through the OnError script, which can swallow them. After each run, success
 * or failure, the OnSequenceComplete script, the status, the timing and the SequenceComplete event
 * are all handled in one finally block. Blocks and links must be added as children before Execute
 * sees them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Entity;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Persist;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal.Component;
using Cognex.Designer.Core.Runtime.Storage;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// A container component that is also a block itself. It can hold any child its base accepts
    /// except sequences and tasks, and it acts as an event source, a scriptable object and an
    /// exportable project item.
    /// </summary>
    [Managed, TypeName("Sequence")]
    public class Sequence : 
        ProjectComponentContainer, 
        IBlock,
        IEventSource,
        IScriptableObject,
        IApplicationComponent,
        IExportable
    {
        /// <summary>
        /// Raised at the end of every Execute call that got past the overrun check, carrying the
        /// executed and ignored blocks of that run.
        /// </summary>
        public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;
        /// <summary>
        /// Raised only when Execute is called while a run is already in progress; see
        /// NotifyOverrun.
        /// </summary>
        public event EventHandler<TriggeredEventArgs> Triggered;

        #region Properties

        IEnumerable<IBlock> IBlock.Children
        {
            get { return Blocks; }
        }

        /// <summary>
        /// Computed on each access by filtering the child components, so the result reflects adds
        /// and removes at once and is not in execution order.
        /// </summary>
        public IEnumerable<IBlock> Blocks
        {
            get { return this.ChildComponents.OfType<IBlock>(); }
        }

        /// <summary>
        /// Also filtered live from the child components; enumerating it while adding or removing
        /// children would change the underlying collection, which is why callers that remove links
        /// copy it first.
        /// </summary>
        public IEnumerable<SequenceLink> Links
        {
            get { return this.ChildComponents.OfType<SequenceLink>(); }
        }

        [Saved]
        public virtual string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        [Saved]
        public ExpressionData Condition
        {
            get { return m_condition; }
            set { m_condition = value;}
        }

        /// <summary>
        /// With no condition the sequence counts as enabled. Otherwise the expression is evaluated
        /// on every read and converted with Convert.ToBoolean, so a null value reads as false and a
        /// non-convertible value throws.
        /// </summary>
        public bool Enabled
        {
            get 
            {
                if (Condition != null)
                {
                    return (Convert.ToBoolean(Condition.GetValue()));
                }
                return true;
            }
        }

        /// <summary>
        /// Holds the elapsed milliseconds of the last completed run and raises a property change
        /// each time it is set.
        /// </summary>
        [Published]
        public double ExecutionTime
        {
            get 
            { 
                return m_executionTime; 
            }
            private set 
            { 
                m_executionTime = value;
                OnPropertyChanged( () => ExecutionTime );
            }
        }

        /// <summary>
        /// The single event type name matches the name NotifyOverrun passes in its
        /// TriggeredEventArgs.
        /// </summary>
        public string[] EventTypes
        {
            get { return new string[] { "Sequence Triggered" }; }
        }

        /// <summary>
        /// When another block's Controller is non-null, this sequence's Execute skips that block;
        /// UpdateGroupOrder reads and changes this link for contained blocks.
        /// </summary>
        public IControlRegion Controller
        {
            get
            {
                return m_controller;
            }
            set
            {
                m_controller = value;
            }
        }

        /// <summary>
        /// The private setter raises a property change; Execute claims a run by writing the backing
        /// field under runLock, and only then uses this setter.
        /// </summary>
        [Published]
        public bool IsRunning
        {
            get
            {
                return m_isRunning;
            }
            private set
            {
                m_isRunning = value;
                OnPropertyChanged(() => IsRunning);
            }
        }

        [Published]
        public bool HasError
        {
            get
            {
                return m_hasError;
            }
            private set
            {
                m_hasError = value;
                OnPropertyChanged(() => HasError);
            }
        }

        /// <summary>
        /// The setter ignores the assigned value, so the collection created at field initialization
        /// is the one always returned.
        /// </summary>
        public virtual PinCollection Inputs
        {
            get
            {
                return m_inputs;
            }
            set
            {
            }
        }

        public virtual PinCollection Outputs
        {
            get
            {
                return m_outputs;
            }
            set
            {
            }
        }

        [Saved]
        public double OffsetX
        {
            get { return m_offsetX; }
            set 
            { 
                m_offsetX = value;
                OnPropertyChanged(() => OffsetX);
            }
        }

        [Saved]
        public double OffsetY
        {
            get { return m_offsetY; }
            set 
            { 
                m_offsetY = value;
                OnPropertyChanged(() => OffsetY);
            }
        }

        IApplicationComponent IBlock.Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public IResultSet ResultSet
        {
            get
            {
                return m_controllerResult;
            }
        }

        public BlockStatus Status
        {
            get
            {
                return m_status;
            }
        }

        /// <summary>
        /// Used by UpdateGroupOrder as the starting number from which blocks in parallel regions
        /// get their own thread IDs.
        /// </summary>
        public int ThreadID
        {
            get { return m_threadID; }
            set { m_threadID = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects a pin path on one child block to a pin path on another. All four arguments are
        /// required, and both blocks must already be children of this sequence.
        /// </summary>
        public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
        {
            SequenceLink link = null;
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

            // Contains uses reference or Equals comparison on the live Blocks query, so a block
            // with the same name that belongs to another container is rejected.
            if (!Blocks.Contains(source))
            {
                throw new ArgumentException("Sequence does not exist in this Sequence", "source");
            }

            if (!Blocks.Contains(destination))
            {
                // The destination check reports its parameter name as "destination".
                throw new ArgumentException("Sequence does not exist in this Sequence", "destination");
            }

            // A destination pin holds at most one incoming link: if one exists for the same block
            // and path (matched case-sensitively), it is removed before the new one is added.
            link = new SequenceLink(source, sourcePath, destination, destinationPath);
            if (isPinLinked(link.DestinationName, destinationPath))
            {
                SequenceLink originalLink = GetLinkForDestinationPin(link.DestinationName, destinationPath);
                RemoveChild(originalLink);
            }

            // Adding the child triggers OnRegisterChild, which connects the link and may remove it
            // again if connecting fails.
            AddChild(link);
            // Once a link drives the destination pin, any operation previously set on that pin is
            // cleared.
            if (link.DestinationPin != null)
            {
                link.DestinationPin.Operation = null;
            }

            // A failure to copy the initial value is only logged at debug level; the link stays in
            // place and will copy again before the destination block runs.
            try
            {
                link.CopyData();
            }
            catch(Exception exc) 
            {
                m_log.DebugException("Failed to add sequence link. See inner exception for more information", exc);
            }
        }

        /// <summary>
        /// Matches case-insensitively on both block name and pin path, and checks each link as
        /// source and as destination. For example, block "cam1" and pin "Image" match a link whose
        /// source is "CAM1"/"image".
        /// </summary>
        public bool IsLinkConnected(string blockName, string pinName)
        {
            foreach (SequenceLink link in Links)
            {
                if (string.Compare(link.SourceName, blockName, true) == 0)
                {
                    if (string.Compare(link.SourcePath, pinName, true) == 0)
                    {
                        return true;
                    }
                }

                if (string.Compare(link.DestinationName, blockName, true) == 0)
                {
                    if (string.Compare(link.DestinationPath, pinName, true) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Copies values only over links ending at the given block, comparing by reference; Execute
        /// calls this just before running that block.
        /// </summary>
        public void CopyLinkValues(IBlock destination)
        {
            foreach (SequenceLink link in Links)
            {
                if (link.Destination == destination)
                {
                    link.CopyData(); 
                }
            }
        }

        /// <summary>
        /// Runs the enabled, uncontrolled blocks in the stored order. The first unhandled error
        /// stops the run: every later block is recorded as ignored, but completion handling still
        /// runs.
        /// </summary>
        public void Execute()
        {
            string errorMessage = null;
            if (m_log.IsDebugEnabled)
            {
                m_log.Debug("Executing sequence [{0}]", Handle.Name);
            }

            // The read and the claim happen together under the lock, so only one caller can move
            // m_isRunning from false to true.
            bool alreadyRunning;
            lock (runLock)
            {
                alreadyRunning = m_isRunning;
                m_isRunning = true;
            }
            // An overlapping call only raises Triggered and returns at once; it does not change
            // status, timing or results.
            if (alreadyRunning)
            {
                NotifyOverrun();
                return;
            }

            SequenceExecutionResults results = null;
            double totalTime = 0;

            try
            {
                IsRunning = true;
                results = new SequenceExecutionResults();

                // clear any timings that may have been set from the last execution
                m_stopwatch.Reset();
                m_stopwatch.Start();
                // Until UpdateGroupOrder has run, the array is null. The loop is skipped,
                // SetComplete is not called, but with no error message the run still ends with
                // Success status.
                if (m_orderedBlocks != null)
                {
                    foreach (IBlock block in m_orderedBlocks)
                    {
                        // Blocks that report a controller are skipped here entirely and are not
                        // added to either the executed or the ignored list.
                        if (block.Controller == null)
                        {
                            // Once errorMessage is set, every later block falls to the else
                            // branch. Example with blocks A, B, C and no OnError script: if B
                            // fails, C goes to IgnoredBlocks, and the sequence ends in Error with
                            // B's message.
                            if (block.Enabled && string.IsNullOrEmpty(errorMessage))
                            {
                                try
                                {
                                    try
                                    {
                                        CopyLinkValues(block);
                                    }
                                    catch (Exception exc)
                                    {
                                        m_log.WarnException("Failed to copy link values to block [" + block.Handle.ShortName + "] The following error occurred: " + exc.Message, exc);

                                        // OnScriptException returns true only when an OnError
                                        // script exists and returns a true value; in that case the
                                        // error is treated as handled and the run goes on.
                                        if (!OnScriptException(block.Handle.Name, exc.Message))
                                        {
                                            errorMessage = exc.Message;
                                        }
                                        
                                        // Since the block will never execute, we still need to give it a status.
                                        Block failedBlock = block as Block;
                                        // Only blocks of the concrete Block type can be given an
                                        // error status here; other IBlock types keep whatever
                                        // status they had.
                                        if (failedBlock != null)
                                        {
                                            failedBlock.SetStatusError(0, errorMessage);
                                        }
                                        // The continue still passes through the finally below, so
                                        // a block whose link copy failed is listed as executed
                                        // even though Execute was never called on it.
                                        continue;
                                    }
                                }
                                finally
                                {
                                    // Recorded before Execute is called, so the results show the
                                    // block even if its Execute throws.
                                    results.ExecutedBlocks.Add(block);
                                    results.SetCurrentPosition(block.OffsetX);
                                }


                                // Tracks whether OnError already ran for this block, so that a
                                // throw and an Error status do not both call it.
                                bool executeThrew = false;
                                try
                                {
                                    if (m_log.IsTraceEnabled)
                                    {
                                        m_log.Trace("Executing block [{0}]", block.Handle.ShortName);
                                    }

                                    block.Execute();
                                }
                                catch (Exception exc)
                                {
                                    // An exception in block.Execute() means the block didn't even execute.
                                    m_log.WarnException("Failed to execute block [" + block.Handle.ShortName + "] The following error occurred: ", exc);
                                    executeThrew = true;
                                    if (!OnScriptException(block.Handle.Name, exc.Message))
                                    {
                                        // Prefers the message the block itself set in its status
                                        // and falls back to the exception text when the status
                                        // message is null or empty.
                                        errorMessage = string.IsNullOrEmpty(block.Status.ErrorMessage) ? exc.Message : block.Status.ErrorMessage;
                                    }

                                }
                                // A block can report failure through its status without throwing,
                                // so the status is checked as well. After a throw, OnError has
                                // already run for the block and is not run again.
                                if (!executeThrew && block.Status.Result == BlockResultStatus.Error && !OnScriptException(block.Handle.Name, block.Status.ErrorMessage))
                                {
                                    errorMessage = block.Status.ErrorMessage;
                                }
                            }
                            else
                            {
                                // Covers both disabled blocks and every block reached after an
                                // unhandled error.
                                results.IgnoredBlocks.Add(block);
                            }
                        }
                    }

                    // Results are marked complete only when no unhandled error occurred in the
                    // loop.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        results.SetComplete();
                    }
                }

                IsRunning = false;
            }
            catch(Exception exc)
            {
                m_log.WarnException("Unexpected failure in Sequence.Exceute()", exc);
                IsRunning = false;
                errorMessage = exc.Message;
            }
            finally
            {
                // Repeated here so the running flag is cleared on every path, including an
                // exception thrown from the catch above.
                IsRunning = false;
                try
                {
                    // The completion script runs before status is set, so during the script Status
                    // and HasError still show the previous run.
                    RunScript("OnSequenceComplete");
                    OnExecuteComplete();
                    // The stopwatch is reset and started at the start of each run.
                    totalTime = m_stopwatch.ElapsedMilliseconds;

                    // Update the results status and execution time
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        // Status and ExecutionTime use the same elapsed milliseconds read from the
                        // stopwatch just above.
                        SetStatusSuccess(totalTime);
                    }
                    else
                    {
                        SetStatusError(totalTime, errorMessage);
                    }
                    ExecutionTime = totalTime;

                    // Finally, notify global/external event listeners that Execute() has completed
                    if (SequenceComplete != null)
                    {
                        // Results is null here only if something threw before it was created;
                        // listeners get whatever the run recorded.
                        SequenceComplete(this, new SequenceCompleteEventArgs(results));
                    }

                    if (m_log.IsTraceEnabled)
                    {
                        m_log.Trace("Executed sequence [{0}]", Handle.Name);
                    }
                }
                catch (Exception exc)
                {
                    // Failures in scripts, status updates or event handlers during completion are
                    // logged and swallowed, so Execute itself does not throw from here.
                    m_log.WarnException("Failed to complete sequence [" + Handle.Name + "]", exc);
                }
            }
        }

        /// <summary>
        /// Called by a parent container when this sequence is registered as its child; it only
        /// delegates to Prepare.
        /// </summary>
        public void CompleteInitialization()
        {
            Prepare();
        }

        /// <summary>
        /// Has no effect here; it is the step CompleteInitialization delegates to.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Removes every link attached to the given pin. For an input pin it matches links by
        /// destination block and path, and for an output pin by source block and path. Names are
        /// compared case-sensitively.
        /// </summary>
        public void RemoveLinks(Pin sequencePin)
        {
            // Iterates over a snapshot because each RemoveChild changes the child collection that
            // Links filters.
            foreach (SequenceLink link in Links.ToArray())
            {
                if (sequencePin.IsInput)
                {
                    if (link.Destination == sequencePin.Parent && link.DestinationPath == sequencePin.Name)
                    {
                        RemoveChild(link);
                    }
                }
                else
                {
                    if (link.Source == sequencePin.Parent && link.SourcePath == sequencePin.Name)
                    {
                        RemoveChild(link);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the proper execution order of sequence child components.
        /// </summary>
        public void UpdateOrder()
        {
            // Public entry point for reordering; children added or removed through this container
            // already reorder automatically.
            UpdateGroupOrder();
        }

        public virtual bool CanExport()
        {
            return true;
        }

        public virtual ProjectContent Export()
        {
            return (ProjectContent)ProjectContentFactories.ToContent(this, null, true);
        }

        
        /// <summary>
        /// Only the exact types Sequence and Task are rejected, and only after the base container
        /// has accepted the type.
        /// </summary>
        public override bool CanContain(Type childType)
        {
            // Sequences cannot contain other sequences or tasks
            if (base.CanContain(childType) &&
                childType != typeof(Sequence))
            {
                return childType != typeof(Task);
            }
            return false;
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            IBlock block = component as IBlock;
            if (block != null)
            {
                // Setting the parent on add lets the child block reach this sequence through its
                // IBlock.Parent.
                block.Parent = this;
            }
        }

        /// <summary>
        /// Runs once a child is fully registered. Blocks finish their own initialization and cause
        /// a reorder; links are connected and watched for breakage.
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            IBlock block = component as IBlock;
            if (block != null)
            {
                // Every block registration rebuilds the whole order and region assignment, so the
                // cost grows with the number of blocks on each add.
                block.CompleteInitialization();
                UpdateGroupOrder();
            }

            SequenceLink link = component as SequenceLink;
            if (link != null)
            {
                try
                {
                    // Connecting a link that fails removes it again right away and swallows the
                    // exception, so a caller of AddLink gets no error for an unconnectable link.
                    link.Connect(Handle.Name);
                    // The Broken subscription lets a link remove itself when its endpoints go
                    // away; DisconnectLink removes the subscription again.
                    link.Broken += new EventHandler(OnLinkBroken);
                }
                catch (Exception)
                {
                    // If we failed to successfully connect the sequence link,
                    // we need to remove it.
                    base.RemoveChild(link);
                }
            }
        }

        /// <summary>
        /// A removed block first loses every link touching it, so no link is left pointing at a
        /// block that is gone, and then the order is rebuilt.
        /// </summary>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            IBlock block = component as IBlock;
            if (block != null)
            {
                RemoveLinksTo(block);
                base.OnRemoveChild(component);
                UpdateGroupOrder();
            }

            SequenceLink link = component as SequenceLink;
            if (link != null)
            {
                // The base removal happens before the link is disconnected and unsubscribed from
                // Broken.
                base.OnRemoveChild(component);
                DisconnectLink(link);
            }
        }

        /// <summary>
        /// Hook for derived types, called after the OnSequenceComplete script and before the status
        /// is set; an exception here is logged by Execute.
        /// </summary>
        protected virtual void OnExecuteComplete()
        {
        }

        #endregion
        #region Private implementation

        /// <summary>
        /// Unlike IsLinkConnected, this matches only destination ends and compares
        /// case-sensitively.
        /// </summary>
        private bool isPinLinked(string blockName, string pinName)
        {
            return Links.Any(sequenceLink => 
                String.Equals(sequenceLink.DestinationName, blockName) &&
                String.Equals(sequenceLink.DestinationPath, pinName));
        }

        private SequenceLink GetLinkForDestinationPin(string blockName, string pinName)
        {
            return Links.FirstOrDefault(sequenceLink =>
                String.Equals(sequenceLink.DestinationName, blockName) &&
                String.Equals(sequenceLink.DestinationPath, pinName));
        }

        /// <summary>
        /// Returns false when no OnError script is attached, so any error then stops the run.
        /// Otherwise it passes the block handle name and message to the script and converts its
        /// return value with Convert.ToBoolean, where null becomes false.
        /// </summary>
        private bool OnScriptException(string handle, string error)
        {

            if (Scripts.GetScript("OnError") != null)
            {
                return Convert.ToBoolean(base.RunScript("OnError", handle, error));
            }
            return false;
        }

        /// <summary>
        /// The sender must be a SequenceLink, or the cast throws.
        /// </summary>
        private void OnLinkBroken(object sender, EventArgs e)
        {
            RemoveChild((SequenceLink)sender);
        }

        /// <summary>
        /// Works on an array copy so that links can be removed while looping; a link is removed if
        /// the block is either its source or its destination.
        /// </summary>
        protected void RemoveLinksTo(IBlock sequence)
        {
            SequenceLink[] links = Links.ToArray();
            for (int i = 0; i < links.Length; i++)
            {
                SequenceLink seqLink = links[i];
                if (seqLink.Source == sequence || seqLink.Destination == sequence)
                {
                    RemoveChild(seqLink);
                }
            }
        }

        /// <summary>
        /// Unsubscribing stops a later Broken event from trying to remove a link that is already
        /// gone.
        /// </summary>
        protected void DisconnectLink(SequenceLink linkToDelete)
        {
            linkToDelete.Disconnect();
            linkToDelete.Broken -= OnLinkBroken;

        }

        /// <summary>
        /// Raises property changes for ExecutionTime and HasError through their setters and
        /// replaces the status object with a new Success status.
        /// </summary>
        private void SetStatusSuccess(double time)
        {
            ExecutionTime = time;
            HasError = false;
            m_status = new BlockStatus(BlockResultStatus.Success, time);
        }

        /// <summary>
        /// The message is stored in the new Error status, and Execute later reads it from a block's
        /// own status in the same way.
        /// </summary>
        private void SetStatusError(double time, string message)
        {
            ExecutionTime = time;
            HasError = true;
            m_status = new BlockStatus(BlockResultStatus.Error, time, message);
        }

        /// <summary>
        /// Orders the blocks by their position in the diagram and assigns
        /// them to the control regions whose boundaries contain them.
        /// </summary>
        protected void UpdateGroupOrder()
        {
            // The counter starts at this sequence's ThreadID and goes up once for each block
            // placed in a parallel region. For example, ThreadID 2 with two blocks in one parallel
            // region gives them 3 and 4.
            int i = ThreadID;

            // Sorts by X and then Y. For example, blocks at (10,50), (10,20) and (5,90) run in the
            // order (5,90), (10,20), (10,50).
            m_orderedBlocks = (from b in this.Blocks
                                 orderby b.OffsetX, b.OffsetY
                                 select b).ToArray();

            // Get all control regions
            m_controlRegions = (from r in m_orderedBlocks.OfType<Cognex.Designer.Sequences.Internal.Regions.ControlRegion>()
                                orderby r.OffsetX, r.OffsetY
                                select r).ToArray();

            // Clear the thread ID on all blocks
            foreach (IBlock block in m_orderedBlocks)
            {
                // Every block starts at thread 0, so a block outside all regions ends up with ID
                // 0.
                block.ThreadID = 0;
            }

            foreach (Cognex.Designer.Sequences.Internal.Regions.ControlRegion region in m_controlRegions)
            {
                // Regions are rebuilt from scratch in X, then Y order. When regions overlap, a
                // later region takes a block from the earlier one, because the block is removed
                // from whatever controller it reports.
                region.Clear();

                foreach (IBlock block in m_orderedBlocks)
                {
                    // Add the block to the region if it is contained within the region's boundaries
                    if (region.Contains(block.OffsetX, block.OffsetY))
                    {
                        Cognex.Designer.Sequences.Internal.Regions.IControlRegion controller = block.Controller;

                        // A block that already has a controller takes the thread ID of the region
                        // now claiming it.
                        if (controller != null)
                        {
                            controller.RemoveBlock(block);
                            block.ThreadID = region.ThreadID;
                        }

                        // In a parallel region each block gets a fresh ID, replacing the one just
                        // inherited.
                        if (region is ParallelRegion)
                        {
                            block.ThreadID = ++i;
                        }

                        region.AddBlock(block);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the same event type string that EventTypes publishes.
        /// </summary>
        protected void NotifyOverrun()
        {
            if (Triggered != null)
            {
                Triggered(this, new TriggeredEventArgs("Sequence Triggered"));
            }
        }

        /// <summary>
        /// Declares the two script hooks used by Execute. OnError takes a handle and an error
        /// string and returns a bool that marks the error as handled; OnSequenceComplete takes no
        /// arguments.
        /// </summary>
        protected ScriptablePoint[] GetScriptPoints()
        {
            ScriptablePoint errorPoint = new ScriptablePoint(
                "OnError", "When a run-time error occurs in the execution of a block. ", "",
                new ArgumentDescriptor[]
                {
                    new ArgumentDescriptor("handle", typeof(string)),
                    new ArgumentDescriptor("error", typeof(string))
                },
                typeof(bool)
                );

            ScriptablePoint completePoint = new ScriptablePoint(
                "OnSequenceComplete", "When the sequence completes its exucution, undefined state on error among other things.", "");

            return new ScriptablePoint[] { errorPoint, completePoint };
        }

        /// <summary>
        /// Swapping the collection moves the ScriptsModified forwarding to the new instance. A null
        /// value is replaced with an empty collection, and scripts are switched on for whatever
        /// collection ends up stored.
        /// </summary>
        public ScriptObjectCollection Scripts
        {
            get
            {
                return m_scripts;
            }
            set
            {
                if (m_scripts != value)
                {
                    if (m_scripts != null)
                    {
                        m_scripts.ScriptsModified -= ScriptObjects_ScriptsModified;
                    }

                    m_scripts = value ?? new ScriptObjectCollection();
                    m_scripts.ScriptsModified += ScriptObjects_ScriptsModified;
                    ((ScriptObjectCollection)m_scripts).ScriptsEnabled = true;
                }
            }
        }
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            Scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            Scripts.DetachScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return (IScriptDefinition)Scripts.GetDefinition(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return (IScriptObject)Scripts.GetScript(scriptName);
        }

        /// <summary>
        /// The owner handle is set before every run, so that each script run carries this
        /// sequence's handle.
        /// </summary>
        public object RunScript(string scriptName, params object[] args)
        {
            Scripts.ScriptOwnerHandle = Handle;
            return Scripts.RunScript(scriptName, args);
        }

        public ScriptablePoint[] ScriptPoints
        {
            get { return GetScriptPoints(); }
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        /// <summary>
        /// Re-raises the collection's change notice with this sequence as the sender.
        /// </summary>
        private void ScriptObjects_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (ScriptsModified != null)
            {
                ScriptsModified(this, e);
            }
        }

        #endregion
        #region Instance fields

        /// <summary>
        /// The execution order shared by UpdateGroupOrder, which writes it, and Execute, which
        /// reads it; it stays null until the first reorder.
        /// </summary>
        private IBlock[] m_orderedBlocks;
        private Cognex.Designer.Sequences.Internal.Regions.ControlRegion[] m_controlRegions;
        /// <summary>
        /// Static, so one logger serves every sequence instance.
        /// </summary>
        private static Logger m_log = SystemLog.GetCurrentClassLogger();
        private int m_threadID;
        private string m_comment = null;
        private ExpressionData m_condition = null;
        private double m_executionTime;
        private IControlRegion m_controller;
        private bool m_isRunning = false;
        // Guards the overrun check and the claim of a run, so two triggers on different threads
        // cannot both start one.
        private readonly object runLock = new object();
        private bool m_hasError = false;
        /// <summary>
        /// Input pins sit on the left side and output pins on the right; the pin collections are
        /// never replaced.
        /// </summary>
        private PinCollection m_inputs = new PinCollection(PinOrientation.Left);
        private PinCollection m_outputs = new PinCollection(PinOrientation.Right);
        private double m_offsetX;
        private double m_offsetY;
        private IApplicationComponent m_parent;
        private IResultSet m_controllerResult;
        private BlockStatus m_status;
        // Stopwatch is used to time runtime of sequence diagram and the result is stored with the execution status
        private Stopwatch m_stopwatch = new Stopwatch();

        /// <summary>
        /// Created ready to use so that script calls work before any Scripts assignment.
        /// </summary>
        private ScriptObjectCollection m_scripts = new ScriptObjectCollection();
        #endregion
    }
}
