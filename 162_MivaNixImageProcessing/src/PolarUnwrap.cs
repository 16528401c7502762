using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing {
  public sealed class PolarUnwrap : ChangedEventShareableBase, Cognex.Rbbt.IObject {
    InteropHandle _interopHandle;

    /// <summary>
    /// Flag as an input to indicate that the SamplingMode is to be set. 
    /// So, any other inputs to Execute() with this flag set, will be ignored relative to their initial values.
    /// </summary>
    public const long SfSamplingMode = 1;
    /// <summary>
    /// Flag as an input to indicate that the ScalingX is to be set. 
    /// So, any other inputs to Execute() with this flag set, will be ignored relative to their initial values.
    /// </summary>
    public const long SfScalingX = 2;
    /// <summary>
    /// Flag as an input to indicate that the ScalingY is to be set. 
    /// So, any other inputs to Execute() with this flag set, will be ignored relative to their initial values.
    /// </summary>
    public const long SfScalingY = 4;

    public override IInteropHandle Handle {
      // The base class and the event manager reach the native object through this handle. After
      // disposal it returns null.
      get { return _interopHandle; }
    }

    public PolarUnwrap() {
      InstanceData _OutResult_;
      // The native constructor reports failure through the returned status, and _OutResult_ is
      // only meaningful on success.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Construct_(out _OutResult_);
      // This must run before the handle is wrapped, so that a failed construction throws and never
      // leaves an instance holding an invalid handle.
      _Status_.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    /// <summary>
    /// This wraps a handle that already exists and does not construct a new native object. The
    /// caller keeps the rule that the handle is valid.
    /// </summary>
    internal PolarUnwrap(InteropHandle handle) {
      _interopHandle = handle;
    }

    // BEGIN Observable support (Added programmatically)

    public override event System.EventHandler<ChangedEventArgs> Changed {
      add {
        // A null handle is treated as disposed. Every member checks this first, before any call
        // that would pass a dead pointer to native code.
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // The event slot 0 given here must equal the one passed to Unsubscribe below, or the
        // removal will not find the subscription that was added.
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, PolarUnwrap.InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      remove {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }

    // BEGIN Property support (Added programmatically)

    public double ScalingX {
      get {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        double _OutResult_;
        // The value is read from the native object on every access, so changes made on the native
        // side are always seen.
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Get_ScalingX(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Status_.ThrowIfError();
        return _OutResult_;
      }
      set {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // The setter sends the value to native code without checking it here. Any range check and
        // any raising of Changed happen on the native side, and a rejected value throws through
        // ThrowIfError.
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Set_ScalingX(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _Status_.ThrowIfError();
      }
    }
    public double ScalingY {
      get {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        double _OutResult_;
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Get_ScalingY(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Status_.ThrowIfError();
        return _OutResult_;
      }
      set {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // As with ScalingX, the value is checked only by the native side.
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Set_ScalingY(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _Status_.ThrowIfError();
      }
    }
    public PolarUnwrapSamplingModeConstants SamplingMode {
      get {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        PolarUnwrapSamplingModeConstants _OutResult_;
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Get_SamplingMode(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Status_.ThrowIfError();
        return _OutResult_;
      }
      set {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // The enum is marshalled as its underlying value, so the numbering of
        // PolarUnwrapSamplingModeConstants must match the native enumeration.
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Set_SamplingMode(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _Status_.ThrowIfError();
      }
    }

    // BEGIN Property support (Added programmatically)

    public override int ChangedEventSuspended {
      get {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        // The value is read from the native object on every access and is never cached here.
        InstanceData _Status_ = PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Get_ChangedEventSuspended(
          Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Status_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// Maps a 2D point in the Output space to the original Input space.
    /// This transform is represented as a pair of conceptual 2-parameter C# function(s), like so:
    ///   (mapPointXToX, mapPointYToY) = GetInputPointFromOutputPoint(inputImage, annularRegion, mapPointXToX, mapPointYToY)
    /// where
    /// (mapPointXToX, mapPointYToY) : Maps a 2D point in the target coordinate system to a 2D point in input image coordinate system.
    /// inputimage : The input image being returned as a polar image.
    /// x  : The x point located in the unwrapped image, inside the specified annular region
    /// y  : The y point located in the unwrapped image, inside the specified annular region
    /// </summary>
    /// <param name="inputImage"> The input image being returned as a polar image.</param>
    /// <param name="annularRegion"> The annular region to unwrap.</param>
    /// <param name="outputPointX">The x point located in the unwrapped image, inside the specified annular region.</param>
    /// <param name="outputPointY">The y point located in the unwrapped image, inside the specified annular region.</param>
    /// <param name="inputPointX">The mapped x point in the input space.</param>
    /// <param name="inputPointY">The mapped y point in the input space.</param>
    public void GetInputPointFromOutputPoint(
      MivaNix.IImage inputImage, 
      MivaNix.IRegion annularRegion, 
      double outputPointX, 
      double outputPointY, 
      out double inputPointX, 
      out double inputPointY) {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The instance, image and region are passed as native handles. Output coordinates go in and
      // input coordinates come back through the out parameters. On a failed status an exception is
      // thrown, so the caller should not treat the out values as a result.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_GetInputPointFromOutputPoint_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr__2_double_3_double_4_double_ref__5_double_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(annularRegion), outputPointX, outputPointY, out inputPointX, out inputPointY);
      _Status_.ThrowIfError();
    }

    /// <summary>
    /// Maps a 2D point in the Input space to the Output space.
    /// This transform is represented as a pair of conceptual 2-parameter C# function(s), like so:
    ///   (mapPointXToX, mapPointYToY) = GetOutputPointFromInputPoint(inputImage, annularRegion, mapPointXToX, mapPointYToY, revolutions)
    /// where
    /// <code>(mapPointXToX, mapPointYToY) : Maps a 2D point in the input image to a 2D point in the requested image coordinate system.</code>
    /// <code>inputimage : The input image being returned as a polar image.</code>
    /// <code>annularRegion : The annular region to unwrap.</code>
    /// <code>inputPointX  : The x point in the inputImage, inside the specified annular region</code>
    /// <code>inputPointY  : The y point located in the inputImage, inside the specified annular region</code>
    /// <code>revolutions : Number of times to wrap around the 360 degree circle.</code>
    /// </summary>
    public void GetOutputPointFromInputPoint(
      MivaNix.IImage inputImage, 
      MivaNix.IRegion annularRegion, 
      double inputPointX, 
      double inputPointY, 
      out double outputPointX, 
      out double outputPointY, 
      int revolutions) {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // Revolutions is passed straight to the native mapping without any check here, so any range
      // rule for it lives on the native side.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_GetOutputPointFromInputPoint_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr__2_double_3_double_4_double_ref__5_double_ref__6_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(annularRegion), inputPointX, inputPointY, out outputPointX, out outputPointY, revolutions);
      _Status_.ThrowIfError();
    }

    /// <summary>
    /// Unwraps the pixels in the annular region of the input image.
    /// </summary>
    /// <param name="inputImage">The input image to the annular region tool</param>
    /// <param name="annularRegion">The annular region to unwrap</param>
    /// 
    /// <returns> The unwrapped image or 0 if there was an error. </returns>
    public MivaNix.IImage Execute(
      MivaNix.IImage inputImage, 
      MivaNix.IRegion annularRegion) {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InstanceData _OutResult_;
      // The resulting image comes back as native instance data and is converted below. A failing
      // status throws before that conversion happens.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(annularRegion), out _OutResult_);
      _Status_.ThrowIfError();
      // The managed image is built from the returned instance data, so its lifetime follows that
      // of the native result.
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
    }

    /// <summary>
    /// Resumes Changed Event propagation (suspended by SuspendChangedEvent) and raises the event immediately.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent() {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // Suspension is reference counted. Each SuspendChangedEvent should be matched by one call to
      // this method, and per the summary above the event is raised immediately.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _Status_.ThrowIfError();
    }
    /// <summary>
    /// Suspends Changed Event propagation. ResumeAndRaiseChangedEvent resumes Changed Event propagation that was previously suspended. SuspendChangedEvent is reference counted.
    /// </summary>
    public override void SuspendChangedEvent() {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The calls nest. Changes made while the event is suspended do not raise Changed until the
      // matching resume.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _Status_.ThrowIfError();
    }

    /// <summary>
    /// Gets the type meta.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta() {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InstanceData _OutResult_;
      // The type metadata comes from the native object rather than from reflection on this
      // wrapper.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Status_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    public override string ToString() {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      nint _OutResult_;
      // The native call returns a pointer to a string, which GetString turns into a managed
      // string.
      InstanceData _Status_ = MivaNix.ImageProcessing.PolarUnwrap.InteropSupport.MivaNix_ImageProcessing_PolarUnwrap_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Status_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    // BEGIN Equality support (Added programmatically)

    public override int GetHashCode() {
      if (Handle == null) throw new System.ObjectDisposedException("Handle");
      // The hash depends only on the native address, so it stays the same across property changes
      // and is safe to use as a dictionary key while the handle lives.
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(object obj) {
      if (!(obj is PolarUnwrap other)) return false;
      // Equality is decided by the native address. Two wrappers built around the same native
      // object therefore compare equal.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(PolarUnwrap a, PolarUnwrap b) {
      // The operands are cast to object so that the null test uses reference comparison and does
      // not call this operator again without end. When both are null the result is true, and when
      // only the left one is null it is false.
      if ((object)a == null) return (object)b == null;
      else return a.Equals((object)b);
    }
    public static bool operator !=(PolarUnwrap a, PolarUnwrap b) {
      return !(a == b);
    }

    private class InteropSupport {
      #region PInvoke methods

      /// <summary>
      /// Each EntryPoint names the native export exactly. The C# method name can change without
      /// effect, but the string must match the export in the library, or the call fails with
      /// EntryPointNotFoundException on first use.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Construct_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Construct_(out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Get_ScalingX")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Get_ScalingX(nint instance, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Get_ScalingY")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Get_ScalingY(nint instance, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Get_SamplingMode")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Get_SamplingMode(nint instance, out PolarUnwrapSamplingModeConstants _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Get_ChangedEventSuspended")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Get_ChangedEventSuspended(nint instance, out int _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Set_ScalingX")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Set_ScalingX(nint instance, double newValue);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Set_ScalingY")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Set_ScalingY(nint instance, double newValue);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Set_SamplingMode")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Set_SamplingMode(nint instance, PolarUnwrapSamplingModeConstants newValue);

      /// <summary>
      /// The parameter order and types must match the native export one for one. Here that order is
      /// the instance, then the image, region, output x and y, and finally the two out doubles for
      /// the input point.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_GetInputPointFromOutputPoint_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr__2_double_3_double_4_double_ref__5_double_ref_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_GetInputPointFromOutputPoint_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr__2_double_3_double_4_double_ref__5_double_ref_(nint instance, nint inputImage, nint annularRegion, double outputPointX, double outputPointY, out double inputPointX, out double inputPointY);

      /// <summary>
      /// Unlike the inverse mapping, this export takes a trailing int32 for revolutions. The int
      /// here must therefore stay 32-bit.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_GetOutputPointFromInputPoint_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr__2_double_3_double_4_double_ref__5_double_ref__6_int32_t")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_GetOutputPointFromInputPoint_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr__2_double_3_double_4_double_ref__5_double_ref__6_int32_t(nint instance, nint inputImage, nint annularRegion, double inputPointX, double inputPointY, out double outputPointX, out double outputPointY, int revolutions);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_IRegion_ptr_(nint instance, nint inputImage, nint annularRegion, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_ResumeAndRaiseChangedEvent_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_ResumeAndRaiseChangedEvent_(nint instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_SuspendChangedEvent_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_SuspendChangedEvent_(nint instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_GetTypeMeta_const_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_ToString_")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_ToString_(nint instance, out nint _OutResult_);
      #endregion PInvoke methods

      /// <summary>
      /// These read the flag values from the native library. They can be used to check the
      /// constants above against the native side.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Member_Get_SfSamplingMode")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Member_Get_SfSamplingMode(out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Member_Get_SfScalingX")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Member_Get_SfScalingX(out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_Member_Get_SfScalingY")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_Member_Get_SfScalingY(out long _OutResult_);

      #region PInvoke events
      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_ChangedEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_ChangedEvent_Subscribe(nint instance, long subscriberId, PolarUnwrapChangedEventCallback callback, nint releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_PolarUnwrap_ChangedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrap_ChangedEvent_Unsubscribe(nint instance, long subscriberId);

      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
        PolarUnwrapChangedEventCallback callback;
        public ChangedEvent() {
          // The lambda is kept in a field so the delegate stays reachable for as long as this
          // handler exists. If the garbage collector collected it while the native side still held
          // the callback, the next raise would call into freed memory.
          callback = (sender, arg0) => {
            Raise(
              Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
              Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          // releaseGCHandleFP is passed through unchanged, so the native side gets what it needs
          // to release the managed handle when the subscription ends.
          InstanceData iResult = MivaNix_ImageProcessing_PolarUnwrap_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          iResult.ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InstanceData iResult = MivaNix_ImageProcessing_PolarUnwrap_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
          iResult.ThrowIfError();
        }
      }
      #endregion PInvoke events
      /// <summary>
      /// The native signature marks arg0 as an out parameter, so this attribute must stay in step
      /// with the export or the marshalled value will not match.
      /// </summary>
      public delegate void PolarUnwrapChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
    }
  }
}
