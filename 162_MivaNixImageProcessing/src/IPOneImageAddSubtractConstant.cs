/*
 * Wraps a native add-or-subtract-constant image operator held behind an interop handle, forwarding
 * property reads and writes, Execute, change-event control, type metadata and ToString to matching
 * entry points in MivaNix.ImageProcessing.ffi.dll declared in the nested InteropSupport class.
 * Each guarded member first checks that the handle field is non-null, then calls the native
 * function with this.ToHandle(), passes the returned InstanceData status to ThrowIfError, and only
 * afterwards reads any out value. Change notifications come back from native code through a stored
 * callback in InteropSupport.ChangedEvent, which raises the handler registered through
 * EventManager. Identity is the native handle address, used by GetHashCode, Equals and the
 * equality operators.
 */
#pragma warning disable 1591

namespace MivaNix.ImageProcessing
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix;
    using MivaNix.Meta;
    
    /// <summary>
    /// The managed object holds no operator settings of its own; every value lives on the native
    /// instance behind _interopHandle, so two wrappers around the same handle address compare
    /// equal.
    /// </summary>
    public sealed class IPOneImageAddSubtractConstant : ChangedEventShareableBase, IIPOneImageOperator, IChangedEvent, IObject
    {
        /// <summary>
        /// The Sf constants are single distinct bits, 1, 2, 4, 8, 16, 32 and 64, so any set of them
        /// can be combined with bitwise OR and tested with AND; for example SfEnabled |
        /// SfConstantValue is 5, and 5 &amp; SfOverflowMode is 0.
        /// </summary>
        public const long SfEnabled = 1L;
        public const long SfOperatorName = 2L;
        public const long SfConstantValue = 4L;
        public const long SfOverflowMode = 8L;
        public const long SfConstantPlane0Value = 16L;
        public const long SfConstantPlane1Value = 32L;
        public const long SfConstantPlane2Value = 64L;
        
        /// <summary>
        /// GetHashCode and Equals read the handle through this property rather than through the
        /// field, so both see the same value the guarded members check.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        
        /// <summary>
        /// Assigned only in the two constructors; every guarded member treats null here as disposed
        /// and throws ObjectDisposedException with the name "Handle".
        /// </summary>
        private InteropHandle _interopHandle;
        
        public IPOneImageAddSubtractConstant()
        {
            InstanceData _r, instance;
            // The native constructor writes the new instance into the out argument while _r
            // carries the status; the status is checked before the handle is wrapped, so a failed
            // construction throws and no object is returned.
            _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Construct_(out instance);
            _r.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        /// <summary>
        /// Wraps a native instance that already exists; the handle is stored as given with no
        /// check, so passing null yields an object whose guarded members all throw
        /// ObjectDisposedException.
        /// </summary>
        internal IPOneImageAddSubtractConstant(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Both add and remove check the handle first, so subscribing or unsubscribing with a null
        /// handle throws instead of reaching EventManager.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed {
            add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The 0L id and the InteropSupport.ChangedEvent type argument tie this
                // subscription to the native subscribe and unsubscribe entry points of this class;
                // remove passes the same 0L id as add.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        
        /// <summary>
        /// The getter returns __result only after ThrowIfError passes, so on a native error the
        /// caller gets the exception, never a default 0; the setter checks the returned status in
        /// the same expression as the call.
        /// </summary>
        public int ConstantPlane0Value {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                int __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane0Value(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane0Value(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// Same get and set pattern as ConstantPlane0Value, bound to the Plane1 entry points.
        /// </summary>
        public int ConstantPlane1Value {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                int __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane1Value(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane1Value(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// Same get and set pattern as ConstantPlane0Value, bound to the Plane2 entry points.
        /// </summary>
        public int ConstantPlane2Value {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                int __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane2Value(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane2Value(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// Read and written natively on every access with the same status check; nothing is cached
        /// on the managed side, so a value changed natively is seen on the next read.
        /// </summary>
        public int ConstantValue {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                int __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantValue(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantValue(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// The bool crosses the native boundary as a single byte because both matching import
        /// declarations mark it UnmanagedType.I1 rather than the default four-byte form.
        /// </summary>
        public bool Enabled {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                bool __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_Enabled(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_Enabled(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        public string OperatorName {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                System.IntPtr __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_OperatorName(this.ToHandle(), out __result);
                _r.ThrowIfError();
                // The native getter hands back a pointer, not a managed string;
                // Conversion.GetString builds the string from it only after the status check has
                // passed.
                return Conversion.GetString(__result);
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The string is marshalled as null-terminated UTF-8 because the import declares it
                // LPUTF8Str.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_OperatorName(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// The enum value crosses the boundary by value as its underlying integer type, in both
        /// directions.
        /// </summary>
        public IPOneImageAddSubtractConstantOverflowModeConstants OverflowMode {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                IPOneImageAddSubtractConstantOverflowModeConstants __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_OverflowMode(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_OverflowMode(this.ToHandle(), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// Has only a getter here; the int is fetched from the native instance on each read, and
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are the members shown that act on the
        /// suspended state.
        /// </summary>
        public override int ChangedEventSuspended {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _r;
                int __result;
                _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ChangedEventSuspended(this.ToHandle(), out __result);
                _r.ThrowIfError();
                return __result;
            }
        }
        
        /// <summary>
        /// inputImage and region are turned into native pointers with ToHandle, regionMode is
        /// passed by value, and the output image arrives as InstanceData through the out argument.
        /// </summary>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RegionModeConstants regionMode, MivaNix.IRegion region)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _r, __result;
            _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(this.ToHandle(), inputImage.ToHandle(), regionMode, region.ToHandle(), out __result);
            _r.ThrowIfError();
            // The output is wrapped as an IImage only after the status check, so a failed native
            // execution throws and nothing is returned.
            return __result.GetObject<MivaNix.IImage>();
        }
        
        /// <summary>
        /// Pairs with SuspendChangedEvent below; both only forward to native code and check the
        /// returned status, so any record of the suspended state, readable through
        /// ChangedEventSuspended, is kept on the native side.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }
        
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }
        
        /// <summary>
        /// The native call returns the metadata as InstanceData, which is wrapped as a TypeMeta
        /// after the status check.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _r, __result;
            _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_GetTypeMeta_const_(this.ToHandle(), out __result);
            _r.ThrowIfError();
            return __result.GetObject<MivaNix.Meta.TypeMeta>();
        }
        
        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException when the handle
        /// is null; the text is produced natively and converted from a pointer.
        /// </summary>
        public override System.String ToString()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _r;
            System.IntPtr __result;
            _r = InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ToString_(this.ToHandle(), out __result);
            _r.ThrowIfError();
            return Conversion.GetString(__result);
        }
        
        public override Int32 GetHashCode()
        {
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, so separate wrappers built around the same
            // native instance, for example through the internal constructor, share one hash code.
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Equality is decided by comparing hash codes and handle
        /// addresses. A null obj is never equal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // After the pattern match, other.GetHashCode() throws ObjectDisposedException when
            // other has a null handle, and this.GetHashCode() does the same for this object, so
            // such comparisons throw instead of returning false; equal addresses always give equal
            // hashes, so the address test decides the result.
            if (!(obj is IPOneImageAddSubtractConstant other)) {
                return false;
            }
            // An obj of another type is unequal.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }
        
        /// <summary>
        /// Both sides are cast to object so the null tests do not recurse into this operator;
        /// (null, null) gives true, (null, x) gives false, and (x, null) reaches Equals, which
        /// returns false.
        /// </summary>
        public static Boolean operator == (IPOneImageAddSubtractConstant a, IPOneImageAddSubtractConstant b)
        {
            if ((object)a == null) {
                return ((object)b == null);
            }
            return a.Equals(b);
        }
        
        /// <summary>
        /// Defined as the negation of == so the two operators can never disagree.
        /// </summary>
        public static Boolean operator != (IPOneImageAddSubtractConstant a, IPOneImageAddSubtractConstant b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Holds the P/Invoke declarations; each native function returns an InstanceData status,
        /// and any result travels back through an out parameter.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Takes no instance argument; the new native instance comes back only through the out
            /// parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Construct_(out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane0Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane0Value(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane1Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane1Value(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane2Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantPlane2Value(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantValue")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ConstantValue(System.IntPtr instance, out int _OutResult_);
            
            /// <summary>
            /// The I1 marshalling here must match the Set_Enabled declaration so reads and writes
            /// agree on a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_Enabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_OperatorName(System.IntPtr instance, out System.IntPtr _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_OverflowMode")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_OverflowMode(System.IntPtr instance, out IPOneImageAddSubtractConstantOverflowModeConstants _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane0Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane0Value(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane1Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane1Value(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane2Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantPlane2Value(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantValue")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_ConstantValue(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_Enabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
            
            /// <summary>
            /// LPUTF8Str makes the marshaller pass a null-terminated UTF-8 copy of the managed
            /// string for the duration of the call.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_OperatorName(System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_OverflowMode")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Set_OverflowMode(System.IntPtr instance, IPOneImageAddSubtractConstantOverflowModeConstants newVal);
            
            /// <summary>
            /// inputImage and region are raw pointers obtained with ToHandle, and regionMode is
            /// passed by value as its enum's underlying integer.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, RegionModeConstants regionMode, System.IntPtr region, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_SuspendChangedEvent_(System.IntPtr instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            
            /// <summary>
            /// The Member_Get_Sf imports take no instance argument and each return a long through
            /// the out parameter, with the same status convention as the other imports.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfEnabled(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfOperatorName(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantValue")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantValue(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfOverflowMode")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfOverflowMode(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantPlane0Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantPlane0Value(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantPlane1Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantPlane1Value(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantPlane2Value")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_Member_Get_SfConstantPlane2Value(out long _OutResult_);
            
            /// <summary>
            /// Fires when a Changed is fired.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable for as long as this
                /// ChangedEvent object lives; a delegate passed to native code as a function
                /// pointer must stay reachable, or the garbage collector may reclaim it while
                /// native code still calls it.
                /// </summary>
                private IPOneImageAddSubtractConstantChangedEventCallback callback;
                
                public ChangedEvent()
                {
                    // Native code delivers sender and argument as InstanceData; both are converted
                    // to managed objects before Raise, the sender only as a plain object.
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        this.Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }
                
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Passes the stored callback together with the subscriberId and
                    // releaseGCHandleFP, a function pointer supplied by the base class, to the
                    // native subscribe entry point.
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    // Unsubscribing identifies the subscription only by eventOwner and
                    // subscriberId; the callback is not passed again.
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// The delegate shape must match the native callback signature; [Out] on arg0 sets the
            /// marshalling direction for that argument.
            /// </summary>
            public delegate void IPOneImageAddSubtractConstantChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            
            /// <summary>
            /// The marshaller turns the callback delegate into a native function pointer for this
            /// call, which is why ChangedEvent keeps its own reference to it.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, IPOneImageAddSubtractConstantChangedEventCallback callback, System.IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageAddSubtractConstant_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        }
    }
}

#pragma warning restore 1591
