/*
 * Wraps one native color range object behind an interop handle and forwards property reads,
 * property writes and method calls to exports of MivaNix.Color.ffi.dll. Members that touch the
 * native object first check that the handle field is set. They then convert this wrapper to a raw
 * pointer with Conversion.ToHandle, call the matching export, and turn the returned InstanceData
 * status into an exception with ThrowIfError. Only after that do they convert an out value into a
 * managed object or string. Change notifications run the other way: the Changed event registers a
 * managed callback with the native side through EventManager, and native raises arrive as sender
 * and ChangedEventArgs. Suspend and resume calls are forwarded, so the native side decides when
 * change events fire.
 */
using Rbbt = Cognex.Rbbt;
namespace MivaNix.Color
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;
    using System.Text;
    /// <summary>
    /// Holds no managed copy of any value. Every getter asks the native object again, so two reads
    /// can differ if the native state changed between them.
    /// </summary>
    public sealed class ColorRange : ChangedEventShareableBase, Rbbt.IObject
    {
        /// <summary>
        /// The only state this wrapper keeps. The members of this class treat a null handle as
        /// disposed and throw ObjectDisposedException instead of passing a null pointer to native
        /// code.
        /// </summary>
        Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        { get {return _interopHandle; }}
      
        /// <summary>
        /// The five constants are distinct powers of two, so they can be combined as bit flags. For
        /// example, SfName | SfSelected is 1 | 16 = 17, and SfPlaneRange0 | SfPlaneRange1 |
        /// SfPlaneRange2 is 2 | 4 | 8 = 14.
        /// </summary>
        public const long SfName                                = 1;
        public const long SfPlaneRange0                         = 2;
        public const long SfPlaneRange1                         = 4;
        public const long SfPlaneRange2                         = 8;
        public const long SfSelected                            = 16;
    
        /// <summary>
        /// Passes the color's native pointer to the native constructor, which fills instanceEx. The
        /// status is checked before the handle is created, so a failed construction throws and
        /// leaves no wrapper holding a half-made handle.
        /// </summary>
        public ColorRange ( MivaNix.SimpleColor color ) 
        {
            InstanceData instanceEx;
            InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_Construct_0_std_shared_ptr_MivaNix_SimpleColor_(Conversion.ToHandle(color), out instanceEx);

            resultEx.ThrowIfError ();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(instanceEx);
        }

        /// <summary>
        /// Adopts an existing handle as it is, with no native call and no null check. A null handle
        /// passed here gives a wrapper whose members throw ObjectDisposedException.
        /// </summary>
        internal ColorRange(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Each export returns an InstanceData status as its return value, and any result comes
        /// back through an out parameter. Callers must check the status before trusting the out
        /// value.
        /// </summary>
        private class InteropSupport {

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Construct_0_std_shared_ptr_MivaNix_SimpleColor_")]
            public static extern InstanceData MivaNix_Color_ColorRange_Construct_0_std_shared_ptr_MivaNix_SimpleColor_(System.IntPtr color, out InstanceData _OutResult_ );
            /// <summary>
            /// The out pointer refers to a native string that Conversion.GetString turns into a
            /// managed string.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Get_Name")]
            public static extern InstanceData MivaNix_Color_ColorRange_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Get_PlaneRange0")]
            public static extern InstanceData MivaNix_Color_ColorRange_Get_PlaneRange0(System.IntPtr instance, out InstanceData _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Get_PlaneRange1")]
            public static extern InstanceData MivaNix_Color_ColorRange_Get_PlaneRange1(System.IntPtr instance, out InstanceData _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Get_PlaneRange2")]
            public static extern InstanceData MivaNix_Color_ColorRange_Get_PlaneRange2(System.IntPtr instance, out InstanceData _OutResult_ );
            /// <summary>
            /// The bool is marshalled as a single byte (I1). Without this attribute, P/Invoke would
            /// marshal it as a four-byte Win32 BOOL and read the wrong width.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Get_Selected")]
            public static extern InstanceData MivaNix_Color_ColorRange_Get_Selected(System.IntPtr instance, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Color_ColorRange_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_ );
            /// <summary>
            /// LPUTF8Str sends the managed string as UTF-8 bytes. A name such as "Grün" therefore
            /// arrives as five bytes, because ü takes two.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Set_Name")]
            public static extern InstanceData MivaNix_Color_ColorRange_Set_Name(System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)]string newValue );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Set_PlaneRange0")]
            public static extern InstanceData MivaNix_Color_ColorRange_Set_PlaneRange0(System.IntPtr instance, System.IntPtr newValue );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Set_PlaneRange1")]
            public static extern InstanceData MivaNix_Color_ColorRange_Set_PlaneRange1(System.IntPtr instance, System.IntPtr newValue );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Set_PlaneRange2")]
            public static extern InstanceData MivaNix_Color_ColorRange_Set_PlaneRange2(System.IntPtr instance, System.IntPtr newValue );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Set_Selected")]
            public static extern InstanceData MivaNix_Color_ColorRange_Set_Selected(System.IntPtr instance, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool newValue );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_GetColor_const_")]
            public static extern InstanceData MivaNix_Color_ColorRange_GetColor_const_(System.IntPtr instance, out InstanceData _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_SetColor_0_const_MivaNix_SimpleColor_ref_")]
            public static extern InstanceData MivaNix_Color_ColorRange_SetColor_0_const_MivaNix_SimpleColor_ref_(System.IntPtr instance, System.IntPtr newColor );
            /// <summary>
            /// The receiver, the image and the region all cross as raw pointers. No managed check
            /// is made on the image or region handles before the call.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_UpdateUsingMeanVarianceFromImageRegion_0_const_MivaNix_Image24PlanarColor_ref__1_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_Color_ColorRange_UpdateUsingMeanVarianceFromImageRegion_0_const_MivaNix_Image24PlanarColor_ref__1_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr image, System.IntPtr region );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Color_ColorRange_ResumeAndRaiseChangedEvent_(System.IntPtr instance );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Color_ColorRange_SuspendChangedEvent_(System.IntPtr instance );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Color_ColorRange_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_ToString_")]
            public static extern InstanceData MivaNix_Color_ColorRange_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_ );
            /// <summary>
            /// These static exports take no instance pointer; each only writes a long through its
            /// out parameter.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Member_Get_SfName")]
            public static extern InstanceData MivaNix_Color_ColorRange_Member_Get_SfName(out long _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Member_Get_SfPlaneRange0")]
            public static extern InstanceData MivaNix_Color_ColorRange_Member_Get_SfPlaneRange0(out long _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Member_Get_SfPlaneRange1")]
            public static extern InstanceData MivaNix_Color_ColorRange_Member_Get_SfPlaneRange1(out long _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Member_Get_SfPlaneRange2")]
            public static extern InstanceData MivaNix_Color_ColorRange_Member_Get_SfPlaneRange2(out long _OutResult_ );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_Member_Get_SfSelected")]
            public static extern InstanceData MivaNix_Color_ColorRange_Member_Get_SfSelected(out long _OutResult_ );
            /// <summary>
            /// Besides the instance pointer, the export receives a subscriber id, the managed
            /// callback delegate, and the releaseGCHandle pointer that EventManager hands to
            /// Subscribe.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Color_ColorRange_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, ColorRangeChangedEventCallback callback, System.IntPtr releaseGCHandle );
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorRange_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Color_ColorRange_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId );

            /// <summary>
            /// Adapts EventManager's generic subscribe and unsubscribe hooks to this type's native
            /// event exports. It also converts native raise arguments into managed objects before
            /// raising.
            /// </summary>
            public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so it stays referenced as long as this handler
                /// object lives. A delegate given to native code only as a temporary could be
                /// collected while the native side still calls it.
                /// </summary>
                ColorRangeChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts the native sender and argument handles with Conversion.GetObject,
                    // then hands them to Raise, which delivers them to the subscribed managed
                    // handlers.
                    callback = (sender,arg0)=> { Raise(Conversion.GetObject<object>(sender),Conversion.GetObject<ChangedEventArgs>(arg0));};
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Color_ColorRange_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Color_ColorRange_ChangedEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Defines the signature the native side calls back with. Both the sender and the event
            /// argument arrive as InstanceData, and arg0 is marked [Out].
            /// </summary>
            public delegate void ColorRangeChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }

        /// <summary>
        /// Adding or removing a handler goes through EventManager, keyed by this wrapper's Handle
        /// and the fixed id 0. InteropSupport.ChangedEvent is supplied as the type that holds the
        /// native subscribe and unsubscribe code.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            add {
                // Subscribing on a disposed wrapper throws here, so a handler is never registered
                // against a missing native object.
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle,0, value);
            }
            remove {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle,0, value);
            }
        }
    
        /// <summary>
        /// The getter reads a native string pointer and converts it only after the status check.
        /// The setter sends the value as UTF-8 through Set_Name.
        /// </summary>
        public string  Name { 
            get {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                System.IntPtr instanceEx;
                InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
                resultEx.ThrowIfError ();
            return Cognex.Rbbt.Interop.Conversion.GetString(instanceEx);
            }
            set {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Color_ColorRange_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError ();
            }
        }
    
        /// <summary>
        /// The getter wraps the returned InstanceData with GetObject&lt;PlaneRange&gt;, and the
        /// setter passes the value's native pointer. PlaneRange1 and PlaneRange2 below follow the
        /// same steps with their own exports.
        /// </summary>
        public PlaneRange  PlaneRange0 { 
            get {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData instanceEx=default(InstanceData);
                InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_Get_PlaneRange0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
                resultEx.ThrowIfError ();
            // The conversion runs only after ThrowIfError, so a failed native read never produces
            // a PlaneRange object.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.PlaneRange>(instanceEx);
            }
            set {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Color_ColorRange_Set_PlaneRange0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError ();
            }
        }
    
        public PlaneRange  PlaneRange1 { 
            get {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData instanceEx=default(InstanceData);
                InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_Get_PlaneRange1(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
                resultEx.ThrowIfError ();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.PlaneRange>(instanceEx);
            }
            set {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Color_ColorRange_Set_PlaneRange1(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError ();
            }
        }
    
        public PlaneRange  PlaneRange2 { 
            get {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData instanceEx=default(InstanceData);
                InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_Get_PlaneRange2(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
                resultEx.ThrowIfError ();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.PlaneRange>(instanceEx);
            }
            set {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Color_ColorRange_Set_PlaneRange2(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError ();
            }
        }
    
        /// <summary>
        /// Here instanceEx receives the status and resultEx receives the value, the reverse of the
        /// naming in the getters above. The ThrowIfError call therefore correctly checks
        /// instanceEx.
        /// </summary>
        public bool  Selected { 
            get {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData instanceEx=default(InstanceData);
                bool resultEx;
                instanceEx= InteropSupport.MivaNix_Color_ColorRange_Get_Selected(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultEx);
                instanceEx.ThrowIfError ();
                return resultEx;
            }
            set {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Color_ColorRange_Set_Selected(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError ();
            }
        }
    
        /// <summary>
        /// Reads an int from the native object and exposes it as the base class's
        /// ChangedEventSuspended value. No managed counter is kept.
        /// </summary>
        public override int  ChangedEventSuspended { 
            get {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData instanceEx=default(InstanceData);
                int resultEx;
                instanceEx= InteropSupport.MivaNix_Color_ColorRange_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out resultEx);
                instanceEx.ThrowIfError ();
                return resultEx;
            }
        }
    
        /// <summary>
        /// Returns a managed SimpleColor built from the native result through GetObject, once the
        /// status check has passed.
        /// </summary>
        public  MivaNix.SimpleColor  GetColor (  ) 
        { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InstanceData instanceEx=default(InstanceData);
            InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_GetColor_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
            resultEx.ThrowIfError ();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.SimpleColor>(instanceEx);
        }
    
        /// <summary>
        /// Passes the color's native pointer to the native setter. Native errors surface as
        /// exceptions through ThrowIfError.
        /// </summary>
        public  void  SetColor ( MivaNix.SimpleColor  newColor ) 
        { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Color_ColorRange_SetColor_0_const_MivaNix_SimpleColor_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(newColor)).ThrowIfError ();
        }
    
        /// <summary>
        /// All the work happens in the native export. The managed side only checks its own handle,
        /// converts the image and region to pointers, and rethrows any native failure status.
        /// </summary>
        public  void  UpdateUsingMeanVarianceFromImageRegion ( MivaNix.Image24PlanarColor  image, MivaNix.IRegion  region ) 
        { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Color_ColorRange_UpdateUsingMeanVarianceFromImageRegion_0_const_MivaNix_Image24PlanarColor_ref__1_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(image), Cognex.Rbbt.Interop.Conversion.ToHandle(region)).ThrowIfError ();
        }
    
        /// <summary>
        /// Forwarded with SuspendChangedEvent below. Any pairing or counting of the two calls is
        /// kept on the native side, not here.
        /// </summary>
        public override void  ResumeAndRaiseChangedEvent (  ) { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Color_ColorRange_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError ();
        }
    
        /// <summary>
        /// Forwards the suspend request to the native object. Its ChangedEventSuspended value can
        /// be read back through the property above.
        /// </summary>
        public override void  SuspendChangedEvent (  ) { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Color_ColorRange_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError ();
        }
    
        /// <summary>
        /// Returns TypeMeta for the native object, built from the returned InstanceData after the
        /// status check.
        /// </summary>
        public override MivaNix.Meta.TypeMeta  GetTypeMeta (  ) 
        { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InstanceData instanceEx=default(InstanceData);
            InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
            resultEx.ThrowIfError ();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(instanceEx);
        }

        /// <summary>
        /// On a disposed wrapper this throws ObjectDisposedException instead of returning text.
        /// Code that formats wrappers for logging must therefore not hold disposed instances.
        /// </summary>
        public override string  ToString (  ) 
        { 
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            System.IntPtr instanceEx;
            InstanceData resultEx = InteropSupport.MivaNix_Color_ColorRange_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceEx);
            resultEx.ThrowIfError ();
            return Cognex.Rbbt.Interop.Conversion.GetString(instanceEx);
        }

        /// <summary>
        /// The hash comes from the native address, so two wrappers around the same native object
        /// hash alike. This keeps GetHashCode consistent with Equals below.
        /// </summary>
        public override int GetHashCode() { if (Handle == null) throw new ObjectDisposedException("Handle"); return  Handle.Address.GetHashCode();}
        /// <summary>
        /// Equality compares the type and the native handle address. Two wrappers around the same
        /// native address therefore compare equal. A disposed instance throws here instead of
        /// returning false.
        /// </summary>
        public override bool Equals(object obj) { ColorRange other = obj as ColorRange; if ((object)other == null) return false; return other.GetHashCode() ==GetHashCode() && other.Handle.Address.Equals(Handle.Address);}
        /// <summary>
        /// Casting to object avoids calling this operator again. Two nulls compare equal, null
        /// against a wrapper compares unequal, and otherwise Equals decides by native address.
        /// </summary>
        public static bool operator == (ColorRange a, ColorRange b) { if ((object)a == null) return (object)b == null; else return a.Equals(b); }
        /// <summary>
        /// Defined as the negation of ==, so the null handling and address comparison stay
        /// identical.
        /// </summary>
        public static bool operator != (ColorRange a, ColorRange b) { return !(a == b); }
    }
}
