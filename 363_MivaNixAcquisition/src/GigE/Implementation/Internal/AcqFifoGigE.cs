/*
 * Presents a native acquisition FIFO object through the AcqFifoBase API. Each constructor either
 * creates a native object or takes an existing InteropHandle. Every property, event accessor and
 * method that reaches native code first throws ObjectDisposedException when that handle is null.
 * It then calls the matching InteropSupport entry point with Conversion.ToHandle(this) and checks
 * the returned status with ThrowIfError before using any out value. The five events register with
 * EventManager under fixed ids 0 to 4, each paired with its InteropSupport handler type. Hashing
 * and equality follow the native address held by the handle.
 */
#pragma warning disable 108 // 'XXX' hides inherited member 'YYY'. Use the new keyword if hiding was intended.
#pragma warning disable 1591 // Ignore "Missing XML Comment" warning

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
  using System;
  public sealed partial class AcqFifoGigE : MivaNix.Acquisition.Implementation.Internal.AcqFifoBase, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// The wrapper's only state. It is assigned only in the constructors shown here, and every null
    /// check below reads it.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
    /// <summary>
    /// Exposes the stored handle as IInteropHandle. EventManager receives it in the event
    /// accessors, and GetHashCode and Equals read its Address.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
    
    /// <summary>
    /// _instance_ receives the call status and _result_ the new native object. The status is
    /// checked before the InteropHandle is built, so a failed construction throws out of the
    /// constructor and no wrapper is returned.
    /// </summary>
    public AcqFifoGigE()
    {
      Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
      _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Construct_(out _result_);
      _instance_.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_result_);
    }

    /// <summary>
    /// The frame grabber is converted to its native handle and passed with the format string and
    /// flag. The handle is created only after the status check succeeds.
    /// </summary>
    public AcqFifoGigE(MivaNix.Acquisition.GigE.Implementation.Internal.FrameGrabberGigE frameGrabber, string videoFormat, bool autoPrepare)
    {
      Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
      _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE__1_const_std_string_ref__2_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(frameGrabber), videoFormat, autoPrepare, out _result_);
      _instance_.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_result_);
    }

    /// <summary>
    /// Wraps an existing handle without any native call. If handle is null, every member that
    /// checks _interopHandle throws ObjectDisposedException.
    /// </summary>
    internal AcqFifoGigE(Cognex.Rbbt.Interop.InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// Changed uses id 0L with EventManager. The ids per event are Changed 0, MovePart 1, Complete
    /// 2, Overrun 3 and Flushed 4, and each add and its remove pass the same id together with
    /// Handle.
    /// </summary>
    public override event System.EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        // The second type argument tells EventManager which InteropSupport handler to use, and
        // that handler performs the native Subscribe for this event.
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }

      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        // Removal names only the event args type, not the handler type, and relies on the same
        // Handle and id used when the handler was added.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }

    
    /// <summary>
    /// MovePart registers under id 1L with the InteropSupport.MovePartEvent handler.
    /// </summary>
    public override event System.EventHandler<MovePartEventArgs> MovePart
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Subscribe<MovePartEventArgs, InteropSupport.MovePartEvent>(Handle, 1L, value);
      }

      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MovePartEventArgs>(Handle, 1L, value);
      }
    }

    
    /// <summary>
    /// Complete registers under id 2L with the InteropSupport.CompleteEvent handler.
    /// </summary>
    public override event System.EventHandler<CompleteEventArgs> Complete
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Subscribe<CompleteEventArgs, InteropSupport.CompleteEvent>(Handle, 2L, value);
      }

      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CompleteEventArgs>(Handle, 2L, value);
      }
    }

    
    /// <summary>
    /// Overrun registers under id 3L with the InteropSupport.OverrunEvent handler.
    /// </summary>
    public override event System.EventHandler<OverrunEventArgs> Overrun
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Subscribe<OverrunEventArgs, InteropSupport.OverrunEvent>(Handle, 3L, value);
      }

      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<OverrunEventArgs>(Handle, 3L, value);
      }
    }

    
    /// <summary>
    /// Flushed registers under id 4L. Its args type is plain System.EventArgs, matching the
    /// argument-free native callback.
    /// </summary>
    public override event System.EventHandler<System.EventArgs> Flushed
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.FlushedEvent>(Handle, 4L, value);
      }

      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 4L, value);
      }
    }

    /// <summary>
    /// Reads and writes go straight to native code on each access, and nothing is cached in the
    /// wrapper. Any range check on the port number happens on the native side and shows up as a
    /// ThrowIfError exception.
    /// </summary>
    public override int CameraPort
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        int _result_;
        // _result_ is read only after ThrowIfError has passed. This order of call, check, then
        // return is repeated in every getter below.
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_CameraPort(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        // The setter returns nothing, so a failure shows up only as the exception from
        // ThrowIfError.
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_CameraPort(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// Read-only here, with no setter; each read is a separate native call.
    /// </summary>
    public override int NumCameraPorts
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        int _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_NumCameraPorts(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
    }

    
    /// <summary>
    /// Each access makes a native call and converts the returned InstanceData with GetObject into
    /// the interface type.
    /// </summary>
    public override MivaNix.Acquisition.IAcqBrightness OwnedBrightnessParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedBrightnessParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        // The conversion target must match the interface the native side returns; GetObject is
        // given IAcqBrightness here.
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqBrightness>(_result_);
      }
    }

    
    public override MivaNix.Acquisition.IAcqContrast OwnedContrastParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedContrastParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqContrast>(_result_);
      }
    }

    
    public override MivaNix.Acquisition.IAcqCustomProperties OwnedCustomPropertiesParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedCustomPropertiesParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqCustomProperties>(_result_);
      }
    }

    
    public override MivaNix.Acquisition.IAcqExposure OwnedExposureParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedExposureParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqExposure>(_result_);
      }
    }

    
    /// <summary>
    /// Unlike the other Owned*Params properties, the type here is written without the
    /// MivaNix.Acquisition prefix and resolves from this namespace.
    /// </summary>
    public override IAcqGigEVisionTransport OwnedGigEVisionTransportParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedGigEVisionTransportParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<IAcqGigEVisionTransport>(_result_);
      }
    }

    
    public override MivaNix.Acquisition.IAcqROI OwnedROIParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedROIParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqROI>(_result_);
      }
    }

    
    public override MivaNix.Acquisition.IAcqTrigger OwnedTriggerParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedTriggerParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqTrigger>(_result_);
      }
    }

    
    /// <summary>
    /// A bool property with both getter and setter. The value crosses as a one-byte bool in both
    /// directions.
    /// </summary>
    public override bool AutoPrepareEnabled
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        bool _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_AutoPrepareEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_AutoPrepareEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// The getter converts the native tree into a managed CoordinateSpaceTree. The setter converts
    /// the given tree back to a handle with ToHandle before passing it.
    /// </summary>
    public override MivaNix.CoordinateSpaceTree CoordinateSpaceTree
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_CoordinateSpaceTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_result_);
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_CoordinateSpaceTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// Read-only; a different grabber is attached through Connect rather than through this
    /// property.
    /// </summary>
    public override MivaNix.Acquisition.IFrameGrabber FrameGrabber
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_FrameGrabber(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IFrameGrabber>(_result_);
      }
    }

    
    /// <summary>
    /// Read-only here, although the three-argument constructor accepts a video format. The native
    /// string pointer is turned into a managed string by Conversion.GetString.
    /// </summary>
    public override string VideoFormat
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        IntPtr _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_VideoFormat(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_result_);
      }
    }

    
    /// <summary>
    /// The settable output format, kept apart from AcquiredPixelFormat(), which is a separate
    /// read-only native query.
    /// </summary>
    public override MivaNix.Acquisition.ImagePixelFormatConstants OutputPixelFormat
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        MivaNix.Acquisition.ImagePixelFormatConstants _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OutputPixelFormat(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_OutputPixelFormat(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// Returned through GetObject as IAcqGenTLBuffers, like the other Owned*Params getters.
    /// </summary>
    public override MivaNix.Acquisition.IAcqGenTLBuffers OwnedGenTLBuffersParams
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
        _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedGenTLBuffersParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqGenTLBuffers>(_result_);
      }
    }

    
    /// <summary>
    /// The getter converts the native string pointer with GetString. The setter sends the value to
    /// native code as UTF-8.
    /// </summary>
    public override string SelectedSpaceName
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        IntPtr _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_SelectedSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_result_);
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_SelectedSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// A double passed through unchanged in both directions. The wrapper applies no unit conversion
    /// or range check.
    /// </summary>
    public override double Timeout
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        double _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_Timeout(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_Timeout(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// The enable flag for the timeout is a separate native property from Timeout itself. Each is
    /// read and written on its own.
    /// </summary>
    public override bool TimeoutEnabled
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        bool _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_TimeoutEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_TimeoutEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// A bool property with both getter and setter, passed through as a one-byte bool; nothing is
    /// cached.
    /// </summary>
    public override bool ReducedLatencyModeEnabled
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        bool _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_ReducedLatencyModeEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_ReducedLatencyModeEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _instance_.ThrowIfError();
      }
    }

    
    /// <summary>
    /// Read-only; the native string pointer is converted with GetString on each access.
    /// </summary>
    public override string Label
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        IntPtr _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_Label(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_result_);
      }
    }

    
    /// <summary>
    /// Reported as an int, not a bool. Its value is managed on the native side by
    /// SuspendChangedEvent and ResumeAndRaiseChangedEvent.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        
        int _result_;
        Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
        _instance_.ThrowIfError();
        return _result_;
      }
    }

    /// <summary>
    /// Accepts any IFrameGrabber and converts it with ToHandle before the native call; failures
    /// surface through ThrowIfError.
    /// </summary>
    public override void Connect(MivaNix.Acquisition.IFrameGrabber framegrabber)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(framegrabber));
      _instance_.ThrowIfError();
    }

    /// <summary>
    /// A public method that does not override AcqFifoBase. It forwards directly to the native
    /// FinalConstruct entry point and checks the status.
    /// </summary>
    public void FinalConstruct()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FinalConstruct_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _instance_.ThrowIfError();
    }

    /// <summary>
    /// A native query for the pixel format of acquired images, separate from the settable
    /// OutputPixelFormat property.
    /// </summary>
    public override MivaNix.Acquisition.ImagePixelFormatConstants AcquiredPixelFormat()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      MivaNix.Acquisition.ImagePixelFormatConstants _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_AcquiredPixelFormat_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    /// <summary>
    /// triggerNumber is written by the native call itself. The image is converted to IImage only
    /// after the status check passes.
    /// </summary>
    public override MivaNix.IImage Acquire(out int triggerNumber)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
      _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Acquire_0_int32_t_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out triggerNumber, out _result_);
      _instance_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_result_);
    }
    
    /// <summary>
    /// Returns the native int result unchanged. CompleteAcquire takes an int requestedTicket and
    /// reports a ticket back.
    /// </summary>
    public override int StartAcquire()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      int _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_StartAcquire_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    /// <summary>
    /// requestedTicket is forwarded as given. ticket, triggerNumber and the image all come from the
    /// one native call, and the image is converted only if the status check passes.
    /// </summary>
    public override MivaNix.IImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
      _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), requestedTicket, out ticket, out triggerNumber, out _result_);
      _instance_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_result_);
    }
    
    /// <summary>
    /// Forwards to native Flush. Subscribers to the Flushed event receive EventArgs.Empty through
    /// InteropSupport.FlushedEvent.
    /// </summary>
    public override void Flush()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Flush_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _instance_.ThrowIfError();
    }
    
    /// <summary>
    /// Forwards to native Abort and checks the status; no managed state changes.
    /// </summary>
    public override void Abort()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Abort_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _instance_.ThrowIfError();
    }
    
    /// <summary>
    /// All three out values are filled by one native call. If the status check throws, the caller
    /// never gets to use them.
    /// </summary>
    public override void GetFifoState(out int numPending, out int numReady, out bool busy)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out numPending, out numReady, out busy);
      _instance_.ThrowIfError();
    }
    
    /// <summary>
    /// The bool result is separate from the status. A false return is an ordinary result, while a
    /// failed status throws.
    /// </summary>
    public override bool Prepare()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      bool _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Prepare_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    /// <summary>
    /// A const native query that returns a bool after the status check.
    /// </summary>
    public override bool CanStart()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      bool _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CanStart_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    /// <summary>
    /// DefaultValue, MinValue, MaxValue and IsPresent each take a ScalarPropertyConstants id and
    /// forward it unchanged. The result is read only after the status check.
    /// </summary>
    public override double DefaultValue(MivaNix.Acquisition.ScalarPropertyConstants id)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      double _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), id, out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    public override double MinValue(MivaNix.Acquisition.ScalarPropertyConstants id)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      double _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), id, out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    public override double MaxValue(MivaNix.Acquisition.ScalarPropertyConstants id)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      double _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), id, out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    /// <summary>
    /// Returns the native presence flag for the given id. An id the native side rejects throws
    /// through ThrowIfError rather than returning false.
    /// </summary>
    public override bool IsPresent(MivaNix.Acquisition.ScalarPropertyConstants id)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      bool _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), id, out _result_);
      _instance_.ThrowIfError();
      return _result_;
    }
    
    /// <summary>
    /// Pairs with SuspendChangedEvent. Both forward to native code, and the wrapper keeps no
    /// suspension count of its own.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _instance_.ThrowIfError();
    }
    
    /// <summary>
    /// The suspension state can be read back through ChangedEventSuspended.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _instance_.ThrowIfError();
    }
    
    /// <summary>
    /// The metadata comes from the native object and is converted with GetObject to TypeMeta.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      Cognex.Rbbt.Interop.InstanceData _instance_, _result_;
      _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
      _instance_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result_);
    }
    
    /// <summary>
    /// The text comes from native code. Like other members, it throws ObjectDisposedException when
    /// the handle is null instead of returning a default string.
    /// </summary>
    public override string ToString()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      
      IntPtr _result_;
      Cognex.Rbbt.Interop.InstanceData _instance_ = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _result_);
      _instance_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(_result_);
    }

    /// <summary>
    /// Hashes the native address rather than the managed reference, so two wrappers over the same
    /// address get the same hash code. A null Handle throws.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle == null)
        throw new System.ObjectDisposedException("Handle");
      
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Equality is defined here as matching hash codes and addresses with another wrapper of this
    /// type, so it follows the address-based hash above.
    /// </summary>
    public override bool Equals(object obj)
    {
      // A null obj or an object of another type fails the pattern match and gives false.
      if (!(obj is AcqFifoGigE other))
        return false;

      // Compares hash codes first and then the addresses themselves, because equal hashes alone do
      // not prove equal addresses. Both wrappers must hold a handle, since GetHashCode throws
      // otherwise.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }

    /// <summary>
    /// The casts to object compare references directly, which avoids calling this operator again. A
    /// null a equals only a null b. Otherwise the result is a.Equals(b), which gives false for a
    /// null b.
    /// </summary>
    public static bool operator ==(AcqFifoGigE a, AcqFifoGigE b)
    {
      if ((object)a == null)
      {
        return (object)b == null;
      }

      return a.Equals(b);
    }

    public static bool operator != (AcqFifoGigE a, AcqFifoGigE b)
    {
      // Defined as the negation of ==, so the null handling and address comparison stay the same
      // for both operators.
      return !(a == b);
    }
  }
}
#pragma warning restore 1591
#pragma warning restore 108
