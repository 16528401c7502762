#nullable restore
namespace MivaNix.ImageProcessing
{
    using EventArgs = System.EventArgs;
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;
  
  public sealed class ImageSharpnessTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
  {
    private readonly Cognex.Rbbt.Interop.InteropHandle _interopHandle;
    
    public const long SfLastRunRecordEnable = 128L;
    
    public const long SfLastRunRecordDiagEnable = 256L;
    
    public const long SfCurrentRecordEnable = 512L;
    
    public const long SfInputImage = 1024L;
    
    public const long SfRegion = 2048L;
    
    public const long SfRunParams = 4096L;
    
    public const long SfScore = 8192L;
    
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return this._interopHandle;
      }
    }
    
    public ImageSharpnessTool()
    {
      Cognex.Rbbt.Interop.InstanceData _Result_;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Construct_(out _OutResult_);
      _Result_.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    }
    
    internal ImageSharpnessTool(Cognex.Rbbt.Interop.InteropHandle handle)
    {
      _interopHandle = handle;
    }
    
    /// <summary>
    /// Event raised when the tool is being changed.
    /// </summary>
    /// <remarks>
    /// This event is raised once when the tool is being changed.   ChangedEventArgs contains the description of what is changed.
    /// </remarks>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
      }
      remove
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
      }
    }
    
    /// <summary>
    /// Event raised when the tool is did running and gets a result.
    /// </summary>
    /// <remarks>
    /// This event is raised when the Run method ends successfully and new result available.
    /// </remarks>
    public override event EventHandler<EventArgs> Ran
    {
      add
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(this.Handle, 1, value);
      }
      remove
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(this.Handle, 1, value);
      }
    }
    
    /// <summary>
    /// Event raised when the tool is running (when Run is called).
    /// </summary>
    /// <remarks>
    /// This event is raised any time the tool runs.
    /// </remarks>
    public override event EventHandler<EventArgs> Running
    {
      add
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(this.Handle, 2, value);
      }
      remove
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(this.Handle, 2, value);
      }
    }
    
    /// <summary>
    /// Event raised when the tool name is going to change.
    /// </summary>
    /// <remarks>
    /// This event is raised before the tool name is to be changed to the new string value. The 
    /// string may be modified during the handling of the event.  The string may also be
    /// canceled by setting the Cancel property to True.
    /// </remarks>
    public override event EventHandler<CancelChangingStringEventArgs> NameChanging
    {
      add
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3, value);
      }
      remove
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3, value);
      }
    }
    
    public ImageSharpnessCurrentRecordConstants CurrentRecordEnable
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        ImageSharpnessCurrentRecordConstants _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    
    public Image8Grey InputImage
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(_OutResult_);
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    
    public ImageSharpnessLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        ImageSharpnessLastRunRecordDiagConstants _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    
    public ImageSharpnessLastRunRecordConstants LastRunRecordEnable
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        ImageSharpnessLastRunRecordConstants _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    
    public IRegion Region
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(_OutResult_);
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    
    public ImageSharpness RunParams
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<ImageSharpness>(_OutResult_);
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    
    public double Score
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        double _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Score(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
    }
    
    /// <summary>
    /// Determines if the tool fails or succeeds when unable to create value for bound input data.
    /// </summary>
    /// <remarks>
    /// Some input values to a tool may be data bound to the output of a previously run tool.  It is possible that the
    /// value specified for an input by the previous tool is fully resolved creating no run time errors.  However
    /// for some run time errors in the prior tool, the prior tool will not have created associated output data for 
    /// the tool whose FailOnInvalidDataBinding parameter is being inspected.  If the FailOn returns True, the tool
    /// being inspected will fail during a Run.  If the FailOn returns False, the tool will ignore the failed generation
    /// of the input to the prior tool.  Note that if the input data for a specific tool are data bound from a prior tool
    /// but that the prior tool is not directly in the data chain for the tool whose FailOnInvalidDataBinding parameter
    /// is being inspected, an error will result.
    /// </remarks>
    public override bool FailOnInvalidDataBinding
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        bool _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    
    /// <summary>
    /// Input parameters tracked by this tool.
    /// </summary>
    public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
      }
    }
    
    /// <summary>
    /// The name of the Tool which exists within the scope of the owner.
    /// </summary>
    public override string Name
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        System.IntPtr _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    
    /// <summary>
    /// Output parameters tracked by this tool.
    /// </summary>
    public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
      }
    }
    
    /// <inheritdoc/>
    public override IRunStatus RunStatus
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_OutResult_);
      }
    }
    
    /// <summary>
    /// The tool enable parameter
    /// </summary>
    /// <remarks>
    /// The Enabled property determines if an tool is to run when CognexTasks runs it. If
    /// Enabled is True, the tool will run; if Enabled is False, it will not run.
    /// </remarks>
    public override bool Enabled
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        bool _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    
    /// <summary>
    /// Guid that exists for the lifetime of the item.
    /// </summary>
    public override string ID
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        System.IntPtr _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
      }
    }
    
    /// <summary>
    /// The parent of the object or null if it has no parent.
    /// </summary>
    public override Cognex.Rbbt.IObject Parent
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
      }
      set
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    
    /// <summary>
    /// Returns how many times changed event is suspended.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if ((this._interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _Result_;
        int _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
        return _OutResult_;
      }
    }
    
    /// <inheritdoc/>
    public override Record CreateCurrentRecord()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
    }
    
    /// <inheritdoc/>
    public override Record CreateLastRunRecord()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
    }
    
    /// <summary>
    /// Run the tool.
    /// </summary>
    public override void Run()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// Copies the basic state of the tool (no links) according to a copy mode.
    /// </summary>
    /// <returns>A new tool</returns>
    public override ITool CopyBase(ToolCopyModeConstants copyMode)
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
      _Result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(_OutResult_);
    }
    
    /// <summary>
    /// Returns interface ILinkManager of the container object, or nothing if not.
    /// </summary>
    public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
    }
    
    /// <summary>
    /// Checks the run condition of the tool.
    /// </summary>
    /// <remarks>
    /// The tool checks its conditions to determine if it is appropriate to run. In general,
    /// if any of the conditions is not met, the tool does not proceed in its execution. This
    /// method checks that:
    /// 1. Input items on the Inputs interface are of appropriate types, and, if the links are
    /// bound to tools, the outputs of other tools are also of appropriate types;
    /// 2. Required parameters on input interfaces are set and not set to null; and
    /// 3. Links are properly set up.
    /// </remarks>
    public override void CheckRunConditionsSelf()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// Determines if the parent checks the run conditions.
    /// </summary>
    /// <remarks>
    /// Returns true if the object's parent is responsible for calling CheckRunConditions.
    /// Returns false otherwise. This method does not require that the run condition is checked
    /// for any object. If the object does not have the notion of checking its run conditions as
    /// the result of its parent. If the object has a parent and the parent is responsible for
    /// calling the run condition, this method returns true; if the parent is not responsible,
    /// this method returns false. If the object does not have a parent, it is not responsible for
    /// calling the run condition of the object, so the method returns false.
    /// </remarks>
    public override bool IsCheckRunConditionsDelegateToOwner()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      bool _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      return _OutResult_;
    }
    
    /// <summary>
    /// Resumes the firing of change events and potentially raises an event.
    /// </summary>
    /// <remarks>
    /// If the object is changed after receiving a corresponding SuspendChangedEvent call,
    /// it notifies the owner of the object that the owner was not able to respond to
    /// the object changing. When the object's owner calls ResumeChangedEvent, the object
    /// propagates all of its notifications. Only one ChangedEvent notification will be
    /// fired at the end of the batch suspension.
    /// </remarks>
    public override void ResumeAndRaiseChangedEvent()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// Suspends the firing of change events.
    /// </summary>
    /// <remarks>
    /// Typically, an object's owner wants to suspend the firing of a changed event 
    /// while it configures the object. When the object's owner calls SuspendChangedEvent,
    /// the object accumulates change events. When change events are resumed, only one changed
    /// event is fired.
    /// </remarks>
    public override void SuspendChangedEvent()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <inheritdoc/>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }
    
    /// <summary>
    /// Gets a string representation of the tool
    /// </summary>
    /// <remarks>
    /// Since the tool exists as a live link to the underlying tool, this string can
    /// be used to debug the source code that defines the object.
    /// </remarks>
    public override string ToString()
    {
      if ((this._interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _Result_;
      System.IntPtr _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_ImageSharpnessTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }
    
    public override int GetHashCode()
    {
      if ((this.Handle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      return this.Handle.Address.GetHashCode();
    }
    
    public override bool Equals(object obj)
    {
      if (!(obj is ImageSharpnessTool other))
      {
        return false;
      }
      return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
    }
    
    public static bool operator ==(ImageSharpnessTool a, ImageSharpnessTool b)
    {
      if (((object)a == null))
      {
        return ((object)b == null);
      }
      return a.Equals(b);
    }
    
    public static bool operator !=(ImageSharpnessTool a, ImageSharpnessTool b)
    {
      return !(a == b);
    }
    
    /// <hidden/>
    private class InteropSupport
    {
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_CurrentRecordEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_CurrentRecordEnable(System.IntPtr instance, out ImageSharpnessCurrentRecordConstants _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_InputImage")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_InputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_LastRunRecordDiagEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out ImageSharpnessLastRunRecordDiagConstants _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_LastRunRecordEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_LastRunRecordEnable(System.IntPtr instance, out ImageSharpnessLastRunRecordConstants _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Region")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Region(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_RunParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_RunParams(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Score")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Score(System.IntPtr instance, out double _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_FailOnInvalidDataBindi" +
          "ng")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Inputs")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Name")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Outputs")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_RunStatus")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Enabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_ID")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_Parent")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Get_ChangedEventSuspended")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_CurrentRecordEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_CurrentRecordEnable(System.IntPtr instance, ImageSharpnessCurrentRecordConstants newVal);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_InputImage")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_LastRunRecordDiagEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, ImageSharpnessLastRunRecordDiagConstants newVal);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_LastRunRecordEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_LastRunRecordEnable(System.IntPtr instance, ImageSharpnessLastRunRecordConstants newVal);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_Region")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_Region(System.IntPtr instance, System.IntPtr newVal);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_RunParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_RunParams(System.IntPtr instance, System.IntPtr newVal);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_FailOnInvalidDataBindi" +
          "ng")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_Name")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_Enabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Set_Parent")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_CreateCurrentRecord_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_CreateLastRunRecord_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Run_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Run_(System.IntPtr instance);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_CopyBase_0_MivaNix_To" +
          "olCopyModeConstantsconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_GetContainerAsILinkManager_" +
          "const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_CheckRunConditionsSelf_con" +
          "st_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_IsCheckRunConditionsDelegat" +
          "eToOwner_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_ResumeAndRaiseChangedEvent_" +
          "")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_SuspendChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_SuspendChangedEvent_(System.IntPtr instance);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_GetTypeMeta_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_ToString_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfLastRunRecordEna" +
          "ble")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfLastRunRecordDia" +
          "gEnable")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfCurrentRecordEna" +
          "ble")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfInputImage")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfInputImage(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfRegion")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfRegion(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfRunParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfRunParams(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfScore")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_Member_Get_SfScore(out long _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_ChangedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, ImageSharpnessToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_ChangedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_RanEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, ImageSharpnessToolRanEventCallback callback, System.IntPtr releaseGCHandle);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_RanEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_RunningEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, ImageSharpnessToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_RunningEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_NameChangingEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, ImageSharpnessToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_ImageSharpnessTool_NameChangingEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_ImageSharpnessTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
      
      public delegate void ImageSharpnessToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
      
      public delegate void ImageSharpnessToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
      
      public delegate void ImageSharpnessToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
      
      public delegate void ImageSharpnessToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
      
      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
      {
        private ImageSharpnessToolChangedEventCallback callback;
        
        public ChangedEvent()
        {
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
          {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }
        
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Result_.ThrowIfError();
        }
        
        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
          _Result_.ThrowIfError();
        }
      }
      
      public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
      {
        private ImageSharpnessToolRanEventCallback callback;
        
        public RanEvent()
        {
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender)
          {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
          };
        }
        
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Result_.ThrowIfError();
        }
        
        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
          _Result_.ThrowIfError();
        }
      }
      
      public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
      {
        private ImageSharpnessToolRunningEventCallback callback;
        
        public RunningEvent()
        {
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender)
          {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
          };
        }
        
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Result_.ThrowIfError();
        }
        
        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
          _Result_.ThrowIfError();
        }
      }
      
      public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
      {
        private ImageSharpnessToolNameChangingEventCallback callback;
        
        public NameChangingEvent()
        {
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
          {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
          };
        }
        
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Result_.ThrowIfError();
        }
        
        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          Cognex.Rbbt.Interop.InstanceData _Result_;
          _Result_ = MivaNix_ImageProcessing_ImageSharpnessTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
          _Result_.ThrowIfError();
        }
      }
    }
  }
}
