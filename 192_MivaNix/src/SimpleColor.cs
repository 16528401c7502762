/*
 * Wraps a color whose data lives in native code: a color-space selector, three double planes, a
 * name, a selected flag and a read-only Color32 value, each exposed as a .NET property that
 * forwards to a function exported from MivaNix.Core.ffi.dll. Each wrapper holds one InteropHandle.
 * Every member that calls into the library first throws ObjectDisposedException if that handle is
 * null, then turns itself into a raw pointer with Conversion.ToHandle, makes the call, and checks
 * the returned status with ThrowIfError before using any out value. Change notification is native
 * too: the Changed event registers a callback through EventManager and the nested ChangedEvent
 * adapter, and suspend/resume calls are forwarded as they are. Hashing, Equals and the equality
 * operators compare native addresses, not color values.
 */
using System;

using Cognex.Rbbt.Interop;

namespace MivaNix
{

  /// <summary>
  /// Sealed, so a subclass cannot change the address-based Equals and GetHashCode. The
  /// changed-event members marked override below fill in the contract inherited from
  /// ChangedEventShareableBase.
  /// </summary>
  public sealed class SimpleColor : ChangedEventShareableBase, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// This is the only managed-side state, and no color value is cached beside it. A null value
    /// makes every native-calling member throw ObjectDisposedException("Handle"), while the Handle
    /// property simply returns it.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    /// Holds the P/Invoke entry points. Each returns an InstanceData status that the caller must
    /// pass through ThrowIfError, and results come back through out parameters. ExactSpelling =
    /// false lets the runtime also try character-set-suffixed variants of each entry name when
    /// binding.
    /// </summary>
    private class InteropSupport
    {
      /// <summary>
      /// The new native instance is delivered through _OutResult_, while the return value is only
      /// the status to check.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Construct_0_MivaNix_ImageColorSpaceConstants(ImageColorSpaceConstants space, [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);

      /// <summary>
      /// Constructor export taking the space and then the three plane values in plane order.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Construct_0_MivaNix_ImageColorSpaceConstants_1_double_2_double_3_double(ImageColorSpaceConstants space, double plane0, double plane1, double plane2, [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_ColorSpace([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out ImageColorSpaceConstants _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_Plane0([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_Plane1([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_Plane2([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_ColorValue([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out Color32 _OutResult_);

      /// <summary>
      /// Produces a native string pointer rather than a managed string, and the Name getter
      /// converts it with Conversion.GetString.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_Name([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);

      /// <summary>
      /// UnmanagedType.I1 marshals the bool as a single byte, so the native side must write exactly
      /// one byte here. The same rule applies to Set_Selected.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_Selected([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Get_ChangedEventSuspended([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Set_ColorSpace([System.Runtime.InteropServices.In] IntPtr instance, ImageColorSpaceConstants newValue);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Set_Plane0([System.Runtime.InteropServices.In] IntPtr instance, double newValue);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Set_Plane1([System.Runtime.InteropServices.In] IntPtr instance, double newValue);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Set_Plane2([System.Runtime.InteropServices.In] IntPtr instance, double newValue);

      /// <summary>
      /// LPUTF8Str marshals newValue as a null-terminated UTF-8 buffer for the duration of the
      /// call.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Set_Name([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)][System.Runtime.InteropServices.In] string newValue);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Set_Selected([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

      /// <summary>
      /// Takes two raw instance pointers, the target first and the source second.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_SetFromSimpleColor_0_const_MivaNix_SimpleColor_ref_([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.In] IntPtr newColor);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_ResumeAndRaiseChangedEvent_([System.Runtime.InteropServices.In] IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_SuspendChangedEvent_([System.Runtime.InteropServices.In] IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_GetTypeMeta_const_([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_ToString_([System.Runtime.InteropServices.In] IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);

      /// <summary>
      /// These static queries take no instance pointer. Each produces a long through its out
      /// parameter for the member of the matching name.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Member_Get_SfColorSpace([System.Runtime.InteropServices.Out] out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Member_Get_SfPlane0([System.Runtime.InteropServices.Out] out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Member_Get_SfPlane1([System.Runtime.InteropServices.Out] out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Member_Get_SfPlane2([System.Runtime.InteropServices.Out] out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Member_Get_SfName([System.Runtime.InteropServices.Out] out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_Member_Get_SfSelected([System.Runtime.InteropServices.Out] out long _OutResult_);

      /// <summary>
      /// The callback delegate is marshaled to a native function pointer under subscriberId.
      /// releaseGCHandle is handed over as a second pointer together with it.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_ChangedEvent_Subscribe([System.Runtime.InteropServices.In] IntPtr instance, long subscriberId, SimpleColorChangedEventCallback callback, [System.Runtime.InteropServices.In] IntPtr releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", ExactSpelling = false)]
      public static extern InstanceData MivaNix_SimpleColor_ChangedEvent_Unsubscribe([System.Runtime.InteropServices.In] IntPtr instance, long subscriberId);

      /// <summary>
      /// This adapter is the handler type named in the Changed add accessor's
      /// EventManager.Subscribe call. It turns native change callbacks into Raise calls on
      /// InteropEventHandler.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable while this ChangedEvent object lives.
        /// A delegate marshaled to native code as a function pointer must stay reachable for as
        /// long as native code may call it.
        /// </summary>
        private SimpleColorChangedEventCallback callback;

        public ChangedEvent()
        {
          // Native code supplies sender and argument as InstanceData. Both are mapped back with
          // Conversion.GetObject before raising, so handlers see the sender as object and the
          // argument as ChangedEventArgs.
          callback = delegate (InstanceData sender, InstanceData arg0)
          {
            Raise(
              Conversion.GetObject<object>(sender),
              Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }

        /// <summary>
        /// Passes the stored callback rather than a new delegate, so every subscription from this
        /// adapter uses the same reachable instance. A native failure becomes an exception instead
        /// of a silently missing subscription.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_SimpleColor_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Uses the same subscriberId given to Subscribe, so the native side can find the
        /// registration to drop.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_SimpleColor_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Signature that native code calls on change. Both parameters are instance descriptors that
      /// the callback converts to managed objects.
      /// </summary>
      public delegate void SimpleColorChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
    }

    /// <summary>
    /// ThrowIfError runs before _interopHandle is assigned. If native construction fails, the
    /// constructor throws and no wrapper is returned.
    /// </summary>
    public SimpleColor(ImageColorSpaceConstants space)
    {
      {
        InstanceData _OutResultHandle_;
        var _result__ = InteropSupport.MivaNix_SimpleColor_Construct_0_MivaNix_ImageColorSpaceConstants(space, out _OutResultHandle_);
        _result__.ThrowIfError();
        _interopHandle = new InteropHandle(_OutResultHandle_);
      }
    }
    /// <summary>
    /// Same sequence as the single-argument constructor, with the initial plane values passed
    /// straight to the native constructor.
    /// </summary>
    public SimpleColor(ImageColorSpaceConstants space, double plane0, double plane1, double plane2)
    {
      {
        InstanceData _OutResultHandle_;
        var _result__ = InteropSupport.MivaNix_SimpleColor_Construct_0_MivaNix_ImageColorSpaceConstants_1_double_2_double_3_double(space, plane0, plane1, plane2, out _OutResultHandle_);
        _result__.ThrowIfError();
        _interopHandle = new InteropHandle(_OutResultHandle_);
      }
    }
    /// <summary>
    /// Adopts an existing InteropHandle without calling a constructor export. The handle is stored
    /// without a check, so passing null yields a wrapper on which every native-calling member
    /// throws ObjectDisposedException.
    /// </summary>
    internal SimpleColor(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// Both accessors key the registration on this.Handle with the fixed subscriber id 0L. This
    /// class keeps no handler list of its own, so adding and removing are entirely EventManager's
    /// job.
    /// </summary>
    public override event System.EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
      }
    }

    /// <summary>
    /// Each get and set is a native round trip with nothing cached here. A change made through
    /// another wrapper of the same native address is therefore visible on the next read.
    /// </summary>
    public ImageColorSpaceConstants ColorSpace
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          ImageColorSpaceConstants _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_ColorSpace(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_SimpleColor_Set_ColorSpace(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// No range check is applied here. Which plane values are acceptable is left to the native
    /// setter, and any failure it reports surfaces as an exception from ThrowIfError.
    /// </summary>
    public double Plane0
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          double _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_Plane0(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_SimpleColor_Set_Plane0(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Same pattern as Plane0: a native read or write on every access.
    /// </summary>
    public double Plane1
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          double _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_Plane1(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_SimpleColor_Set_Plane1(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Same pattern as Plane0, for the third plane.
    /// </summary>
    public double Plane2
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          double _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_Plane2(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_SimpleColor_Set_Plane2(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Read-only in this wrapper. Each read asks the native side again and returns the Color32
    /// filled through the out parameter.
    /// </summary>
    public Color32 ColorValue
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          Color32 _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_ColorValue(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
    }
    /// <summary>
    /// The getter allocates a fresh managed string from the native pointer on every read. The
    /// setter sends value as UTF-8 through the LPUTF8Str marshaling of Set_Name.
    /// </summary>
    public string Name
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          IntPtr _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_Name(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return Conversion.GetString(_OutResultHandle_);
        }
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_SimpleColor_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Crosses the boundary as a one-byte bool in both directions, matching the I1 marshaling on
    /// both externs.
    /// </summary>
    public bool Selected
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          bool _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_Selected(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_SimpleColor_Set_Selected(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Overrides the base member with the native value as an int. It has no setter, and nothing in
    /// this class assigns it directly.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        {
          int _OutResultHandle_;
          var _result__ = InteropSupport.MivaNix_SimpleColor_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResultHandle_);
          _result__.ThrowIfError();
          return _OutResultHandle_;
        }
      }
    }
    /// <summary>
    /// Only this wrapper's handle is tested for null. newColor goes to Conversion.ToHandle without
    /// a check here, and the copy itself is done natively.
    /// </summary>
    public void SetFromSimpleColor(SimpleColor newColor)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_SimpleColor_SetFromSimpleColor_0_const_MivaNix_SimpleColor_ref_(Conversion.ToHandle(this), Conversion.ToHandle(newColor)).ThrowIfError();
    }
    /// <summary>
    /// Forwarded to native code, which decides how suspension ends and when Changed is raised.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_SimpleColor_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    /// <summary>
    /// Only forwards the request. The resulting state can be read back through
    /// ChangedEventSuspended.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_SimpleColor_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    /// <summary>
    /// The native call produces an instance descriptor, and Conversion.GetObject maps it to a
    /// managed TypeMeta.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      {
        InstanceData _OutResultHandle_;
        var _result__ = InteropSupport.MivaNix_SimpleColor_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResultHandle_);
        _result__.ThrowIfError();
        return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResultHandle_);
      }
    }
    /// <summary>
    /// Unlike Object.ToString, this throws ObjectDisposedException when the handle is null. String
    /// interpolation or logging of such a wrapper therefore throws instead of printing.
    /// </summary>
    public override string ToString()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      {
        IntPtr _OutResultHandle_;
        var _result__ = InteropSupport.MivaNix_SimpleColor_ToString_(Conversion.ToHandle(this), out _OutResultHandle_);
        _result__.ThrowIfError();
        return Conversion.GetString(_OutResultHandle_);
      }
    }
    /// <summary>
    /// SfColorSpace through SfSelected are distinct powers of two (1, 2, 4, 8, 16, 32), one for
    /// each settable property, so they can be OR-ed without overlap. For example, SfPlane0 | SfName
    /// is 2 | 16 = 18.
    /// </summary>
    public const long SfColorSpace = 1L;

    public const long SfPlane0 = 2L;

    public const long SfPlane1 = 4L;

    public const long SfPlane2 = 8L;

    public const long SfName = 16L;

    public const long SfSelected = 32L;

    /// <summary>
    /// Returns the field without the null check used elsewhere, so it yields null instead of
    /// throwing. GetHashCode relies on that to detect the null state.
    /// </summary>
    public override IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }

    /// <summary>
    /// Derived only from the native address, so two wrappers of the same native instance hash
    /// alike. A wrapper whose Handle is null throws instead of producing a hash.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle == null)
        throw new ObjectDisposedException("Handle");

      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Equality is decided by comparing native addresses, so two distinct native colors with
    /// identical planes and name are unequal, while two wrappers sharing one native address are
    /// equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      // A null obj, or an object of another type, gives false without touching either handle.
      if (!(obj is SimpleColor other)) return false;
      // The hash comparison is a quick pre-check, and the addresses are then compared directly. If
      // either side's Handle is null, GetHashCode throws ObjectDisposedException rather than this
      // returning false.
      return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
    }

    public static bool operator ==(SimpleColor a, SimpleColor b)
    {
      // The casts to object keep the null tests from re-entering this operator. Two nulls are
      // equal, and a non-null a against a null b reaches Equals, which returns false.
      if ((object)a == null) return ((object)b == null);
      return a.Equals(b);
    }

    public static bool operator !=(SimpleColor a, SimpleColor b)
    {
      // Defined in terms of ==, so the two operators cannot disagree.
      return !(a == b);
    }
  }

}
