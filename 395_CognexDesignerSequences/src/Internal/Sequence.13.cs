using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Persistence;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Database;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.Internal
{
  [Managed]
  public partial class Sequence : 
                ProjectComponentContainer
              , IBlock
              , IEventSource
              , IScriptableObject
              , IExportable
  {

    #region Private Fields

    private static readonly ILogger log;

    private SequenceExecutionResults ProcessStatus;

    private IBlock[] groupsInExecutionOrder;

    private ControlRegion[] regionsInExecutionOrder;

    private bool isRunning;

    // Guards the overrun check and the claim of a run, so two triggers on different threads
    // cannot both start one.
    private readonly object runLock = new object();

    private double offsetX;

    private double offsetY;

    #endregion

    #region Static Operations

    static Sequence()
    {
      log = LogManager.GetLogger(typeof(Sequence));
    }

    #endregion

    #region Public Events

    /// <summary>
    /// Event is fired when the Sequence finishes executing.
    /// </summary>
    public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

    /// <summary>
    /// Event is fired when when a sequence is requested to run while the sequence is already running (an overrun occurred).
    /// </summary>
    public event EventHandler<TriggeredEventArgs> Triggered;

    #endregion

    #region IBlock Members

    IEnumerable<IBlock> IBlock.Children
    {
      get { return Blocks; }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets a list of blocks contained within this sequence.
    /// </summary>
    public IEnumerable<IBlock> Blocks
    {
      get { return ChildComponents.OfType<IBlock>(); }
    }

    public IEnumerable<SequenceLink> Links
    {
      get { return ChildComponents.OfType<SequenceLink>(); }
    }

    [Saved]
    public virtual string Comment { get; set; }

    /// <summary>
    /// A general purpose boolean expression evaluated before each run can be used for something like 'Execute only mod 5 frames'.
    /// </summary>
    [Saved]
    public ExpressionData Condition { get; set; }

    /// <summary>
    /// The enabled state indicates whether the sequence runs or not.
    /// </summary>
    public bool Enabled
    {
      get
      {
        // The Condition is evaluated on each read of Enabled. A value that cannot be converted to
        // a boolean throws here.
        if (Condition != null)
          return Convert.ToBoolean(Condition.GetValue());
        else
          return true;
      }
    }

    /// <summary>
    /// Time it takes for the last run to execute in milliseconds.
    /// </summary>
    [Published]
    public double ExecutionTime
    {
      get { return Status != null ? Status.ProcessingTime : 0; }
      // Setting this requires Status to be non-null.
      private set { Status.ProcessingTime = value; OnPropertyChanged(() => ExecutionTime); }
    }

    public IEvent[] Events
    {
      get
      {
        // The triggered event is exposed only when feature "6002" is supported; otherwise the
        // array is empty.
        return PsFeatures.IsFeatureSupported("6002")
          ? new IEvent[] { triggeredEvent }
          : new IEvent[] { };
      }
    }

    /// <summary>
    /// Gets or sets the hierarchy controlling regions
    /// </summary>
    public IControlRegion Controller { get; set; }

    /// <summary>
    /// Gets a flag indicating whether or not the sequence is currently running.
    /// </summary>
    [Published]
    public bool IsRunning
    {
      get { return isRunning; }
      private set { isRunning = value; OnPropertyChanged(() => IsRunning); }
    }

    [Published]
    public bool HasError
    {
      get { return Status != null && Status.Result != BlockResultStatus.Success; }
      // Setting this requires Status to be non-null, that is, a run must already have started.
      private set { Status.Result = value ? BlockResultStatus.Error : BlockResultStatus.Success; OnPropertyChanged(() => HasError); }
    }

    public virtual PinCollection Inputs
    {
      get { return inputs; }
      set {}
    }

    public virtual PinCollection Outputs
    {
      get { return outputs; }
      set { }
    }

    [Saved]
    public double OffsetX
    {
      get
      {
        return offsetX;
      }
      set
      {
        offsetX = value;
        OnPropertyChanged(() => OffsetX);
      }
    }

    [Saved]
    public double OffsetY
    {
      get
      {
        return offsetY;
      }
      set
      {
        offsetY = value;
        OnPropertyChanged(() => OffsetY);
      }
    }

    IApplicationComponent IBlock.Parent { get; set; }

    BlockStatus IBlock.Status { get { return Status; } }

    /// <summary>
    /// Returns the status object for the last request on this sequence
    /// </summary>
    public SequenceExecutionResults Status { get { return ProcessStatus; } }

    /// <summary>
    /// Gets the current thread ID that this sequence is executing as
    /// </summary>
    public int ThreadID { get; set; }

    /// <summary>
    /// Adds a new SequenceLink to the sequence
    /// </summary>
    /// <param name="source"></param>
    /// <param name="sourcePath"></param>
    /// <param name="destination"></param>
    /// <param name="destinationPath"></param>
    public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
    {
      if (source == null)
        throw new ArgumentNullException("source");

      if (sourcePath == null)
        throw new ArgumentNullException("sourcePath");

      if (destination == null)
        throw new ArgumentNullException("destination");

      if (destinationPath == null)
        throw new ArgumentNullException("destinationPath");

      if (!source.Outputs.ContainsKey(sourcePath))
        throw new ArgumentException("sourcePath");

      if (!destination.Inputs.ContainsKey(destinationPath))
        throw new ArgumentException("destinationPath");

      if (!Blocks.Contains(source))
        throw new ArgumentException("Source block does not exists in the Sequence", "source");

      if (!Blocks.Contains(destination))
        throw new ArgumentException("Destination block does not exists in the Sequence", "destination");

      SequenceLink newLink = new SequenceLink(objectStore)
      {
        Source = source,
        SourcePath = sourcePath, 
        Destination = destination, 
        DestinationPath = destinationPath
      };

      // Remove old link if there is one
      if (Contains(newLink.DestinationName, destinationPath))
      {
        RemoveChild(FindDestinationItem(newLink.DestinationName, destinationPath));
      }

      AddChild(newLink);

      // Clearing the pin's Operation makes the link the sole source of the pin's value.
      if (newLink.DestinationPin != null)
        newLink.DestinationPin.Operation = null;

      // A failed initial copy does not undo the link. The data is copied again before the
      // destination block runs.
      try
      {
        newLink.CopyData();
      }
      catch (Exception ex)
      {
        log.DebugException("Could not copy the data of the new link", ex);
      }
    }

    /// <summary>
    /// Determines whether a link is connected to the specified pin of the specified block
    /// </summary>
    /// <param name="blockName"></param>
    /// <param name="pinName"></param>
    /// <returns></returns>
    public bool IsLinkConnected(string blockName, string pinName)
    {
      bool returnValue = false;
      // Block and pin names are compared without regard to case, and a pin counts as connected
      // whether it is the link's source or its destination.
      foreach (SequenceLink link in Links)
      {
        // Check destination name
        if (string.Compare(link.DestinationName, blockName, true) == 0)
        {
          // Check destination link path
          if ((string.Compare(link.DestinationPath, pinName, true) == 0))
          {
            returnValue = true;
            break;
          }
        }

        // Check source name
        if (string.Compare(link.SourceName, blockName, true) == 0)
        {
          // Check source link path
          if ((string.Compare(link.SourcePath, pinName, true) == 0))
          {
            returnValue = true;
            break;
          }
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Copies the values of links to the specified destination, but only for links that are connected to the destination
    /// </summary>
    /// <param name="destination"></param>
    public void CopyLinkValues(IBlock destination)
    {
      foreach (var link in Links)
      {
        if (link.Destination != destination)
          continue;

        link.CopyData();
      }
    }

    /// <summary>
    /// Execute the sequence groups in order
    /// </summary>
    public void Execute()
    {
      string errorMessage = null;

      if (log.IsDebugEnabled)
        log.Debug("Invoking sequence {0}", ((ApplicationComponent)this).Handle.Name);

      // An overlapping request does not queue or wait. It raises Triggered and returns, leaving
      // ProcessStatus as the results of the run still in progress.
      bool alreadyRunning;
      lock (runLock)
      {
        alreadyRunning = isRunning;
        isRunning = true;
      }
      if (alreadyRunning)
      {
        NotifyOverrun();
        return;
      }

      // A new results object is created for every request that actually runs.
      ProcessStatus = new SequenceExecutionResults(this);

      try
      {
        IsRunning = true;

        sw.Restart();

        // Each enabled block without a Controller runs in sorted order; once errorMessage is set,
        // the remaining blocks are skipped but the loop still walks them. Blocks owned by a
        // control region are left for that region to run.
        if (groupsInExecutionOrder != null)
        {
          foreach (IBlock block in groupsInExecutionOrder)
          {
            if (block.Controller == null && block.Enabled)
            {
              if (string.IsNullOrEmpty(errorMessage))
              {
                // Link values are copied into a block's inputs immediately before it executes, so
                // it sees outputs produced earlier in this same run. If the copy fails, the block
                // is not executed.
                if (TryCopyLinkValues(block, ProcessStatus, out errorMessage))
                {
                  TryExecute(block, ProcessStatus, out errorMessage);
                }
              }
            }
          }

          // IsComplete is set only when every block ran without an unhandled error. If
          // groupsInExecutionOrder was never built, the run still counts as not complete.
          if (string.IsNullOrEmpty(errorMessage))
            ProcessStatus.IsComplete = true;
        }

        IsRunning = false;
      }
      catch (Exception ex)
      {
        log.WarnException("Exception caught in sequence", ex);
        IsRunning = false;
        errorMessage = ex.Message;
      }
      finally
      {
        IsRunning = false;

        // The completion steps run even after an exception. Any failure inside them is swallowed,
        // so SequenceComplete may not fire if OnComplete or a handler throws.
        try
        {
          // The OnComplete script runs before pin results, timing and error state are recorded.
          // During it, ExecutionTime and HasError still hold the values from the previous run.
          RunScript("OnComplete");

          ProcessStatus.InputPinResults = PinResultCollection.FromPins(Inputs.Values);
          ProcessStatus.OutputPinResults = PinResultCollection.FromPins(Outputs.Values);

          OnExecuteComplete();

          double executionTime = sw.Elapsed.TotalMilliseconds;

          ExecutionTime = executionTime;

          // HasError is written through Status, so it must follow the assignment of ProcessStatus.
          // It is derived from errorMessage, not from the block results collected earlier.
          if (string.IsNullOrEmpty(errorMessage))
          {
            HasError = false;
          }
          else
          {
            HasError = true;
            ProcessStatus.ErrorMessage = errorMessage;
          }

          // This repeats the assignment above so that a second property-change notification
          // follows the HasError update.
          ExecutionTime = executionTime;

          if (SequenceComplete != null)
            SequenceComplete(this, new SequenceCompleteEventArgs(ProcessStatus));

          if (log.IsTraceEnabled)
            log.Trace("'{0}' checking queue", ((ApplicationComponent)this).Handle.Name);
        }
        catch(Exception ex)
        {
          log.WarnException("Exception caught while completing sequence", ex);
        }
      }
    }

    /// <summary>
    /// Perform any additional preparation required prior to a sequence execute.
    /// </summary>
    public void CompleteInitialization()
    {
      Prepare();
    }

    /// <summary>
    /// Perform any additional preparation required prior to a sequence execute.
    /// </summary>
    public void Prepare()
    {
    }

    /// <summary>
    /// Removes any links attached to the specified pin.
    /// </summary>
    /// <param name="sequencePin">The pin.</param>
    public void RemoveLinks(Pin sequencePin)
    {
      SequenceLink[] sequenceLinks;

      // Get all current links - do this here in case it is modified during the deletion
      sequenceLinks = Links.ToArray();

      for (int linkIndex = 0; linkIndex < sequenceLinks.Length; linkIndex++)
      {
        var link = sequenceLinks[linkIndex];

        // Output pin: remove the links that use it as their source
        if (!sequencePin.IsInput)
        {
          if (link.Source == sequencePin.Parent && link.SourcePath == sequencePin.Name)
            RemoveChild(link);

          continue;
        }

        // Connected to pin that is being removed?
        if (link.Destination != sequencePin.Parent || (link.DestinationPath != sequencePin.Name))
          continue;

        RemoveChild(link);
      }
    }

    /// <summary>
    /// Sort the blocks in order of left to right, top to bottom.
    /// </summary>
    public void UpdateOrder()
    {
      UpdateGroupOrder();
    }
    #endregion

    #region IExportable Members

    public virtual bool CanExport()
    {
      return true;
    }

    public virtual ProjectContent Export()
    {
      return ProjectContentFactories.ToContent(this, null, true);
    }

    #endregion


    #region Protected Operations

    /// <summary>
    /// Sequences and tasks cannot be nested inside a sequence.
    /// </summary>
    public override bool CanContain(Type childType)
    {
      return base.CanContain(childType)
        && childType != typeof(Sequence)
        && childType != typeof(Task);
    }

    protected override void OnAddChild(IProjectComponent component)
    {
      base.OnAddChild(component);

      IBlock block = component as IBlock;

      if (block != null)
        block.Parent = this;
    }

    protected override void OnRegisterChild(IProjectComponent component)
    {
      base.OnRegisterChild(component);

      IBlock block = component as IBlock;
      
      if (block != null)
      {
        // Each block that is registered is initialised and triggers a full reorder, so the order
        // stays current as blocks are loaded.
        block.CompleteInitialization();
        UpdateGroupOrder();
      }

      SequenceLink link = component as SequenceLink;

      if (link == null)
        return;

      // Post registration process - actual linking is done here
      try
      {
        link.Connect(Handle.Name);
        link.Broken += OnLinkBreak;
      }
      catch (Exception)
      {
        // A link that cannot connect is dropped rather than kept in a broken state.
        RemoveChild(link);
      }
    }

    protected override void OnRegisterComplete()
    {
      base.OnRegisterComplete();

      Scripts.ScriptOwnerHandle = Handle;
    }

    protected override void OnRemoveChild(IProjectComponent component)
    {
      IBlock block = component as IBlock;

      if (block != null)
      {
        // Links touching the block are removed before the block itself, so no link is left
        // pointing at a missing block.
        RemoveLinksTo(block);

        base.OnRemoveChild(component);

        UpdateGroupOrder();
      }

      SequenceLink link = component as SequenceLink;

      if (link != null)
      {
        base.OnRemoveChild(component);

        // Unhooking the Broken handler after disconnecting means a removed link can no longer
        // trigger a further RemoveChild.
        DisconnectLink(link);
      }
    }

    protected virtual void OnExecuteComplete() 
    {}

    #endregion

    #region Internal Operations

    private bool Contains(string blockName, string pinName)
    {
      foreach (SequenceLink destinationLink in Links)
      {
        if (string.Equals(destinationLink.DestinationName, blockName))
        {
          if (string.Equals(destinationLink.DestinationPath, pinName))
            return true;
        }
      }

      return false;
    }

    private SequenceLink FindDestinationItem(string destinationBlockName, string destinationPinName)
    {
      foreach (SequenceLink destinationLink in Links)
      {
        if (String.Equals(destinationLink.DestinationName, destinationBlockName))
        {
          if (String.Equals(destinationLink.DestinationPath, destinationPinName))
            return destinationLink;
        }
      }

      return null;
    }

    bool CallBlockIsOn(string blockName, string pinName)
    {
      // When no BlockIsOn script is attached, every error counts as unhandled.
      if (Scripts.GetScript("BlockIsOn") != null)
        return Convert.ToBoolean(RunScript("BlockIsOn", blockName, pinName));
      return false;
    }

    void OnLinkBreak(object sender, EventArgs e)
    {
      RemoveChild((SequenceLink)sender);
    }

    internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
    {
      bool copySucceeded = true;

      errorMessage = null;

      try
      {
        CopyLinkValues(item);
      }
      catch (Exception ex)
      {
        log.WarnException("Error executing sequence group '" + item.Handle.ShortName + "' :" + ex.Message, ex);

        // Allow Script to handle errors.
        if(CallBlockIsOn(item.Handle.Name, ex.Message) == false)
        {
          errorMessage = ex.Message;
        }

        var block = item as Block;

        if(block != null)
        {
          item.Status.ErrorMessage = ex.Message;
          item.Status.Result = BlockResultStatus.Error;
          blockStatus.AddChildStatus(block.Status);
        }

        copySucceeded = false;
      }

      return copySucceeded;
    }

    internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
    {
      errorMessage = null;

      if(log.IsTraceEnabled)
        log.Trace("Block '{0}' error encountered.", item.Handle.ShortName);

      // The X offset of the block about to run is recorded, so the results show where in the
      // left-to-right order a run stopped.
      ProcessStatus.ExecutionBreak = item.OffsetX;

      try
      {
        item.Execute();
      }
      catch (Exception ex)
      {
        item.Status.Result = BlockResultStatus.Error;
        item.Status.ErrorMessage = ex.Message;

        log.WarnException(String.Format(Properties.Resources.BlockException, item.Handle.Name), ex);
      }

      blockStatus.AddChildStatus(item.Status);

      if(item.Status.Result == BlockResultStatus.Error)
      {
        // This is the same script hook as for copy failures. If the script returns false or is
        // absent, the block's error message stops the rest of the sequence.
        if(CallBlockIsOn(item.Handle.Name, item.Status.ErrorMessage) == false)
        {
          errorMessage = item.Status.ErrorMessage;
        }
      }

      return errorMessage == null;
    }

    /// <summary>
    /// Remove all links that connect to the specified sequence.
    /// </summary>
    /// <param name="sequence">The sequence.</param>
    protected void RemoveLinksTo(IBlock sequence)
    {
      SequenceLink[] sequenceLinks;

      // Get all current links - do this here in case it is modified during the deletion
      sequenceLinks = Links.ToArray();

      for (int linkIndex = 0; linkIndex < sequenceLinks.Length; linkIndex++)
      {
        var link = sequenceLinks[linkIndex];

        // Connected to a pin that is being removed?
        if (link.Destination == sequence)
        {
          RemoveChild(link);
          continue;
        }

        if (link.Source == sequence)
        {
          RemoveChild(link);
          continue;
        }
      }
    }

    protected void DisconnectLink(SequenceLink linkToDelete)
    {
      linkToDelete.Disconnect();
      linkToDelete.Broken -= OnLinkBreak;
    }

    /// <summary>
    /// Goes through each child group and re-orders them based on their offsets, then assigns the blocks to the control regions containing them
    /// </summary>
    protected void UpdateGroupOrder()
    {
      int threadId = ThreadID;

      // Sort the blocks by offset
      groupsInExecutionOrder = Blocks.OrderBy(g => g.OffsetX).ThenBy(g => g.OffsetY).ToArray();

      // Now sort the regions by offset also
      regionsInExecutionOrder = groupsInExecutionOrder.OfType<ControlRegion>().OrderBy(g => g.OffsetX).ThenBy(g => g.OffsetY).ToArray();

      IBlock[] blocks = groupsInExecutionOrder;

      // Every ThreadID is reset before regions reassign them, so a block that left a parallel
      // region falls back to thread 0.
      for (int i = 0; i < blocks.Length; i++)
        blocks[i].ThreadID = 0;

      // Now assign the blocks to the regions containing them
      foreach (var region in regionsInExecutionOrder)
      {
        // Region membership is rebuilt from scratch on every reorder, based only on whether a
        // block's offset lies inside the region.
        region.Clear();

        foreach (IBlock block in groupsInExecutionOrder)
        {
          if (!region.Contains(block.OffsetX, block.OffsetY))
            continue;

          var controller = block.Controller as IControlRegion;

          // A block that already has a controller is detached from it before being added here.
          // When regions overlap, the later region in the sorted order keeps the block.
          if (controller != null)
          {
            controller.RemoveBlock(block);

            block.ThreadID = region.ThreadID;
          }

          // Each block in a parallel region gets its own ThreadID, counting up from this
          // sequence's ThreadID. For example, with ThreadID 0 and three contained blocks, they get
          // 1, 2 and 3.
          if (region is ParallelRegion)
            block.ThreadID = ++threadId;

          region.AddBlock(block);
        }
      }
    }

    protected void NotifyOverrun()
    {
      if (Triggered != null)
        Triggered(this, new TriggeredEventArgs(triggeredEvent));
    }
    #endregion

    #region Script Support
    /// <summary>
    /// Gets the scriptable points supported by the sequence.
    /// </summary>
    /// <returns>The scriptable points of the sequence</returns>
    protected ScriptablePoint[] GetScriptPoints()
    {
      var callBlockIsOn = new ScriptablePoint(
        "BlockIsOn",
        Cognex.Designer.Sequences.Properties.Resources.BlockIsOn,
        "",
        new[]
        {
                new Cognex.Designer.Core.Functions.ArgumentDescriptor("groupName", typeof(string)),
                new Cognex.Designer.Core.Functions.ArgumentDescriptor("pinName", typeof(string))
        },
        typeof(bool),
        false);

      var onComplete = new ScriptablePoint(
        "OnComplete",
        Cognex.Designer.Sequences.Properties.Resources.OnComplete,
        "",
        false);

      return new[]
      {
        callBlockIsOn,
        onComplete
      };
    }

    public ScriptObjectCollection Scripts { get { return scripts; } }

    public void AttachScript(String scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
    {
      Scripts.AttachScript(scriptName, script, scriptDefinition);
    }

    public void DetachScript(String scriptName)
    {
      Scripts.DetachScript(scriptName);
    }

    public IScriptDefinition GetDefinition(String scriptName)
    {
      return Scripts.GetDefinition(scriptName);
    }

    public IScriptObject GetScript(String scriptName)
    {
      return Scripts.GetScript(scriptName);
    }

    public object RunScript(String scriptName, params object[] args)
    {
      return Scripts.RunScript(scriptName, args);
    }

    public ScriptablePoint[] ScriptPoints
    {
      get { return GetScriptPoints(); }
    }

    public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
    void RaiseScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
      if (ScriptsModified != null)
        ScriptsModified(this, e);
    }

    #endregion

  }
}
