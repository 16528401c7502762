/*
 * Exposes a native image made of three 8-bit planes as a managed class, with pixel access,
 * per-plane views, copies, coordinate-space data and a change notification. Nearly every public
 * member follows the same path: it checks that the interop handle is non-null, passes the native
 * instance pointer from ToHandle(this) to an extern entry point in InteropSupport, calls
 * ThrowIfError on the returned status, and only then turns any out-result into a managed wrapper
 * or string. The interop handle is the only managed state, and it is set once by a constructor.
 * Changed handlers go through an event manager into the nested ChangedEvent class, which passes
 * native callbacks on to managed handlers. Equality and hashing use the native handle address, not
 * the managed object reference.
 */
namespace MivaNix {
  using System;
  using System.Runtime.InteropServices;
  public sealed class Image24PlanarColor : ChangedEventShareableBase, IImage, IChangedEvent, Cognex.Rbbt.IObject, IImage24PlanarColorData {
    /// <summary>
    /// The four flag values are distinct single bits (1, 2, 4, 8), so they can be OR-ed together
    /// and tested separately; for example SfSelectedSpaceName | SfColorSpace gives 9, and 9 &amp;
    /// SfCoordinateSpaceTree is 0.
    /// </summary>
    public const long SfSelectedSpaceName = 1;
    public const long SfCoordinateSpaceTree = 2;
    public const long SfPixelFromRootTransform = 4;
    public const long SfColorSpace = 8;
    /// <summary>
    /// Returns the stored handle directly without the null check the other members make, so it
    /// yields null instead of throwing when the field is null; GetHashCode depends on that to raise
    /// its own ObjectDisposedException.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle {
      get {
        return _interopHandle;
      }
    }
    /// <summary>
    /// Holds the extern declarations for the native library. Every entry point returns an
    /// InstanceData status that the caller must check with ThrowIfError before reading any out
    /// parameter. Instance members take the native object pointer as their first argument, and
    /// results come back through out parameters rather than the return value.
    /// </summary>
    private class InteropSupport {
      /// <summary>
      /// Default native construction; the new native instance comes back through the out parameter,
      /// and the return value is only the status.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// Sized native construction; any checks on width and height happen on the native side and
      /// show up as an error status.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Construct_0_int32_t_1_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Construct_0_int32_t_1_int32_t(int width, int height, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The out bool is marshalled as a single byte (I1), matching a one-byte native bool instead
      /// of the default four-byte Win32 BOOL. Without it the managed side would read the wrong
      /// width.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_Allocated")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_Allocated(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_ColorSpace")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_ColorSpace(IntPtr instance, out MivaNix.ImageColorSpaceConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_CoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_CoordinateSpaceTree(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_Height")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_Height(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_PixelFromRootTransform")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_PixelFromRootTransform(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The name comes back as a raw native string pointer, which the property getter decodes with
      /// GetString rather than letting the marshaller convert it.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_SelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_Width")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_Width(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get_ChangedEventSuspended")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Set_ColorSpace")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Set_ColorSpace(IntPtr instance, MivaNix.ImageColorSpaceConstants newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Set_CoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Set_CoordinateSpaceTree(IntPtr instance, IntPtr newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Set_PixelFromRootTransform")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Set_PixelFromRootTransform(IntPtr instance, IntPtr newVal);
      /// <summary>
      /// LPUTF8Str sends the managed string to native code as a null-terminated UTF-8 buffer,
      /// matching the native std::string parameter in the entry point name.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Set_SelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Allocate_0_int32_t_1_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Allocate_0_int32_t_1_int32_t(IntPtr instance, int width, int height);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Copy_0_MivaNix_ImageCopyModeConstantsconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Copy_0_MivaNix_ImageCopyModeConstantsconst_(IntPtr instance, MivaNix.ImageCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_(IntPtr instance, MivaNix.ImageCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// Returns three pixel-memory objects, one for each plane, for the rectangle given by x, y,
      /// width and height, in the requested data mode.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Get24PlanarColorPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage8PixelMemory__ref__6_std_shared_ptr_MivaNix_IImage8PixelMemory__ref__7_std_shared_ptr_MivaNix_IImage8PixelMemory__ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Get24PlanarColorPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage8PixelMemory__ref__6_std_shared_ptr_MivaNix_IImage8PixelMemory__ref__7_std_shared_ptr_MivaNix_IImage8PixelMemory__ref_const_(IntPtr instance, MivaNix.ImageDataModeConstants dataMode, int x, int y, int width, int height, out Cognex.Rbbt.Interop.InstanceData pixelMemory0, out Cognex.Rbbt.Interop.InstanceData pixelMemory1, out Cognex.Rbbt.Interop.InstanceData pixelMemory2);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_GetPixel_0_int32_t_1_int32_t_2_uint8_t_ref__3_uint8_t_ref__4_uint8_t_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_GetPixel_0_int32_t_1_int32_t_2_uint8_t_ref__3_uint8_t_ref__4_uint8_t_ref_const_(IntPtr instance, int x, int y, out byte valPlane0, out byte valPlane1, out byte valPlane2);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_GetPlane_0_MivaNix_ImagePlaneConstantsconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_GetPlane_0_MivaNix_ImagePlaneConstantsconst_(IntPtr instance, MivaNix.ImagePlaneConstants whichPlane, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// Returns the three plane roots through separate out parameters, in plane order 0, 1, 2.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_GetRoots_0_std_shared_ptr_MivaNix_IImage8Root__ref__1_std_shared_ptr_MivaNix_IImage8Root__ref__2_std_shared_ptr_MivaNix_IImage8Root__ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_GetRoots_0_std_shared_ptr_MivaNix_IImage8Root__ref__1_std_shared_ptr_MivaNix_IImage8Root__ref__2_std_shared_ptr_MivaNix_IImage8Root__ref_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData root0, out Cognex.Rbbt.Interop.InstanceData root1, out Cognex.Rbbt.Interop.InstanceData root2);
      /// <summary>
      /// Both space names are sent as UTF-8 strings; the transform maps from fromSpaceName into
      /// toSpaceName, in the argument order the native call expects.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String toSpaceName, [MarshalAs(UnmanagedType.LPUTF8Str)] String fromSpaceName, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_SetPixel_0_int32_t_1_int32_t_2_uint8_t_3_uint8_t_4_uint8_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_SetPixel_0_int32_t_1_int32_t_2_uint8_t_3_uint8_t_4_uint8_t(IntPtr instance, int x, int y, byte valuePlane0, byte valuePlane1, byte valuePlane2);
      /// <summary>
      /// Takes three native root pointers, one for each plane, in the same order that GetRoots
      /// returns them.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_SetRoots_0_std_shared_ptr_MivaNix_IImage8Root__1_std_shared_ptr_MivaNix_IImage8Root__2_std_shared_ptr_MivaNix_IImage8Root_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_SetRoots_0_std_shared_ptr_MivaNix_IImage8Root__1_std_shared_ptr_MivaNix_IImage8Root__2_std_shared_ptr_MivaNix_IImage8Root_(IntPtr instance, IntPtr root0, IntPtr root1, IntPtr root2);
      /// <summary>
      /// Native counterpart of ResumeAndRaiseChangedEvent; it takes only the instance pointer and
      /// returns only a status.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_ResumeAndRaiseChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_SuspendChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_GetTypeMeta_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_ToString_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_ToString_(IntPtr instance, out IntPtr _OutResult_);
      /// <summary>
      /// These four getters are static on the native side: they take no instance pointer and return
      /// the flag values through a long out parameter.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Member_Get_SfSelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Member_Get_SfSelectedSpaceName(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Member_Get_SfCoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Member_Get_SfCoordinateSpaceTree(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Member_Get_SfPixelFromRootTransform")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Member_Get_SfPixelFromRootTransform(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_Member_Get_SfColorSpace")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_Member_Get_SfColorSpace(out long _OutResult_);
      /// <summary>
      /// Links one native Changed subscription to managed handlers. The base class calls Subscribe
      /// and Unsubscribe with a subscriber id, and native callbacks arrive through the stored
      /// delegate.
      /// </summary>
      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
        /// <summary>
        /// The delegate is kept in a field so it stays reachable as long as this object is alive; a
        /// delegate handed to native code as a function pointer must not be garbage collected while
        /// native code can still call it.
        /// </summary>
        private Image24PlanarColorChangedEventCallback callback;
        public ChangedEvent() {
          // Each native callback turns the raw sender and argument instance data into managed
          // objects and then passes them to the base Raise, so handlers see wrappers and never raw
          // InstanceData.
          this.callback = (sender, arg0) => {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
          }
          ;
        }
        /// <summary>
        /// Registers the stored callback with the native event source under the given subscriber id
        /// and passes on the release function pointer from the base class; a failing status throws.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP) {
          InteropSupport.MivaNix_Image24PlanarColor_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        /// <summary>
        /// Removes the native registration for this subscriber id; a failing status throws, as it
        /// does for Subscribe.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
          InteropSupport.MivaNix_Image24PlanarColor_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// Native callback signature: both arguments arrive as raw instance data, and arg0 is marked
      /// Out for marshalling.
      /// </summary>
      public delegate void Image24PlanarColorChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_ChangedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, Image24PlanarColorChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image24PlanarColor_ChangedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image24PlanarColor_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
    }
    /// <summary>
    /// Sole managed state: the wrapper around the native instance. Each guarded member throws
    /// ObjectDisposedException when it is null.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
    public Image24PlanarColor() {
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      Cognex.Rbbt.Interop.InstanceData _interopInstance_;
      // The native object is created first and its status checked before the handle is wrapped, so
      // a failed construction throws and never assigns _interopHandle.
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Construct_(out _interopInstance_);
      _InteropResult_.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_interopInstance_);
    }
    public Image24PlanarColor(int width, int height) {
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      Cognex.Rbbt.Interop.InstanceData _interopInstance_;
      // Width and height go to native code unchanged; a rejected size surfaces as an exception
      // from ThrowIfError, and no handle is stored.
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Construct_0_int32_t_1_int32_t(width, height, out _interopInstance_);
      _InteropResult_.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_interopInstance_);
    }
    /// <summary>
    /// Adopts an existing native handle without a native call or null check. Passing null gives an
    /// object whose guarded members all throw ObjectDisposedException.
    /// </summary>
    internal Image24PlanarColor(Cognex.Rbbt.Interop.InteropHandle handle) {
      _interopHandle = handle;
    }
    /// <summary>
    /// Adding or removing a handler goes through the event manager for this handle instead of a
    /// managed delegate field, so the native event machinery holds the subscription list.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed {
      add {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // The event manager creates or reuses an InteropSupport.ChangedEvent for this handle, and
        // through its Subscribe override the native side starts calling back.
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      remove {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Unsubscribe removes the handler from the manager for this handle; the ChangedEvent
        // Unsubscribe override is the route to the native registration.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }
    public Boolean Allocated {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Boolean returnValue;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // ToHandle(this) gives the native instance pointer; the bool out value can be trusted only
        // after ThrowIfError has not thrown.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_Allocated(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
        _InteropResult_.ThrowIfError();
        return returnValue;
      }
    }
    public MivaNix.ImageColorSpaceConstants ColorSpace {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        MivaNix.ImageColorSpaceConstants returnValue;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // The colour-space enum is marshalled by value both ways, so the native and managed enum
        // layouts must match.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_ColorSpace(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
        _InteropResult_.ThrowIfError();
        return returnValue;
      }
      set {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // The setter writes straight through to native state; nothing is cached on the managed
        // side, so the next get reads back whatever native code stored.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Set_ColorSpace(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _InteropResult_.ThrowIfError();
      }
    }
    public MivaNix.CoordinateSpaceTree CoordinateSpaceTree {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        MivaNix.CoordinateSpaceTree returnValue;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // The tree comes back as raw instance data and is wrapped by GetObject only after the
        // status check, so a failure never produces a wrapper.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_CoordinateSpaceTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _InteropResult_.ThrowIfError();
        returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult_);
        return returnValue;
      }
      set {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // The managed tree is converted back to its native pointer with ToHandle; what a null
        // value does is up to that conversion and the native setter.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Set_CoordinateSpaceTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
        _InteropResult_.ThrowIfError();
      }
    }
    public Int32 Height {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Int32 returnValue;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // Height is read from native state on every access, so it follows any later Allocate call
        // without managed caching.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_Height(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
        _InteropResult_.ThrowIfError();
        return returnValue;
      }
    }
    public MivaNix.ITransform2D PixelFromRootTransform {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        MivaNix.ITransform2D returnValue;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_PixelFromRootTransform(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _InteropResult_.ThrowIfError();
        // The transform is wrapped as the ITransform2D interface, so the concrete managed type
        // depends on what GetObject builds from the native data.
        returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);
        return returnValue;
      }
      set {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // The transform is passed by native pointer; native code decides whether it keeps a
        // reference to that instance or copies it.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Set_PixelFromRootTransform(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
        _InteropResult_.ThrowIfError();
      }
    }
    public String SelectedSpaceName {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        String returnValue;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        IntPtr _OutResult_;
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_SelectedSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _InteropResult_.ThrowIfError();
        // GetString decodes the native string pointer after the status check; the raw pointer is
        // not used after this line.
        returnValue = Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        return returnValue;
      }
      set {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // The marshaller converts value to UTF-8 for the duration of the call; the managed string
        // is not kept afterwards.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Set_SelectedSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
        _InteropResult_.ThrowIfError();
      }
    }
    public Int32 Width {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Int32 returnValue;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        // Width, like Height, is fetched live from native state each time it is read.
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_Width(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
        _InteropResult_.ThrowIfError();
        return returnValue;
      }
    }
    /// <summary>
    /// Reports the native suspension value as an Int32; SuspendChangedEvent and
    /// ResumeAndRaiseChangedEvent are the members that change it.
    /// </summary>
    public override Int32 ChangedEventSuspended {
      get {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        Int32 returnValue;
        Cognex.Rbbt.Interop.InstanceData _InteropResult_;
        _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
        _InteropResult_.ThrowIfError();
        return returnValue;
      }
    }
    /// <summary>
    /// Sets up native pixel storage for the given size on the existing instance; the Allocated,
    /// Width and Height getters read the result from native state afterwards.
    /// </summary>
    public void Allocate(int width, int height) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Allocate_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), width, height);
      _InteropResult_.ThrowIfError();
    }
    /// <summary>
    /// Returns the copy typed as Image24PlanarColor; CopyBase makes the same kind of native copy
    /// request but hands the result back as the IImage interface.
    /// </summary>
    public MivaNix.Image24PlanarColor Copy(MivaNix.ImageCopyModeConstants copyMode) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      MivaNix.Image24PlanarColor returnValue;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Copy_0_MivaNix_ImageCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
      _InteropResult_.ThrowIfError();
      returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image24PlanarColor>(_OutResult_);
      return returnValue;
    }
    /// <summary>
    /// Same flow as Copy, but the result is wrapped as IImage, for callers that work through the
    /// interface.
    /// </summary>
    public MivaNix.IImage CopyBase(MivaNix.ImageCopyModeConstants copyMode) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      MivaNix.IImage returnValue;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
      _InteropResult_.ThrowIfError();
      returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
      return returnValue;
    }
    /// <summary>
    /// All three out parameters are assigned only after ThrowIfError returns. If the native call
    /// fails, the method throws and none of pixelMemory0, pixelMemory1 or pixelMemory2 receives a
    /// value.
    /// </summary>
    public void Get24PlanarColorPixelMemory(MivaNix.ImageDataModeConstants dataMode, int x, int y, int width, int height, out MivaNix.IImage8PixelMemory pixelMemory0, out MivaNix.IImage8PixelMemory pixelMemory1, out MivaNix.IImage8PixelMemory pixelMemory2) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The local suffixes 4, 5 and 6 match the positions of the three out arguments in the native
      // call; each holds the raw data for one plane until it is wrapped.
      Cognex.Rbbt.Interop.InstanceData _OutResult_4;
      Cognex.Rbbt.Interop.InstanceData _OutResult_5;
      Cognex.Rbbt.Interop.InstanceData _OutResult_6;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_Get24PlanarColorPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage8PixelMemory__ref__6_std_shared_ptr_MivaNix_IImage8PixelMemory__ref__7_std_shared_ptr_MivaNix_IImage8PixelMemory__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), dataMode, x, y, width, height, out _OutResult_4, out _OutResult_5, out _OutResult_6);
      _InteropResult_.ThrowIfError();
      pixelMemory0 = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage8PixelMemory>(_OutResult_4);
      pixelMemory1 = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage8PixelMemory>(_OutResult_5);
      pixelMemory2 = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage8PixelMemory>(_OutResult_6);
    }
    /// <summary>
    /// The three plane bytes are marshalled straight into the caller's out variables, with no
    /// managed wrapping; any bounds check on x and y happens natively and shows up as a thrown
    /// error.
    /// </summary>
    public void GetPixel(int x, int y, out byte valPlane0, out byte valPlane1, out byte valPlane2) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_GetPixel_0_int32_t_1_int32_t_2_uint8_t_ref__3_uint8_t_ref__4_uint8_t_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, out valPlane0, out valPlane1, out valPlane2);
      _InteropResult_.ThrowIfError();
    }
    /// <summary>
    /// Returns one plane, chosen by whichPlane, wrapped as a single-plane Image8Grey built from the
    /// native result.
    /// </summary>
    public MivaNix.Image8Grey GetPlane(MivaNix.ImagePlaneConstants whichPlane) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      MivaNix.Image8Grey returnValue;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_GetPlane_0_MivaNix_ImagePlaneConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), whichPlane, out _OutResult_);
      _InteropResult_.ThrowIfError();
      returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image8Grey>(_OutResult_);
      return returnValue;
    }
    /// <summary>
    /// Wraps the three returned roots in the same plane order 0, 1, 2, after a single status check
    /// covering all three.
    /// </summary>
    public void GetRoots(out MivaNix.IImage8Root root0, out MivaNix.IImage8Root root1, out MivaNix.IImage8Root root2) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _OutResult_3;
      Cognex.Rbbt.Interop.InstanceData _OutResult_4;
      Cognex.Rbbt.Interop.InstanceData _OutResult_5;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_GetRoots_0_std_shared_ptr_MivaNix_IImage8Root__ref__1_std_shared_ptr_MivaNix_IImage8Root__ref__2_std_shared_ptr_MivaNix_IImage8Root__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_3, out _OutResult_4, out _OutResult_5);
      _InteropResult_.ThrowIfError();
      root0 = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage8Root>(_OutResult_3);
      root1 = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage8Root>(_OutResult_4);
      root2 = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage8Root>(_OutResult_5);
    }
    /// <summary>
    /// Both names are passed unchecked; an unknown name or an unreachable pair shows up as an
    /// exception from ThrowIfError.
    /// </summary>
    public MivaNix.ITransform2D GetTransform(String toSpaceName, String fromSpaceName) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      MivaNix.ITransform2D returnValue;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), toSpaceName, fromSpaceName, out _OutResult_);
      _InteropResult_.ThrowIfError();
      returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);
      return returnValue;
    }
    /// <summary>
    /// Writes one byte to each plane at (x, y) in a single native call, so the three planes are
    /// updated together, with no separate managed call per plane.
    /// </summary>
    public void SetPixel(int x, int y, byte valuePlane0, byte valuePlane1, byte valuePlane2) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_SetPixel_0_int32_t_1_int32_t_2_uint8_t_3_uint8_t_4_uint8_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, valuePlane0, valuePlane1, valuePlane2);
      _InteropResult_.ThrowIfError();
    }
    /// <summary>
    /// Each root is converted to its native pointer before the call; the three are handed over in
    /// plane order matching GetRoots.
    /// </summary>
    public void SetRoots(MivaNix.IImage8Root root0, MivaNix.IImage8Root root1, MivaNix.IImage8Root root2) {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_SetRoots_0_std_shared_ptr_MivaNix_IImage8Root__1_std_shared_ptr_MivaNix_IImage8Root__2_std_shared_ptr_MivaNix_IImage8Root_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(root0), Cognex.Rbbt.Interop.Conversion.ToHandle(root1), Cognex.Rbbt.Interop.Conversion.ToHandle(root2));
      _InteropResult_.ThrowIfError();
    }
    /// <summary>
    /// Counterpart of SuspendChangedEvent; the native side resumes Changed notifications and raises
    /// the event.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent() {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _InteropResult_.ThrowIfError();
    }
    /// <summary>
    /// Suspends native Changed notifications; call ResumeAndRaiseChangedEvent afterwards so
    /// notifications are resumed.
    /// </summary>
    public override void SuspendChangedEvent() {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _InteropResult_.ThrowIfError();
    }
    public override MivaNix.Meta.TypeMeta GetTypeMeta() {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      MivaNix.Meta.TypeMeta returnValue;
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      // Type metadata is built natively and wrapped as a managed TypeMeta after the status check.
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
      return returnValue;
    }
    /// <summary>
    /// Unlike the default object.ToString, this throws ObjectDisposedException when the handle is
    /// null, and the text comes from native code.
    /// </summary>
    public override String ToString() {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      String returnValue;
      Cognex.Rbbt.Interop.InstanceData _InteropResult_;
      IntPtr _OutResult_;
      _InteropResult_ = InteropSupport.MivaNix_Image24PlanarColor_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      returnValue = Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
      return returnValue;
    }
    public override int GetHashCode() {
      // Uses the Handle property, which does not throw itself, so this method raises the
      // ObjectDisposedException for a missing handle.
      if (Handle == null)
      {
        throw new System.ObjectDisposedException("Handle");
      }
      // The hash comes from the native address, so every wrapper over the same native object
      // hashes the same, which keeps it consistent with Equals.
      return Handle.Address.GetHashCode();
    }
    /// <summary>
    /// Two wrappers count as equal when both are of this type and their native handle addresses
    /// match, so two wrappers over the same native image compare equal even if they are
    /// distinct managed objects. A null argument returns false before any handle is touched.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null)
      {
        return false;
      }
      MivaNix.Image24PlanarColor other = obj as MivaNix.Image24PlanarColor;
      if ((object)other == null)
      {
        return false;
      }
      // The hash comparison quickly rejects most non-matching pairs before the address comparison
      // decides. Both GetHashCode calls throw ObjectDisposedException if either handle is null.
      return (other.GetHashCode() == GetHashCode()) && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(MivaNix.Image24PlanarColor a, MivaNix.Image24PlanarColor b) {
      // The casts to object skip this overloaded operator and avoid infinite recursion; two nulls
      // compare equal, and null against non-null gives false.
      if ((object)a == null)
      {
        return (object)b == null;
      }
      // Delegates to Equals, so a non-null a against a null b returns false through the null check
      // there.
      return a.Equals(b);
    }
    public static bool operator !=(MivaNix.Image24PlanarColor a, MivaNix.Image24PlanarColor b) {
      // Defined as the exact negation of ==, so the null and handle-address rules stay the same in
      // both operators.
      return !(a == b);
    }
  }
}
