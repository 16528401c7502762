/*
 * Wraps a native pixel-map image operator so that managed code can configure it, run it on an
 * image and listen for its change notifications. The managed object holds only an interop handle.
 * Every property, method and event accessor first rejects a null handle with
 * ObjectDisposedException, then calls a matching P/Invoke entry point in the nested InteropSupport
 * class, turns the returned InstanceData into an exception with ThrowIfError, and converts any out
 * result back into a managed value or wrapper with Conversion. Changed-event subscriptions go
 * through EventManager into the nested ChangedEvent class, which registers a native callback and
 * re-raises native notifications as managed events.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Text;
using MivaNix.Meta;
using MivaNix;
using System.Runtime.InteropServices;

namespace MivaNix.ImageProcessing
{
  /// <summary>
  /// Sealed, so every member here is the final implementation; it fulfils both the shared
  /// changed-event base contract and the one-image operator interface by forwarding to the native
  /// instance.
  /// </summary>
  public sealed class IPOneImagePixelMap : ChangedEventShareableBase, IIPOneImageOperator
  {
      /// <summary>
      /// The only per-instance state. A null value makes every member below throw
      /// ObjectDisposedException, and the internal constructor stores whatever handle it is given,
      /// including null.
      /// </summary>
      private InteropHandle _interopHandle = null;
      /// <summary>
      /// GetHashCode and Equals read the native address through this property rather than through
      /// the field, so both see the same handle as the other members.
      /// </summary>
      public override IInteropHandle Handle { get { return _interopHandle; } }

      /// <summary>
      /// The values are distinct powers of two, so they can be OR-ed into one bit mask without
      /// collisions; for example SfEnabled | SfGetMap is 5 and SfGetPlane0Map | SfGetPlane2Map is
      /// 40.
      /// </summary>
      public const long SfEnabled = 1L;
      public const long SfOperatorName = 2L;
      public const long SfGetMap = 4L;
      public const long SfGetPlane0Map = 8L;
      public const long SfGetPlane1Map = 16L;
      public const long SfGetPlane2Map = 32L;

      /// <summary>
      /// Groups the native entry points. Each one returns an InstanceData that reports a native
      /// error, which callers turn into an exception with ThrowIfError. Any real result comes back
      /// through the out parameter, or through no parameter at all for setters.
      /// </summary>
      private class InteropSupport
      {
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Construct_(out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Get_Enabled(System.IntPtr instance, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Get_OperatorName(System.IntPtr instance, out System.IntPtr _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
        public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Set_Enabled(System.IntPtr instance, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Set_OperatorName(System.IntPtr instance, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string newVal);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_CreateGraphics_0_MivaNix_Color32const_(System.IntPtr instance, MivaNix.Color32 color, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_CreatePlanarGraphics_0_MivaNix_Color32_1_int32_tconst_(System.IntPtr instance, MivaNix.Color32 color, int plane, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, RegionModeConstants regionMode, System.IntPtr region, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_GetMap_const_(System.IntPtr instance, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_GetPlane0Map_const_(System.IntPtr instance, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_GetPlane1Map_const_(System.IntPtr instance, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_GetPlane2Map_const_(System.IntPtr instance, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_SetMap_0_std_shared_ptr_MivaNix_UInt8Collection_(System.IntPtr instance, System.IntPtr value);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_SetPlane0Map_0_std_shared_ptr_MivaNix_UInt8Collection_(System.IntPtr instance, System.IntPtr value);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_SetPlane1Map_0_std_shared_ptr_MivaNix_UInt8Collection_(System.IntPtr instance, System.IntPtr value);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_SetPlane2Map_0_std_shared_ptr_MivaNix_UInt8Collection_(System.IntPtr instance, System.IntPtr value);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_SuspendChangedEvent_(System.IntPtr instance);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
        [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Member_Get_SfEnabled(out long _OutResult_);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Member_Get_SfOperatorName(out long _OutResult_);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Member_Get_SfGetMap(out long _OutResult_);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Member_Get_SfGetPlane0Map(out long _OutResult_);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Member_Get_SfGetPlane1Map(out long _OutResult_);
      [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
      public static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_Member_Get_SfGetPlane2Map(out long _OutResult_);

          /// <summary>
          /// The Cdecl convention and the parameter layout must match the function pointer type
          /// that the native subscribe call expects, or the callback would corrupt the stack when
          /// native code invokes it.
          /// </summary>
          [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
          public delegate void IPOneImagePixelMapChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

          /// <summary>
          /// Created by EventManager through its type argument, which then calls Subscribe and
          /// Unsubscribe with the event source handle and a subscriber id. Each instance owns one
          /// native callback.
          /// </summary>
          internal class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
          {
              /// <summary>
              /// Kept in a field so that the delegate stays reachable for as long as this handler
              /// object lives. If the delegate were collected while native code still held its
              /// function pointer, the next notification would call freed memory.
              /// </summary>
              private IPOneImagePixelMapChangedEventCallback callback;

              public ChangedEvent()
              {
                  // Converts the native sender and argument handles into managed objects before
                  // calling Raise, so managed handlers never see raw InstanceData.
                  callback = (InstanceData sender, InstanceData arg0) =>
                  {
                      Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                  };
              }

              [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
              private static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPOneImagePixelMapChangedEventCallback callback, IntPtr releaseGCHandle);

              [DllImport("MivaNix.ImageProcessing.ffi.dll"), ]
              private static extern InstanceData MivaNix_ImageProcessing_IPOneImagePixelMap_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

              /// <summary>
              /// Passes the native release function pointer through unchanged, so native code can
              /// free the GC handle it receives when the subscription ends. A native failure
              /// becomes an exception here.
              /// </summary>
              protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
              {
                  MivaNix_ImageProcessing_IPOneImagePixelMap_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
              }

              /// <summary>
              /// Native code identifies the subscription to remove by the owner handle and
              /// subscriber id, so these must match the values used in Subscribe.
              /// </summary>
              protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
              {
                  MivaNix_ImageProcessing_IPOneImagePixelMap_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
              }
          }
      }

    /// <summary>
    ///  Creates a new pixel map operator backed by a native instance.
    /// </summary>
    public IPOneImagePixelMap()
    {
      // The error is checked before the result is wrapped, so a failed native construction throws
      // and no InteropHandle is created.
      InstanceData _exception_;
      InstanceData _result_;
      _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Construct_(out _result_);
      _exception_.ThrowIfError();
      _interopHandle = new InteropHandle(_result_);
    }

    /// <summary>
    /// This constructor exists to support the construction of full client-side proxies.
    /// It is never called for server-side, in-process objects, and is not meant to be
    /// called by applications directly.
    /// </summary>
    /// <param name="handle"></param>
    internal IPOneImagePixelMap(InteropHandle handle)
    {
      // Adopts an existing native object without calling native code, so the resulting wrapper
      // refers to the same native instance as whoever supplied the handle.
      _interopHandle = handle;
    }


    /// <summary>
    ///  Occurs when an object is created, is deleted, or has a change in one of its
    ///  properties.
    /// </summary>
    /// <value>
    ///  The handler(s) to add.
    /// </value>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      // Subscribers are registered with EventManager under this object's handle and subscriber id
      // 0. The same id is used again in remove.
      add
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException("Handle");
        }

        EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException("Handle");
        }

        // Removes the handler under the same handle and id 0 used by add. If the id were
        // different, EventManager would not find the subscription.
        EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
      }
    }

    /// <summary>
    ///  Gets/sets the operator's enabled state.
    /// </summary>
    /// <returns>
    ///  The operator's enabled state.
    /// </returns>
    public bool Enabled
    {
      get
      {
        // Each member starts with the same null-handle guard, so a wrapper without a native object
        // fails fast before any P/Invoke call.
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException("Handle");
        }
        bool _result_;
        // The cast to IObject selects the conversion that extracts this object's native pointer.
        // The value is read from native code on every access and is never cached on the managed
        // side.
        InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Get_Enabled(Conversion.ToHandle((IObject)this), out _result_).ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException("Handle");
        }

        InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Set_Enabled(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///  You can use this string to associate meaningful descriptions with
    ///  operator instances.
    /// </summary>
    /// <returns>
    ///  The OperatorName to set.
    /// </returns>
    public string OperatorName
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException("Handle");
        }
        System.IntPtr _result_;
        InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Get_OperatorName(Conversion.ToHandle((IObject)this), out _result_).ThrowIfError();
        // The native pointer is converted into a managed string on each read, so two reads return
        // separate string instances.
        return Conversion.GetString(_result_);
      }
      set
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException("Handle");
        }

        // The string is passed as-is. The LPWStr marshalling copies it for the duration of the
        // call, and no validation of the name happens on the managed side.
        InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Set_OperatorName(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

      /// <summary>
      ///  Gets the current ChangedEvent suspend count.
      /// </summary>
      ///
      /// <include file='MivaNix.Core.IObject.xml' path='docs/members[@name="EventClasses_Common"]/GetChangedEventSuspendedMethod/doc/*'/>
      ///
      public override int ChangedEventSuspended
      {
          get
          {
              if (_interopHandle == null)
              {
                  throw new System.ObjectDisposedException("Handle");
              }
              int _result_;
              // The count is read live from the native object, so it reflects SuspendChangedEvent
              // and ResumeAndRaiseChangedEvent calls made through any wrapper that shares the same
              // native instance.
              InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out _result_).ThrowIfError();
              return _result_;
          }
      }

      /// <summary>
      ///  Allocates and initializes an icon shape that represents this operator. The
      ///  caller takes ownership of the newly created icon.
      /// </summary>
      ///
      /// <include file='MivaNix.ImageProcessing.IIPOneImageOperator.xml' path='docs/members[@name="IIPOneImageOperator_Common"]/CreateGraphicsMethod/doc/*'/>
      ///
      public CompositeShape CreateGraphics(Color32 color)
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          InstanceData _exception_;
          InstanceData _result_;
          // The color is passed by value. The error is checked first, and only then is the
          // returned handle wrapped as a CompositeShape.
          _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_CreateGraphics_0_MivaNix_Color32const_(Conversion.ToHandle((IObject)this), color, out _result_);
          _exception_.ThrowIfError();
          return Conversion.GetObject<CompositeShape>(_result_);
      }

      /// <summary>
      ///  Allocates and initializes a planar icon shape that represents this
      ///  operator. The caller takes ownership of the newly created icon.
      /// </summary>
      ///
      /// <include file='MivaNix.ImageProcessing.IIPOneImageOperator.xml' path='docs/members[@name="IIPOneImageOperator_Common"]/CreatePlanarGraphicsMethod/doc/*'/>
      ///
      public CompositeShape CreatePlanarGraphics(Color32 color, int plane)
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          InstanceData _exception_;
          InstanceData _result_;
          // The plane index is forwarded unchanged with no range check here, so an out-of-range
          // plane reaches native code and is only reported back if native code returns an error.
          _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_CreatePlanarGraphics_0_MivaNix_Color32_1_int32_tconst_(Conversion.ToHandle((IObject)this), color, plane, out _result_);
          _exception_.ThrowIfError();
          return Conversion.GetObject<CompositeShape>(_result_);
      }

      /// <summary>
      ///  Execute the operation on the specified Image image/region. If Enabled is
      ///  <b>false</b> or the operator is disabled due to its resource management the
      ///  result image will be shallow copy of the input image.
      /// </summary>
      ///
      /// <include file='MivaNix.ImageProcessing.IIPOneImageOperator.xml' path='docs/members[@name="IIPOneImageOperator_Common"]/ExecuteMethod/doc/*'/>
      ///
      ///
      /// <include file='MivaNix.ImageProcessing.IIPOneImageOperator.xml' path='docs/members[@name="IIPOneImageOperator_Common"]/ExecuteMethodC#/doc/*'/>
      ///
      public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          InstanceData _exception_;
          InstanceData _result_;
          // The input image and region are turned into native pointers through their wrappers, and
          // the mode is passed as-is. The result is wrapped as an IImage only after the error
          // check succeeds.
          _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)inputImage), regionMode, Conversion.ToHandle((IObject)region), out _result_);
          _exception_.ThrowIfError();
          return Conversion.GetObject<IImage>(_result_);
      }

      /// <summary>
      ///  Indicates the parameter that is used during run-time operation.
      /// </summary>
      ///
      /// <returns>
      ///  The value of the Map parameter.
      /// </returns>
      public UInt8Collection GetMap()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData _exception_;
            InstanceData _result_;
            // Returns the wrapper that Conversion builds from the native result. The error check
            // comes first, so a failed read throws instead of returning a wrapper around an
            // invalid handle.
            _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_GetMap_const_(Conversion.ToHandle((IObject)this), out _result_);
            _exception_.ThrowIfError();
            return Conversion.GetObject<UInt8Collection>(_result_);
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <returns>
        ///  The value of the Plane0Map parameter.
        /// </returns>
        public UInt8Collection GetPlane0Map()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData _exception_;
            InstanceData _result_;
            // Follows the same pattern as GetMap but reads the plane 0 parameter through its own
            // entry point. Plane 1 and plane 2 below differ only in the entry point they call.
            _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_GetPlane0Map_const_(Conversion.ToHandle((IObject)this), out _result_);
            _exception_.ThrowIfError();
            return Conversion.GetObject<UInt8Collection>(_result_);
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <returns>
        ///  The value of the Plane1Map parameter.
        /// </returns>
        public UInt8Collection GetPlane1Map()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData _exception_;
            InstanceData _result_;
            _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_GetPlane1Map_const_(Conversion.ToHandle((IObject)this), out _result_);
            _exception_.ThrowIfError();
            return Conversion.GetObject<UInt8Collection>(_result_);
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <returns>
        ///  The value of the Plane2Map parameter.
        /// </returns>
        public UInt8Collection GetPlane2Map()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData _exception_;
            InstanceData _result_;
            _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_GetPlane2Map_const_(Conversion.ToHandle((IObject)this), out _result_);
            _exception_.ThrowIfError();
            return Conversion.GetObject<UInt8Collection>(_result_);
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <param name='value'>
        ///  The value to set for the Map parameter.
        /// </param>
        public void SetMap(UInt8Collection value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Passes the native pointer of the supplied collection, so the native operator
            // receives that native object and not a managed copy. A native failure surfaces as an
            // exception.
            InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_SetMap_0_std_shared_ptr_MivaNix_UInt8Collection_(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <param name='value'>
        ///  The value to set for the Plane0Map parameter.
        /// </param>
        public void SetPlane0Map(UInt8Collection value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Same as SetMap but stores the collection as the plane 0 parameter. The plane 1 and
            // plane 2 setters below work the same way.
            InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_SetPlane0Map_0_std_shared_ptr_MivaNix_UInt8Collection_(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <param name='value'>
        ///  The value to set for the Plane1Map parameter.
        /// </param>
        public void SetPlane1Map(UInt8Collection value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_SetPlane1Map_0_std_shared_ptr_MivaNix_UInt8Collection_(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
        }
        /// <summary>
        ///  Indicates the parameter that is used during run-time operation.
        /// </summary>
        ///
        /// <param name='value'>
        ///  The value to set for the Plane2Map parameter.
        /// </param>
        public void SetPlane2Map(UInt8Collection value)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_SetPlane2Map_0_std_shared_ptr_MivaNix_UInt8Collection_(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
        }

      /// <summary>
      ///  Resumes raising of ChangedEvent and raises it once if at least one
      ///  notification was held back by SuspendChangedEvent().
      /// </summary>
      ///
      /// <include file='MivaNix.Core.IObject.xml' path='docs/members[@name="EventClasses_Common"]/ResumeAndRaiseChangedEventMethod/doc/*'/>
      ///
      /// <include file='MivaNix.ImageProcessing.IPOneImagePixelMap.xml' path='//*[@name="SuspendChangedEvent_Related"]'/>
      ///
      public override void ResumeAndRaiseChangedEvent()
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          // Pairs with SuspendChangedEvent. A caller that makes several changes can suspend first,
          // change the parameters and then call this method, so that native code raises a single
          // Changed notification at the end instead of one per change.
          InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
      }

      /// <summary>
      ///  Suspends raising of ChangedEvent. The events will be held back until
      ///  ResumeAndRaiseChangedEvent() is called.
      /// </summary>
      ///
      /// <include file='MivaNix.Core.IObject.xml' path='docs/members[@name="EventClasses_Common"]/SuspendChangedEventMethod/doc/*'/>
      ///
      public override void SuspendChangedEvent()
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          // The suspension state lives in the native object and can be read back through
          // ChangedEventSuspended. Changed notifications stay held back until
          // ResumeAndRaiseChangedEvent is called.
          InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_SuspendChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
      }

      /// <summary>
      ///  Gets object meta-information, such as additional documentation and
      ///  additional safe point list.
      /// </summary>
      ///
      public override TypeMeta GetTypeMeta()
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          InstanceData _exception_;
          InstanceData _result_;
          // The meta object comes from native code and is wrapped through Conversion only after
          // the error check succeeds.
          _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out _result_);
          _exception_.ThrowIfError();
          return Conversion.GetObject<TypeMeta>(_result_);
      }

      public override string ToString()
      {
          if (_interopHandle == null)
          {
              throw new System.ObjectDisposedException("Handle");
          }
          InstanceData _exception_;
          System.IntPtr _result_;
          // The text comes from native code. Because the null-handle guard runs first, ToString
          // throws on a wrapper without a native object instead of returning a placeholder, which
          // also affects string formatting and debugger display of such a wrapper.
          _exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImagePixelMap_ToString_(Conversion.ToHandle((IObject)this), out _result_);
          _exception_.ThrowIfError();
          return Conversion.GetString(_result_);
      }

      public override int GetHashCode()
    {
      // The hash is derived only from the native address, so two wrappers around the same native
      // object hash alike. A null handle throws here instead of returning a value.
      if (Handle == null) { throw new ObjectDisposedException("Handle"); }
      return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      // The pattern match returns false for null and for objects of any other type before any
      // handle is touched.
      if (!(obj is IPOneImagePixelMap other)) { return false; }
      // Equality compares native addresses, so only an IPOneImagePixelMap around the same
      // native object counts as equal.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }

    public static bool operator ==(IPOneImagePixelMap a, IPOneImagePixelMap b)
    {
        // Handles nulls without calling Equals on a null reference. Two nulls compare equal, a
        // null left side with a non-null right side compares unequal, and a non-null left side
        // with a null right side returns false through the type check in Equals.
        if ((object)a == null) { return ((object)b == null); }
        return a.Equals(b);
    }

    public static bool operator !=(IPOneImagePixelMap a, IPOneImagePixelMap b)
    {
        // Defined as the exact negation of ==, so the null rules and the address comparison stay
        // consistent between the two operators.
        return !(a == b);
    }
  }
}
