/*
 * Sequence holds a set of blocks plus the links between their pins, keeps the blocks in an
 * execution order based on their canvas position, and runs them as one unit. Adding or removing a
 * child goes through the container hooks, which set the block's parent, connect or disconnect
 * links, and rebuild the order and the control-region membership. Execute claims the run under a
 * lock, then runs each top-level enabled block in order: it copies that block's incoming link
 * values first, then executes it, and stops at the first error unless the "onrequestbreak" script
 * returns true. After the run it always tries to run the completion script, record pin results and
 * timing, and raise SequenceComplete. A trigger that arrives while a run is in progress raises
 * Triggered instead.
 */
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
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal
{
  [Managed]
  public partial class Sequence : ProjectComponentContainer, IBlock, ITaskPoint, IEventSource, IScriptableObject, IExportable
  {
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(Sequence));

    #region Events

    /// <summary>
    /// Raised once at the end of every run that actually starts, carrying that run's results
    /// object.
    /// </summary>
    public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;
    /// <summary>
    /// Raised only by NotifyOverrun, when Execute is called while a run is still in progress.
    /// </summary>
    public event EventHandler<TriggeredEventArgs> Triggered;
    public event EventHandler OffsetXChanged;

    #endregion Events

    #region Properties

    IEnumerable<IBlock> IBlock.Children => Blocks;

    /// <summary>
    /// Blocks and Links are filtered live views over the child components, so only AddChild and
    /// RemoveChild change them.
    /// </summary>
    public IEnumerable<IBlock> Blocks => ChildComponents.OfType<IBlock>();
    public IEnumerable<SequenceLink> Links => ChildComponents.OfType<SequenceLink>();

    [Saved]
    public virtual string Comment { get; set; }
    [Saved]
    public ExpressionData Condition { get; set; }
    /// <summary>
    /// Re-evaluated on every read; a null Condition means always enabled.
    /// </summary>
    public bool Enabled=> GetIsEnabled();
    [Published]
    public double ExecutionTime
    {
      // Reads 0 until the first run creates a results object. The setter assumes that object
      // exists and is only used inside Execute.
      get => _blockStatus != null ? _blockStatus.ProcessingTime : 0.0;
      private set
      {
        _blockStatus.ProcessingTime = value;
        OnPropertyChanged(() => ExecutionTime);
      }
    }
    /// <summary>
    /// Exposes the always-execute event only when the platform supports that feature; otherwise the
    /// array is empty.
    /// </summary>
    public IEvent[] Events => _systemInformation.IsFeatureSupported(AlwaysExecuteFn.m_FeatureKey) ? new IEvent[1]
    {
      (IEvent) this.EventAlwaysExecute
    } : new IEvent[0];
    public Regions.IControlRegion Controller { get; set; }
    [Published]
    public bool IsRunning
    {
      get => _IsRunning;
      private set
      {
        _IsRunning = value;
        OnPropertyChanged("IsRunning");
      }
    }
    [Published]
    public bool HasError
    {
      // Any Result other than the zero value counts as an error; the setter maps true to Error and
      // false to Success.
      get => _blockStatus != null && _blockStatus.Result != 0;
      private set
      {
        _blockStatus.Result = value ? BlockResultStatus.Error : BlockResultStatus.Success;
        OnPropertyChanged("HasError");
      }
    }
    public virtual PinCollection Inputs
    {
      // The setter ignores the assigned value, so the pin collection cannot be swapped from
      // outside.
      get => _inputs;
      set
      {
      }
    }
    public virtual PinCollection Outputs
    {
      get => _outputs;
      set
      {
      }
    }
    [Saved]
    public double OffsetX
    {
      get => _offsetX;
      set
      {
        // OffsetX also raises its own event, besides PropertyChanged, because the X position
        // drives the execution order and region membership.
        _offsetX = value;
        OnPropertyChanged("OffsetX");
        EventHandler offsetXchanged = OffsetXChanged;
        if (offsetXchanged != null)
          offsetXchanged((object) this, EventArgs.Empty);
      }
    }
    [Saved]
    public double OffsetY
    {
      get => _offsetY;
      set
      {
        _offsetY = value;
        OnPropertyChanged("OffsetY");
      }
    }
    IApplicationComponent IBlock.Parent
    {
      get => _parent;
      set => _parent = value;
    }
    BlockStatus IBlock.Status => _blockStatus;
    /// <summary>
    /// Both Status properties return the same object, which is replaced each time a run starts. A
    /// caller that kept the old reference still sees the previous run's results.
    /// </summary>
    public SequenceExecutionResults Status => _blockStatus;
    public int ThreadID { get; set; }

    #endregion Properties

    #region Members

    /// <summary>
    /// Both blocks must already be children of this sequence, and the pin names must exist on the
    /// source's outputs and the destination's inputs; otherwise it throws before anything changes.
    /// </summary>
    public void AddLink(
      IBlock source,
      string sourcePath,
      IBlock destination,
      string destinationPath)
    {
      if (source == null)
        throw new ArgumentNullException(nameof (source));
      if (sourcePath == null)
        throw new ArgumentNullException(nameof (sourcePath));
      if (destination == null)
        throw new ArgumentNullException(nameof (destination));
      if (destinationPath == null)
        throw new ArgumentNullException(nameof (destinationPath));
      if (!source.Outputs.ContainsKey(sourcePath))
        throw new ArgumentException(nameof (sourcePath));
      if (!destination.Inputs.ContainsKey(destinationPath))
        throw new ArgumentException(nameof (destinationPath));
      if (!Enumerable.Contains<IBlock>(Blocks, source))
        throw new ArgumentException($"{source} is not a child of THIS", nameof (source));
      if  (!Enumerable.Contains<IBlock>(Blocks, destination))
        throw new ArgumentException($"{destination} is not a child of THIS", nameof (destination));
      SequenceLink link = new SequenceLink(_linkOwner);
      link.Source = source;
      link.SourcePath = sourcePath;
      link.Destination = destination;
      link.DestinationPath = destinationPath;
      // An input pin keeps at most one incoming link: an existing link to the same block and pin
      // is removed before the new one is added.
      if (TargetExists(link.DestinationName, destinationPath))
        RemoveChild((IProjectComponent) GetLinkFromDestinationPin(link.DestinationName, destinationPath));
      AddChild((IProjectComponent) link);
      // Clearing the pin's Operation leaves the link as the pin's only source of value.
      if (link.DestinationPin != null)
        link.DestinationPin.Operation = null;
      try
      {
        // The initial copy is best effort. A failure is only logged at debug level, and the link
        // stays added.
        link.CopyData();
      }
      catch (Exception ex)
      {
        Sequence._logger.DebugException($"Failed to pre-copy the data for the link {link}", ex);
      }
    }

    /// <summary>
    /// Matches the block and pin on either end of any link, ignoring case; returns false when there
    /// are no links.
    /// </summary>
    public bool IsLinkConnected(string blockName, string pinName)
    {
      using (IEnumerator<SequenceLink> enumerator = Links.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          SequenceLink current = enumerator.Current;
          if (0 == string.Compare(current.DestinationName, blockName, true) && 0 == string.Compare(current.DestinationPath, pinName, true) || 0 == string.Compare(current.SourceName, blockName, true) && 0 == string.Compare(current.SourcePath, pinName, true))
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Copies data for every link that feeds the given block. Exceptions are not caught here;
    /// TryCopyLinkValues turns them into a block error.
    /// </summary>
    public void CopyLinkValues(IBlock destination)
    {
      foreach (SequenceLink link in Links)
      {
        if (link.Destination != destination)
          continue;
        link.CopyData();
      }
    }
    #region Execution

    // Guards the overrun check and the claim of a run, so two triggers on different threads
    // cannot both start one.
    private readonly object runLock = new object();

    public void Execute()
    {
      // A fresh results object is made for each run that starts; an overrun keeps the results
      // object of the run still executing.

      if (Sequence._logger.IsDebugEnabled)
        Sequence._logger.Debug("Skipped executing of Sequence '{0}' because its previous execution has not completed", Handle.Name);

      bool alreadyRunning;
      lock (runLock)
      {
        alreadyRunning = _IsRunning;
        _IsRunning = true;
      }
      if (alreadyRunning)
      {
        // No results object is created for an overrun; listeners only get the Triggered event.
        NotifyOverrun();
      }
      else
      {
        _blockStatus = new SequenceExecutionResults(this);
        string errorMessage = null;
        try
        {
          // The flag was already claimed under the lock; setting it again through the property
          // raises the change notification.
          IsRunning = true;

          executionStopwatch.Restart();

          // ExecuteOrder is built only by UpdateGroupOrder. While it is null no block runs and
          // IsComplete stays false.
          if (ExecuteOrder != null)
          {
            foreach (var item in ExecuteOrder)
            {
              // Blocks owned by a control region are skipped here. Once errorMessage is set, the
              // short circuit skips every later block. If a copy fails but the break script
              // returns true, errorMessage stays null and only that block is skipped, so the run
              // continues.
              if (item.Controller == null && item.Enabled
                && string.IsNullOrEmpty(errorMessage)
                && TryCopyLinkValues(item, _blockStatus, out errorMessage))
              {
                TryExecute(item, _blockStatus, out errorMessage);
              }
            }

            // IsComplete marks a run that reached the end with no unhandled error.
            if (string.IsNullOrEmpty(errorMessage))
              _blockStatus.IsComplete = true;
          }

          IsRunning = false;
        }
        catch (Exception ex)
        {
          Sequence._logger.WarnException("Failed to execute Sequence", ex);
          IsRunning = false;
          errorMessage = ex.Message;
        }
        finally
        {
          // Resetting the flag in finally means a throwing run still releases the sequence for the
          // next trigger.
          IsRunning = false;

          // Everything after the run is wrapped so that a failing completion script or event
          // handler cannot throw out of Execute; such a failure is logged and skips the rest of
          // the reporting.
          try
          {
            // call script function 'onsequenceexecutecomplete'
            RunScript("onsequenceexecutecomplete");

            // Pin results are captured after the completion script, so they include any pin values
            // that script set.
            _blockStatus.InputPinResults = PinResultCollection.FromPins(Inputs.Values);
            _blockStatus.OutputPinResults = PinResultCollection.FromPins(Outputs.Values);
            OnExecuteComplete();

            double executionTime = executionStopwatch.Elapsed.TotalMilliseconds;
            ExecutionTime = executionTime;

            // HasError and ErrorMessage reflect only errors that stopped the run; errors the break
            // script chose to ignore still appear in the child statuses.
            if (string.IsNullOrEmpty(errorMessage))
            {
              HasError = false;
            }
            else
            {
              HasError = true;
              _blockStatus.ErrorMessage = errorMessage;
            }

            ExecutionTime = executionTime;

            if (SequenceComplete != null)
              SequenceComplete((object) this, new SequenceCompleteEventArgs(_blockStatus));

            if (Sequence._logger.IsTraceEnabled)
              Sequence._logger.Trace("Completed executing Sequence '{0}'", Handle.Name);
          }
          catch (Exception ex)
          {
            Sequence._logger.WarnException("Failed to complete Sequence execution", ex);
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Prepare does nothing in this class, so this is a hook for derived types.
    /// </summary>
    public virtual void CompleteInitialization()
    {
      Prepare();
    }

    public virtual void FillPinOperations()
    {
    }

    public void Prepare()
    {
    }

    /// <summary>
    /// Iterates over a snapshot because RemoveChild changes the child collection. An input pin
    /// matches links by their destination end, an output pin by their source end.
    /// </summary>
    public void RemoveLinks(Pin sequencePin)
    {
      foreach (SequenceLink link in Links.ToArray<SequenceLink>())
      {
        if (sequencePin.IsInput)
        {
          if (link.Destination != sequencePin.Parent || link.DestinationPath != sequencePin.Name)
            continue;
        }
        else if (link.Source != sequencePin.Parent || link.SourcePath != sequencePin.Name)
          continue;
        RemoveChild((IProjectComponent) link);
      }
    }

    public void UpdateOrder() => UpdateGroupOrder();

    public virtual bool CanExport() => true;

    public virtual ProjectContent Export() => ProjectContentFactories.ToContent((IProjectComponent) this, (ILargeObjectTable) null, true);

    /// <summary>
    /// Sequences and tasks cannot be nested inside a sequence.
    /// </summary>
    public override bool CanContain(System.Type childType) => base.CanContain(childType) && childType != typeof(Sequence) && childType != typeof(Task);

    protected override void OnAddChild(IProjectComponent component)
    {
      base.OnAddChild(component);

      // Every block added gets this sequence as its parent.
      if (component is IBlock block)
        block.Parent = (IApplicationComponent) this;
    }

    /// <summary>
    /// Registering a block initializes it and rebuilds the order. A link is connected using this
    /// sequence's name and watched for breakage. If connecting throws, the link is removed again.
    /// </summary>
    protected override void OnRegisterChild(IProjectComponent component)
    {
      base.OnRegisterChild(component);
      if (component is IBlock block)
      {
        block.CompleteInitialization();
        UpdateGroupOrder();
      }
      if (!(component is SequenceLink sequenceLink))
        return;
      try
      {
        sequenceLink.Connect(Handle.Name);
        sequenceLink.Broken += new EventHandler(OnSequenceLinkBroken);
      }
      catch (Exception)
      {
        RemoveChild((IProjectComponent) sequenceLink);
      }
    }

    protected override void OnRegisterComplete()
    {
      base.OnRegisterComplete();
      // Scripts are bound to this sequence's handle once registration finishes.
      Scripts.ScriptOwnerHandle = Handle;
    }
    /// <summary>
    /// A block's links are removed before the block itself, and each removal re-enters this method
    /// for the link. Links are disconnected after the base removal.
    /// </summary>
    protected override void OnRemoveChild(IProjectComponent component)
    {
      if (component is IBlock block)
      {
        RemoveLinksTo(block);
        base.OnRemoveChild(component);
        UpdateGroupOrder();
      }
      if (component is SequenceLink sequenceLink)
      {
        base.OnRemoveChild(component);
        DisconnectLink(sequenceLink);
      }
    }
    protected virtual void OnExecuteComplete()
    {
    }

    /// <summary>
    /// Compares names with case sensitivity, unlike IsLinkConnected, which ignores case.
    /// </summary>
    private bool TargetExists(string blockName, string pinName)
    {
      return Enumerable.Any<SequenceLink>(Links, (Func<SequenceLink, bool>) (sequenceLink => string.Equals(sequenceLink.DestinationName, blockName) && string.Equals(sequenceLink.DestinationPath, pinName)));
    }
    protected internal SequenceLink GetLinkFromDestinationPin(string destinationBlockName, string destinationPinName)
    {
      // store in local variables in delegate closure
      string blockName = destinationBlockName;
      string pinName = destinationPinName;
      return Enumerable.FirstOrDefault<SequenceLink>(Links, (Func<SequenceLink, bool>) (sequenceLink => string.Equals(sequenceLink.DestinationName, blockName) && string.Equals(sequenceLink.DestinationPath, pinName)));
    }

    /// <summary>
    /// Returns null when the pin's parent is not a project component.
    /// </summary>
    protected internal SequenceLink GetLinkFromDestinationPin(Pin p)
    {
      if (!(p.Parent is IProjectComponent parent))
        return (SequenceLink) null;
      return this.GetLinkFromDestinationPin(parent.Name, p.Name);
    }
    /// <summary>
    /// Returns true only when an "onrequestbreak" script is attached and its result converts to
    /// true. Callers treat true as "ignore this error and keep going".
    /// </summary>
    private bool RunScriptFunction(string blockName, string error) => Scripts.GetScript("onrequestbreak") != null && Convert.ToBoolean(RunScript("onrequestbreak", (object) blockName, (object) error));

    /// <summary>
    /// A link that reports itself broken removes itself from the sequence.
    /// </summary>
    private void OnSequenceLinkBroken(object sender, EventArgs e) => this.RemoveChild((IProjectComponent) (SequenceLink) sender);

    /// <summary>
    /// The condition's value is converted with Convert.ToBoolean, so a value that cannot be
    /// converted throws.
    /// </summary>
    private bool GetIsEnabled() => this.Condition == null || Convert.ToBoolean(this.Condition.GetValue());

    /// <summary>
    /// Returns false on any copy failure, so the caller skips executing the block. errorMessage is
    /// set only when the break script does not ask to continue.
    /// </summary>
    internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
    {
      errorMessage = null;
      try
      {
        this.CopyLinkValues(item);
        return true;
      }
      catch (Exception ex)
      {
        // Log error
        Sequence._logger.WarnException($"CopyLinkValues of item {item.Handle.ShortName} enter exception {ex.Message}", ex);

        if (!RunScriptFunction(item.Handle.Name, ex.Message))
        {
          // Set error message
          errorMessage = ex.Message;
        }

        // Only concrete Block items get their own status marked and added to the run's results.
        // Other IBlock types just return false.
        if (item is Block block)
        {
          // The block's own status records the copy error.
          block.Status.ErrorMessage = ex.Message;
          block.Status.Result = BlockResultStatus.Error;
          blockStatus.AddChildStatus(block.Status);
        }

        return false;
      }
    }

    /// <summary>
    /// Returns true when no error needs to stop the run. A thrown exception is turned into an Error
    /// status on the item, and the item's status is always added to the results, whether it
    /// succeeded or not.
    /// </summary>
    internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
    {
      errorMessage = null;
      if (Sequence._logger.IsTraceEnabled)
        Sequence._logger.Trace("Executing item {0}", item.Handle.ShortName);

      // Written before each item runs, so the results hold the X position of the last item
      // started.
      _blockStatus.ExecutionBreak = item.OffsetX;
      try
      {
        item.Execute();
      }
      catch (Exception ex)
      {
        item.Status.Result = BlockResultStatus.Error;
        item.Status.ErrorMessage = ex.Message;

        Sequence._logger.WarnException(string.Format("Execute of item {0} entered exception", item.Handle.Name), ex);
      }
      blockStatus.AddChildStatus(item.Status);
      // An Error result that the item reports without throwing is treated the same as a thrown
      // one.
      if (item.Status.Result == BlockResultStatus.Error && !this.RunScriptFunction(item.Handle.Name, item.Status.ErrorMessage))
        errorMessage = item.Status.ErrorMessage;
      return errorMessage == null;
    }
    /// <summary>
    /// Snapshots the links and removes every link that touches the block at either end.
    /// </summary>
    protected void RemoveLinksTo(IBlock sequence)
    {
      foreach (SequenceLink link in Links.ToArray<SequenceLink>())
      {
        if (link.Source == sequence || link.Destination == sequence)
          RemoveChild((IProjectComponent) link);
      }
    }
    /// <summary>
    /// Unsubscribing keeps a later Broken event from trying to remove a link that is already gone.
    /// </summary>
    protected void DisconnectLink(SequenceLink linkToDelete)
    {
      linkToDelete.Disconnect();
      linkToDelete.Broken -= new EventHandler(OnSequenceLinkBroken);
    }
    /// <summary>
    /// Orders blocks left to right, then top to bottom, and rebuilds each control region's
    /// membership from position. Thread IDs are reset to 0 first. A parallel region numbers its
    /// blocks from this sequence's ThreadID: with ThreadID 3, two blocks inside get 4 and 5. A
    /// block inside several regions ends up in the last region in order.
    /// </summary>
    protected void UpdateGroupOrder()
    {
      int threadId = this.ThreadID;
      this.ExecuteOrder = this.Blocks.OrderBy<IBlock, double>(b => b.OffsetX).ThenBy<IBlock, double>(b => b.OffsetY).ToArray<IBlock>();
      this.KeyOperationOrder = this.ExecuteOrder.OfType<ControlRegion>().OrderBy<ControlRegion, double>(r => r.OffsetX).ThenBy<ControlRegion, double>(r => r.OffsetY).ToArray<ControlRegion>();
      foreach (IBlock block in this.ExecuteOrder)
        block.ThreadID = 0;
      foreach (ControlRegion controlRegion in this.KeyOperationOrder)
      {
        controlRegion.Clear();
        foreach (IBlock block in this.ExecuteOrder)
        {
          if (!controlRegion.Contains(block.OffsetX, block.OffsetY))
            continue;
          // A block already claimed by an earlier region is moved, and it takes the current
          // region's ThreadID.
          if (block.Controller != null)
          {
            block.Controller.RemoveBlock(block);
            block.ThreadID = controlRegion.ThreadID;
          }
          if (controlRegion is ParallelRegion)
            block.ThreadID = ++threadId;
          controlRegion.AddBlock(block);
        }
      }
    }
    /// <summary>
    /// Passes the always-execute event in the arguments, so listeners can tell which event the
    /// trigger was for.
    /// </summary>
    protected void NotifyOverrun()
    {
      EventHandler<TriggeredEventArgs> triggered = Triggered;
      if (triggered == null)
        return;
      triggered((object) this, new TriggeredEventArgs(EventAlwaysExecute));
    }
    /// <summary>
    /// Describes the two script hooks. "onrequestbreak" receives the block name and error text and
    /// returns a bool. The completion hook takes no arguments.
    /// </summary>
    protected ScriptablePoint[] GetScriptPoints() => new ScriptablePoint[2]
    {
      new ScriptablePoint("onrequestbreak", "onbreakrequested", "", new ArgumentDescriptor[2]
      {
        new ArgumentDescriptor("blockname", typeof (string)),
        new ArgumentDescriptor("error", typeof (string))
      }, typeof (bool), false),
      new ScriptablePoint("onsequenceexecutecomplete", "onexecutecomplete", "", false)
    };

    #endregion Members

    #region IScriptableObject

    public Cognex.Designer.Scripting.Internal.ScriptObjectCollection Scripts { get; } = new Cognex.Designer.Scripting.Internal.ScriptObjectCollection();

    public void AttachScript(
      string scriptName,
      Cognex.Designer.Scripting.Internal.IScriptObject script,
      Cognex.Designer.Scripting.Internal.IScriptDefinition scriptDefinition)
    {
      Scripts.AttachScript(scriptName, script, scriptDefinition);
    }
    public void DetachScript(string scriptName) => Scripts.DetachScript(scriptName);
    public Cognex.Designer.Scripting.Internal.IScriptDefinition GetDefinition(string scriptName) => Scripts.GetDefinition(scriptName);
    public Cognex.Designer.Scripting.Internal.IScriptObject GetScript(string scriptName) => Scripts.GetScript(scriptName);
    /// <summary>
    /// Forwards to the script collection; the result is the script's return value, used as a bool
    /// by RunScriptFunction.
    /// </summary>
    public object RunScript(string scriptName, params object[] args) => Scripts.RunScript(scriptName, args);

    public ScriptablePoint[] ScriptPoints => this.GetScriptPoints();
    public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

    /// <summary>
    /// Re-raises the notification with this sequence as the sender.
    /// </summary>
    private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
      EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified = ScriptsModified;
      if (scriptsModified == null)
        return;
      scriptsModified((object) this, e);
    }
    #endregion
  }
}
