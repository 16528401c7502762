/*
 * Runs a sequence of child blocks in layout order, passes data between them through links and
 * reports the outcome of each run. Blocks and links are stored as child components.
 * UpdateGroupOrder sorts the blocks by position into orderedBlocks and assigns them to control
 * regions, and Execute hands that array to ExecuteBlocks. For each block, ExecuteBlocks first
 * copies link values into the block's inputs and then executes it, gathering every block status
 * into one SequenceExecutionResults; after the first unhandled error, later blocks are skipped. A
 * failure script can stop an error from halting the run, and after each pass the end script runs
 * and SequenceComplete is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using IScriptableObject = Cognex.Designer.Scripting.Internal.IScriptableObject;
using ScriptablePoint = Cognex.Designer.Scripting.ScriptablePoint;

namespace Cognex.Designer.Sequences.Internal;

[Managed]
public partial class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, ITaskPoint, IEventSource, IScriptableObject, IExportable
{
	/// <summary>
	/// Raised near the end of every run that is not rejected as an overrun, once the status object
	/// holds pin results, the error state and the elapsed time.
	/// </summary>
	public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

	/// <summary>
	/// In this code it is raised only by NotifyOverrun, with SequenceOverrunEvent as its payload.
	/// </summary>
	public event EventHandler<TriggeredEventArgs> Triggered;

	/// <summary>
	/// Raised by the OffsetX setter after the property-change notification.
	/// </summary>
	public event EventHandler OffsetXChanged;

    IEnumerable<IBlock> IBlock.Children => Blocks;

    /// <summary>
    /// The child components are filtered again on each enumeration, so callers that remove children
    /// while looping take a snapshot with ToArray first.
    /// </summary>
    public IEnumerable<IBlock> Blocks
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.ChildComponents.OfType<IBlock>();
        }
    }

    public IEnumerable<SequenceLink> Links
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.ChildComponents.OfType<SequenceLink>();
        }
    }

    [Saved]
    public virtual string Comment
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.comment;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.comment = value;
        }
    }

    [Saved]
    public ExpressionData Condition
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.condition;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.condition = value;
        }
    }

    /// <summary>
    /// A sequence with no Condition is enabled. Otherwise the expression value goes through
    /// Convert.ToBoolean, so a null value gives false and a string other than "True" or "False"
    /// throws FormatException.
    /// </summary>
    public bool Enabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.Condition != null)
            {
                return Convert.ToBoolean(this.Condition.GetValue());
            }
            return true;
        }
    }

    /// <summary>
    /// Reads 0 until the first run creates a status object. The private setter writes through
    /// status, so it may only be called after ExecuteBlocks has created one.
    /// </summary>
    [Published]
    public double ExecutionTime
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (!(this.status is null))
            {
                return this.status.ProcessingTime;
            }
            return 0.0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            this.status.ProcessingTime = value;
            OnPropertyChanged(() => ExecutionTime);
        }
    }

    /// <summary>
    /// Returns a one-element array holding the overrun event when the events feature is supported,
    /// and an empty array otherwise.
    /// </summary>
    public IEvent[] Events
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.featureService.IsFeatureSupported(SR.EventsFeature))
            {
                return new IEvent[1] { this.SequenceOverrunEvent };
            }
            return new IEvent[0];
        }
    }

    public IControlRegion Controller { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// ExecuteBlocks sets the backing field under runLock to claim a run. It then sets this
    /// property as well, so that the change notification is raised outside the lock.
    /// </summary>
    [Published]
    public bool IsRunning
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.isRunning;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            this.isRunning = value;
            OnPropertyChanged("isRunning");
        }
    }

    /// <summary>
    /// Any result other than Good counts as an error, and the value is false before the first run.
    /// The setter maps true to Error and false to Good, and it needs status to be non-null.
    /// </summary>
    [Published]
    public bool HasError
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.status != null)
            {
                return this.status.Result != BlockResultStatus.Good;
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            this.status.Result = (value ? BlockResultStatus.Error : BlockResultStatus.Good);
            OnPropertyChanged("hasError");
        }
    }

    /// <summary>
    /// The getter returns the backing pin collection, and assignments to the setter have no effect.
    /// Outputs behaves the same way.
    /// </summary>
    public virtual PinCollection Inputs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.inputs;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    public virtual PinCollection Outputs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.outputs;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    /// <summary>
    /// Part of the layout position that UpdateGroupOrder sorts children by. The setter also raises
    /// OffsetXChanged so that listeners can react to horizontal moves.
    /// </summary>
    [Saved]
    public double OffsetX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.offsetX;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.offsetX = value;
            this.OnPropertyChanged(() => OffsetX);
            this.OffsetXChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    [Saved]
    public double OffsetY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.offsetY;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.offsetY = value;
            OnPropertyChanged("offsetY");
        }
    }

    IApplicationComponent IBlock.Parent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return parent;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            parent = value;
        }
    }

    BlockStatus IBlock.Status => this.status;

    /// <summary>
    /// Holds the results of the latest run, and is null until ExecuteBlocks has run once. A new
    /// instance is created at the start of every run that is not an overrun.
    /// </summary>
    public SequenceExecutionResults Status
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.status;
        }
    }

    /// <summary>
    /// UpdateGroupOrder uses the sequence's own value as the starting number when it assigns thread
    /// IDs to blocks inside parallel regions.
    /// </summary>
    public int ThreadID
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.threadID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.threadID = value;
        }
    }

    /// <summary>
    /// Connects an output pin of one child block to an input pin of another. An input pin that is
    /// already linked has its old link replaced. When the access checks fail and
    /// overrideAccessControl is false, the method returns without any change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddLink(IBlock source, String sourcePath, IBlock destination, String destinationPath, bool overrideAccessControl = false)
    {
        // The checks run in a fixed order: null arguments, then pin names that are not keys of the
        // block's pin collections, then blocks that are not children of this sequence. The first
        // failed check throws.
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
        if (!source.Outputs.ContainsKey(sourcePath))
        {
            throw new ArgumentException("sourcePath");
        }
        if (!destination.Inputs.ContainsKey(destinationPath))
        {
            throw new ArgumentException("destinationPath");
        }
        if (!Blocks.Contains(source))
        {
            throw new ArgumentException(Strings.CanNotCreateLinkFromBlockToSameSequence, nameof(source));
        }
        if (!Blocks.Contains(destination))
        {
            throw new ArgumentException(Strings.CanNotCreateLinkToBlockInSameSequence, nameof(destination));
        }
        var link = new SequenceLink(this.defaultLinkName)
        {
            Source = source,
            SourcePath = sourcePath,
            Destination = destination,
            DestinationPath = destinationPath
        };
        Pin destinationPin = destination.Inputs[destinationPath];
        Pin sourcePin = source.Outputs[sourcePath];
        // This must be worked out before the link is added, because afterwards the new link would
        // match the destination pin itself.
        bool linkAlreadyConnected = HasLinkToDestinationPin(link.DestinationName, destinationPath);
        if (!overrideAccessControl && !CanOverridePinConnections(sourcePin, destinationPin, link))
        {
            return;
        }
        // Example: if C.Out already feeds B.In and AddLink connects A.Out to B.In, the C link is
        // removed first, so B.In ends up with the single A link.
        if (linkAlreadyConnected)
        {
            SequenceLink destinationLink = GetLinkFromDestinationPin(link.DestinationName, destinationPath);
            RemoveChild(destinationLink);
        }
        AddChild(link);
        // Clearing Operation leaves the link as the only source of the pin's value.
        if (link.DestinationPin != null)
        {
            link.DestinationPin.Operation = null;
        }
        // An initial copy pushes the current source value across at once. A failure is logged at
        // debug level and swallowed, and the link stays in place.
        try
        {
            link.CopyData();
        }
        catch (Exception e)
        {
            logger.DebugException("Error occured during link data copy", e);
        }
    }

    /// <summary>
    /// Matches either end of a link, and compares the block and pin names without regard to case.
    /// HasLinkToDestinationPin, by contrast, compares names exactly and checks only the destination
    /// end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsLinkConnected(string blockName, string pinName)
    {
        foreach (SequenceLink item in Links)
        {
            if (String.Compare(item.DestinationName, blockName, true) == 0 && String.Compare(item.DestinationPath, pinName, true) == 0)
            {
                return true;
            }
            else if (String.Compare(item.SourceName, blockName, true) == 0 && String.Compare(item.SourcePath, pinName, true) == 0)
            {
                return true;
            }
        }       
        return false;
    }

    /// <summary>
    /// Copies data for each link whose Destination is the same object as the given block.
    /// Exceptions from CopyData propagate to the caller, and TryCopyLinkValues catches them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyLinkValues(IBlock destination)
    {
        foreach (SequenceLink item in Links)
        {
            if (item.Destination != destination)
            {
                continue;
            }
            item.CopyData();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void ExecutionBegin()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void ExecutionEnd()
    {
    }

    /// <summary>
    /// Runs the order cached by the latest UpdateGroupOrder. If that order has not been built, the
    /// array is null and only the status bookkeeping runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Execute()
    {
        ExecuteBlocks(this.orderedBlocks);
    }

    // Guards the overrun check and the claim of a run, so two triggers on different threads
    // cannot both start one.
    private readonly object runLock = new object();

    /// <summary>
    /// A call that arrives while a run is in progress only raises the overrun event, and it leaves
    /// status untouched. Otherwise the method builds a fresh status, runs the blocks and then
    /// publishes the results in the finally block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExecuteBlocks(IBlock[] sequenceBlocks)
    {
        string errorMessage = null;
        if (logger.IsDebugEnabled)
        {
            logger.Debug(SR.SequenceExecution, this.Handle.Name);
        }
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
        IsRunning = true;
        this.status = new SequenceExecutionResults(this);
        try
        {
            stopWatch.Restart();
            // ExecutionBegin and ExecutionEnd run inside the try block, so an exception from an
            // override is recorded as the sequence's exception like any other failure.
            ExecutionBegin();
            if (sequenceBlocks != null)
            {
                IBlock[] array = sequenceBlocks;
                // Every status is reset before any block runs, so a block that is skipped this
                // time does not report results left over from the previous run.
                foreach (IBlock item in array)
                {
                    (item as IResetStatus)?.ResetStatus();
                }
                array = sequenceBlocks;
                for (int i = 0; i < array.Length; i++)
                {
                    IBlock item2 = array[i];
                    // Blocks with a Controller are skipped in this loop. Once errorMessage is set,
                    // the short-circuit skips every later block, but the loop still runs to the
                    // end. When the link copy fails, that block does not execute even if the
                    // failure script cleared errorMessage; the blocks after it still run.
                    if (item2.Controller == null && item2.Enabled && string.IsNullOrEmpty(errorMessage) && TryCopyLinkValues(item2, this.status, out errorMessage))
                    {
                        TryExecute(item2, this.status, out errorMessage);
                    }
                }
                // IsComplete is set only when every block ran without an error that was reported.
                // A failure that the script absorbed still counts as complete.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    this.status.IsComplete = true;
                }
            }
            ExecutionEnd();
        }
        catch (Exception ex)
        {
            logger.WarnException(SR.CouldNotExecuteSequence, ex);
            errorMessage = ex.Message;
            this.status.Exception = ex;
        }
        finally
        {
            // Post-run work has its own try block so that a failing handler or script cannot skip
            // the reset of IsRunning below.
            try
            {
                this.status.InputPinResults = PinResultCollection.FromPins(Inputs.Values);
                this.status.OutputPinResults = PinResultCollection.FromPins(Outputs.Values);
                OnExecuteComplete();
                if (string.IsNullOrEmpty(errorMessage))
                {
                    HasError = false;
                }
                else
                {
                    HasError = true;
                    this.status.ErrorMessage = errorMessage;
                    // A sequence-level exception takes priority. Without one, the exception of the
                    // last child status that carries an exception is used.
                    this.status.Exception = this.status.Exception ?? this.status.Children.LastOrDefault((BlockStatus b) => b.Exception != null)?.Exception;
                }
                TimeSpan elapsed = stopWatch.Elapsed;
                ExecutionTime = elapsed.TotalMilliseconds;
                EventHandler<SequenceCompleteEventArgs> eventHandler = this.SequenceComplete;
                if (eventHandler != null)
                {
                    eventHandler(this, new SequenceCompleteEventArgs(this.status));
                }
                RunScript(SR.SequenceEndScript);
                if (logger.IsTraceEnabled)
                {
                    logger.Trace(SR.SequenceDone, this.Handle.Name);
                }
            }
            catch (Exception ex2)
            {
                logger.WarnException(SR.FailedPerformPostSequenceExecution, ex2);
            }
            // Releases the claim on a run, so the next trigger starts a new run instead of being
            // reported as an overrun.
            IsRunning = false;
        }
    }

    /// <summary>
    /// Here this only calls Prepare, which is empty in this class. OnRegisterChild calls
    /// CompleteInitialization for each block it registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CompleteInitialization()
    {
        Prepare();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void FillPinOperations()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Prepare()
    {
    }

    /// <summary>
    /// Works on a snapshot of the links, because RemoveChild changes the child collection. For an
    /// input pin only links ending at the pin are removed; for an output pin only links starting at
    /// it are removed. The parent is compared by reference and the pin name exactly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveLinks(Pin sequencePin)
    {
        SequenceLink[] array = Links.ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            SequenceLink sequenceLink = array[i];
            if (sequencePin.IsInput)
            {
                if (ReferenceEquals(sequenceLink.Destination, sequencePin.Parent) && sequenceLink.DestinationPath == sequencePin.Name)
                {
                    RemoveChild(sequenceLink);
                }
            }
            else if (ReferenceEquals(sequenceLink.Source, sequencePin.Parent) && sequenceLink.SourcePath == sequencePin.Name)
            {
                RemoveChild(sequenceLink);
            }
        }
    }

    /// <summary>
    /// Rebuilds this sequence's block and region order, then calls UpdateOrder on each Sequence
    /// that GetAll returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateOrder()
    {
        UpdateGroupOrder();
        Sequence[] all = GetAll<Sequence>();
        all.ForEach(delegate (Sequence seq)
        {
            seq.UpdateOrder();
        });
    }

    /// <summary>
    /// In this class every sequence reports that it can be exported. Subclasses can override this.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool CanExport()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual ProjectContent Export(ExportContext context)
    {
        return ProjectContentFactories.ToContent(this, null, true);
    }

    /// <summary>
    /// Example: a type marked with RequiredContainer(typeof(X)) is accepted only if this object's
    /// runtime type is X or derives from it, while a type without the attribute passes that test.
    /// Sequence and Task are rejected by exact type comparison, and base.CanContain must also
    /// agree.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanContain(Type childType)
    {
        RequiredContainerAttribute requiredContainerAttribute = childType.GetCustomAttributes(typeof(RequiredContainerAttribute), inherit: false).FirstOrDefault() as RequiredContainerAttribute;
        bool flag = ((requiredContainerAttribute != null) ? requiredContainerAttribute.RequiredContainerType.IsAssignableFrom(GetType()) : true);
        bool num = base.CanContain(childType) && childType != typeof(Sequence) && childType != typeof(Task);
        return num & flag;
    }

    /// <summary>
    /// Gives each added block this sequence as its parent, through the explicit IBlock.Parent.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnAddChild(IProjectComponent component)
    {
        base.OnAddChild(component);
        if (component is IBlock block)
        {
            block.Parent = this;
        }
    }

    /// <summary>
    /// A registered block is initialized and the layout order is rebuilt to include it. A
    /// registered link is connected under this sequence's name and subscribes to Broken. If Connect
    /// throws, the link is removed again before it subscribes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRegisterChild(IProjectComponent component)
    {
        base.OnRegisterChild(component);
        if (component is IBlock block)
        {
            block.CompleteInitialization();
            UpdateGroupOrder();
        }
        if (component is SequenceLink link)
        {
            try
            {
                link.Connect(this.Handle.Name);
                link.Broken += SequenceLink_Broken;
            }
            catch (Exception)
            {
                RemoveChild(link);
            }
        }
    }

    /// <summary>
    /// Makes this sequence's handle the owner of its scripts once registration has finished.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRegisterComplete()
    {
        base.OnRegisterComplete();
        Scripts.ScriptOwnerHandle = Handle;
    }

    /// <summary>
    /// The order of steps depends on the kind of child. A control region is cleared first, and a
    /// block loses every link touching it before base removal and reordering. A link is removed and
    /// then disconnected and unsubscribed. Components that are neither blocks nor links do not
    /// reach base.OnRemoveChild here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRemoveChild(IProjectComponent component)
    {
        if (component is IControlRegion controlRegion)
        {
            controlRegion.Clear();
        }
        if (component is IBlock block)
        {
            RemoveLinksTo(block);
            base.OnRemoveChild(component);
            UpdateGroupOrder();
        }
        if (component is SequenceLink linkToDelete)
        {
            base.OnRemoveChild(component);
            DisconnectLink(linkToDelete);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnExecuteComplete()
    {
    }

    /// <summary>
    /// Returns false when the input pin's tag may not be disconnected, or when the input pin
    /// already has a link that may not be disconnected. In every other case the result is whether
    /// the two pins can be linked at all.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CanOverridePinConnections(Pin outputPin, Pin inputPin, SequenceLink newLink)
    {
        bool canConnect = PinExtensions.CanConnectLinkToPin(outputPin, inputPin);
        bool connectionDisconnectAllowed = false;
        // Despite its name, this is true when the destination pin of the new link already has a
        // link.
        bool sourcePinConnected = HasLinkToDestinationPin(newLink.DestinationName, newLink.DestinationPath);
        bool canDisconnectTag = PinExtensions.CanDisconnectTag(inputPin);
        if (sourcePinConnected)
        {
            SequenceLink linkFromDestinationPin = GetLinkFromDestinationPin(newLink.DestinationName, newLink.DestinationPath);
            connectionDisconnectAllowed = PinExtensions.CanDisconnectLinkTo(linkFromDestinationPin.SourcePin, linkFromDestinationPin.DestinationPin);
        }
        if (!canDisconnectTag)
        {
            return false;
        }
        if (sourcePinConnected && !connectionDisconnectAllowed)
        {
            return false;
        }
        return canConnect;
    }

    /// <summary>
    /// Names are compared exactly with String.Equals, which is ordinal and case-sensitive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool HasLinkToDestinationPin(string? destinationBlockName, string destinationPinName)
    {
        return Links.Any((SequenceLink sequenceLink) => String.Equals(sequenceLink.DestinationName, destinationBlockName) 
            && String.Equals(sequenceLink.DestinationPath, destinationPinName));
    }

    /// <summary>
    /// Returns the first link that ends at the named block and pin, or null when there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal SequenceLink GetLinkFromDestinationPin(string? destinationBlockName, string destinationPinName)
    {
        return Links.FirstOrDefault((SequenceLink sequenceLink) 
            => String.Equals(sequenceLink.DestinationName, destinationBlockName)
            && String.Equals(sequenceLink.DestinationPath, destinationPinName));
    }

    /// <summary>
    /// Returns null when the pin's parent is not a project component, because there is then no
    /// block name to match.
    /// </summary>
    protected internal SequenceLink? GetLinkFromDestinationPin(Pin p) 
        => p.Parent is IProjectComponent parent ? GetLinkFromDestinationPin(parent.Name, p.Name) : null;

    /// <summary>
    /// Returns false when no failure script is attached. Otherwise it returns the script's result,
    /// converted with Convert.ToBoolean, so a null result gives false. Callers treat true as a
    /// reason not to report the error message, and the run then continues.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsScriptMissing(string errorMessage, string itemId)
    {
        if (Scripts.GetScript(SR.FailedGlobalFunction) != null)
        {
            return Convert.ToBoolean(RunScript(SR.FailedGlobalFunction, itemId, errorMessage));
        }
        return false;
    }

    /// <summary>
    /// A link that reports itself broken is removed from the sequence, and the removal in turn
    /// disconnects and unsubscribes it. The cast throws if the sender is not a SequenceLink.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SequenceLink_Broken(object sender, EventArgs e)
    {
        RemoveChild((SequenceLink)sender);
    }

    /// <summary>
    /// Returns false whenever copying throws, even when the failure script returns true. In that
    /// case errorMessage stays null, and the caller skips only this block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
    {
        bool result = true;
        errorMessage = null;
        try
        {
            CopyLinkValues(item);
        }
        catch (Exception ex)
        {
            logger.WarnException(string.Concat("Copy link Exception in ", item.Handle.ShortName, " - ", ex.Message), ex);
            if (!IsScriptMissing(ex.Message, item.Handle.Name))
            {
                errorMessage = ex.Message;
            }
            // Only a Block gets its status marked as failed and added to the parent status. Other
            // IBlock implementations are only logged.
            if (item is Block block)
            {
                block.Status.ErrorMessage = ex.Message;
                block.Status.Exception = ex;
                block.Status.Result = BlockResultStatus.Error;
                blockStatus.AddChildStatus(block.Status);
            }
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Runs one block and records its outcome. A thrown exception becomes an Error status, and a
    /// block can also report Error without throwing. The status is added to blockStatus whether the
    /// block succeeded or failed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
    {
        errorMessage = null;
        if (logger.IsTraceEnabled)
        {
            logger.Trace(SR.TraceSequenceItemExecution, item.Handle.ShortName);
        }
        // This records the horizontal position of the block being started, so the results show how
        // far the run got.
        this.status.ExecutionBreak = item.OffsetX;
        try
        {
            item.Execute();
        }
        catch (Exception ex)
        {
            item.Status.Result = BlockResultStatus.Error;
            item.Status.ErrorMessage = ex.Message;
            item.Status.Exception = ex;
            logger.WarnException(string.Format("Exception when executing {0}", item.Handle.Name), ex);
        }
        blockStatus.AddChildStatus(item.Status);
        if (item.Status.Result == BlockResultStatus.Error)
        {
            if (!IsScriptMissing(item.Status.ErrorMessage, item.Handle.Name))
            {
                errorMessage = item.Status.ErrorMessage;
            }
        }
        // True when no error was reported, which includes an Error that the failure script
        // absorbed by returning true.
        return errorMessage == null;
    }

    /// <summary>
    /// Removes every link that starts or ends at the given block, comparing by reference and
    /// working on a snapshot of the links.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void RemoveLinksTo(IBlock sequence)
    {
        SequenceLink[] array = Links.ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            SequenceLink sequenceLink = array[i];
            if (sequenceLink.Source == sequence || sequenceLink.Destination == sequence)
            {
                RemoveChild(sequenceLink);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void DisconnectLink(SequenceLink linkToDelete)
    {
        linkToDelete.Disconnect();
        linkToDelete.Broken -= SequenceLink_Broken;
    }

    /// <summary>
    /// Example: blocks at (100,50), (40,200) and (40,10) are ordered (40,10), (40,200), (100,50),
    /// sorted by X and then by Y. All thread IDs are then reset to 0, and each region collects the
    /// blocks whose position it contains.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void UpdateGroupOrder()
    {
        int num = ThreadID;
        orderedBlocks = (from b in Blocks
                         orderby b.OffsetX, b.OffsetY
                         select b).ToArray();
        orderedRegions = (from b in orderedBlocks.OfType<ControlRegion>()
                          orderby b.OffsetX, b.OffsetY
                          select b).ToArray();
        IBlock[] array = orderedBlocks;
        for (int i = 0; i < array.Length; i++)
        {
            array[i].ThreadID = 0;
        }
        ControlRegion[] regions = orderedRegions;
        for (int j = 0; j < regions.Length; j++)
        {
            ControlRegion controlRegion2 = regions[j];
            controlRegion2.Clear();
            IBlock[] array2 = orderedBlocks;
            foreach (IBlock block in array2)
            {
                // A block that already has a controller is removed from it and takes this region's
                // ThreadID. Inside a ParallelRegion each block gets the next number: with a
                // sequence ThreadID of 0 and three blocks, the IDs are 1, 2 and 3. The counter
                // carries on across later regions.
                if (controlRegion2.Contains(block.OffsetX, block.OffsetY))
                {
                    if (block.Controller is IControlRegion controlRegion)
                    {
                        controlRegion.RemoveBlock(block);
                        block.ThreadID = controlRegion2.ThreadID;
                    }
                    if (controlRegion2 is ParallelRegion)
                    {
                        block.ThreadID = ++num;
                    }
                    controlRegion2.AddBlock(block);
                }
            }
        }
    }

    /// <summary>
    /// Raised when ExecuteBlocks is entered while a run is still in progress.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void NotifyOverrun()
    {
        this.Triggered?.Invoke(this, new TriggeredEventArgs(this.SequenceOverrunEvent));
    }

    /// <summary>
    /// Declares two script points: a failure function that takes an item ID and an error message as
    /// strings and returns bool, and an end-of-sequence script with no arguments. IsScriptMissing
    /// and ExecuteBlocks run them by the same names.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ScriptablePoint[] GetScriptPoints()
    {
        ScriptablePoint scriptablePoint = new ScriptablePoint(SR.FailedGlobalFunction, SR.FailedGlobalFunctionDescription, "", new ArgumentDescriptor[] { new ArgumentDescriptor(SR.ItemID, typeof(string)), new ArgumentDescriptor(SR.ErrorMessage, typeof(string)) }, typeof(bool), false);
        ScriptablePoint scriptablePoint2 = new ScriptablePoint(SR.SequenceEndScript, SR.SequenceEnd, "", false);
        return new ScriptablePoint[2] { scriptablePoint, scriptablePoint2 };
    }

    /// <summary>
    /// Created once for each sequence. The attach, detach, lookup and run methods below all hand
    /// off to this collection.
    /// </summary>
    public ScriptObjectCollection Scripts { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new ScriptObjectCollection();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
    {
        Scripts.AttachScript(scriptName, script, scriptDefinition);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetachScript(string scriptName)
    {
        Scripts.DetachScript(scriptName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IScriptDefinition GetDefinition(string scriptName)
    {
        return Scripts.GetDefinition(scriptName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IScriptObject GetScript(string scriptName)
    {
        return Scripts.GetScript(scriptName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object RunScript(string scriptName, params object[] args)
    {
        return Scripts.RunScript(scriptName, args);
    }

    public ScriptablePoint[] ScriptPoints
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return GetScriptPoints();
        }
    }

    public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

    /// <summary>
    /// Re-raises a script change with this sequence as the sender.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
        this.ScriptsModified?.Invoke(this, e);
    }

    /// <summary>
    /// One logger is shared by all sequences, and it is named after the Sequence type.
    /// </summary>
    static Sequence()
    {
        logger = LogManager.GetLogger(typeof(Sequence));
    }
}
