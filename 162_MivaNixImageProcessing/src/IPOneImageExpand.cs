/*
 * Wraps a native image expand operator so .NET code can configure it and run it on an image. Each
 * property read or write, each method and the public constructor forwards to a matching native
 * entry point declared in the nested InteropSupport class, passing the native address from
 * Conversion.ToHandle. After each call it runs ThrowIfError on the returned status before any out
 * value is used or converted. The only state kept on the managed side is the interop handle; the
 * enabled flag, expansion amounts, name and suspension state are read from and written to the
 * native object. Changed notifications reach .NET through EventManager and the nested ChangedEvent
 * class, which bridges a native callback to managed subscribers.
 */
namespace MivaNix.ImageProcessing {
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;
public sealed class IPOneImageExpand : ChangedEventShareableBase, IIPOneImageOperator, IChangedEvent, IObject {
    /// <summary>
    /// The single link to the native object. Most members first check it for null and throw
    /// ObjectDisposedException, so a wrapper without a handle is treated as disposed.
    /// </summary>
    private InteropHandle _interopHandle;
    /// <summary>
    /// The Sf values are distinct powers of two, so they can be combined as bit flags: SfExpansionX
    /// | SfExpansionY is 4 | 8 = 12, and 12 &amp; SfExpansionY gives 8, which is nonzero, while 12
    /// &amp; SfEnabled gives 0.
    /// </summary>
    public const long SfEnabled = 1L;
    public const long SfOperatorName = 2L;
    public const long SfExpansionX = 4L;
    public const long SfExpansionY = 8L;
    /// <summary>
    /// Returns the stored handle as it is, including null, and does not throw like the other
    /// members; GetHashCode relies on this to run its own null test.
    /// </summary>
    public override IInteropHandle Handle {
        get { return _interopHandle; }
    }
    /// <summary>
    /// Creates a fresh native instance. If the native construct call reports an error, ThrowIfError
    /// throws from the constructor before any handle is stored, so no wrapper is returned.
    /// </summary>
    public IPOneImageExpand() {
        Cognex.Rbbt.Interop.InstanceData _result;
        var _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Construct_(out _result);
        _retVal.ThrowIfError();
        _interopHandle = new InteropHandle(_result);
    }
    /// <summary>
    /// Wraps a native instance that already exists instead of creating one. The handle is stored as
    /// given with no null check here, so passing null yields an object that behaves as disposed.
    /// </summary>
    internal IPOneImageExpand(InteropHandle handle) : base() {
        _interopHandle = handle;
    }
    public override event EventHandler<ChangedEventArgs> Changed {
        add {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // Subscription goes through EventManager under subscriber id 0, with
            // InteropSupport.ChangedEvent as the bridge type carrying the native callback; the
            // remove accessor passes the same handle and id.
            EventManager.Subscribe<ChangedEventArgs, IPOneImageExpand.InteropSupport.ChangedEvent>(this.Handle, 0L, value);
        }
        remove {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
        }
    }
    public bool Enabled {
        get {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            Boolean _result;
            // The out bool is only returned after ThrowIfError has run, so a native error surfaces
            // as an exception and never as a default false.
            Cognex.Rbbt.Interop.InstanceData _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Get_Enabled(Conversion.ToHandle(this), out _result);
            _retVal.ThrowIfError();
            return _result;
        }
        set {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Set_Enabled(Conversion.ToHandle(this), value);
            _result.ThrowIfError();
        }
    }
    /// <summary>
    /// ExpansionX and ExpansionY are plain ints passed straight through, with no range check on the
    /// managed side. Zero, negative or very large values reach the native setter unchanged, and any
    /// error status it returns is turned into an exception by ThrowIfError.
    /// </summary>
    public int ExpansionX {
        get {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            int _result;
            Cognex.Rbbt.Interop.InstanceData _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Get_ExpansionX(Conversion.ToHandle(this), out _result);
            _retVal.ThrowIfError();
            return _result;
        }
        set {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Set_ExpansionX(Conversion.ToHandle(this), value);
            _result.ThrowIfError();
        }
    }
    public int ExpansionY {
        get {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            int _result;
            Cognex.Rbbt.Interop.InstanceData _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Get_ExpansionY(Conversion.ToHandle(this), out _result);
            _retVal.ThrowIfError();
            return _result;
        }
        set {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Set_ExpansionY(Conversion.ToHandle(this), value);
            _result.ThrowIfError();
        }
    }
    public string OperatorName {
        get {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr _result;
            // The native side hands back a pointer rather than a .NET string, and
            // Conversion.GetString turns it into a managed string after the status check.
            Cognex.Rbbt.Interop.InstanceData _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Get_OperatorName(Conversion.ToHandle(this), out _result);
            _retVal.ThrowIfError();
            return Conversion.GetString(_result);
        }
        set {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The string is sent as UTF-8 because of the LPUTF8Str marshaling on the matching
            // import.
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Set_OperatorName(Conversion.ToHandle(this), value);
            _result.ThrowIfError();
        }
    }
    /// <summary>
    /// Read-only: there is no setter, and the value is whatever the native object reports at the
    /// moment of the call.
    /// </summary>
    public override int ChangedEventSuspended {
        get {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            Int32 _result;
            Cognex.Rbbt.Interop.InstanceData _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _result);
            _retVal.ThrowIfError();
            return _result;
        }
    }
    /// <summary>
    /// Runs the operator on inputImage, limited according to regionMode and region. Each object
    /// argument is reduced to its native handle, regionMode is passed as the enum value, and the
    /// native result is wrapped back into an IImage by Conversion.GetObject, but only after the
    /// status check passes.
    /// </summary>
    public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region) {
        if (this._interopHandle == null) {
            throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _result;
        Cognex.Rbbt.Interop.InstanceData _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), regionMode, Conversion.ToHandle(region), out _result);
        _retVal.ThrowIfError();
        return Conversion.GetObject<IImage>(_result);
    }
    /// <summary>
    /// Forwards to the native object only. No managed-side bookkeeping pairs it with
    /// SuspendChangedEvent, so matching the calls is left to the caller.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent() {
        if (this._interopHandle == null) {
            throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
        _result.ThrowIfError();
    }
    public override void SuspendChangedEvent() {
        if (this._interopHandle == null) {
            throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_SuspendChangedEvent_(Conversion.ToHandle(this));
        _result.ThrowIfError();
    }
    /// <summary>
    /// Type metadata comes from the native object and is wrapped as a TypeMeta through
    /// Conversion.GetObject.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta() {
        if (this._interopHandle == null) {
            throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _result;
        var _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_GetTypeMeta_const_(Conversion.ToHandle(this), out _result);
        _retVal.ThrowIfError();
        return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result);
    }
    /// <summary>
    /// The text comes from the native object, not from managed fields. The method throws when there
    /// is no handle instead of returning a placeholder.
    /// </summary>
    public override string ToString() {
        if (this._interopHandle == null) {
            throw new ObjectDisposedException("Handle");
        }
        IntPtr _result;
        var _retVal = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_ToString_(Conversion.ToHandle(this), out _result);
        _retVal.ThrowIfError();
        return Conversion.GetString(_result);
    }
    /// <summary>
    /// Hashes the native address rather than the wrapper's identity, so two wrappers around the
    /// same native instance hash alike, in line with what Equals compares.
    /// </summary>
    public override int GetHashCode() {
        if (Handle == null) {
            throw new ObjectDisposedException("Handle");
        }
        return Handle.Address.GetHashCode();
    }
    /// <summary>
    /// Because Equals calls GetHashCode on both objects, a missing handle on either side makes it
    /// throw ObjectDisposedException instead of returning false.
    /// </summary>
    public override bool Equals(object obj) {
        // A null obj or an object of any other type fails the pattern test and gives false.
        if (!(obj is IPOneImageExpand other)) {
            return false;
        }
        // Equality is decided by type and native address, so obj must be an IPOneImageExpand at
        // the same address.
        return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    /// <summary>
    /// The casts to object make the null tests reference comparisons, so this operator never calls
    /// itself. If both are null the result is true; if only a is null it is false; a non-null a
    /// defers to Equals, which returns false for a null b.
    /// </summary>
    public static bool operator==(IPOneImageExpand a, IPOneImageExpand b) {
        if (null == (object)a) {
            return null == (object)b;
        }
        return a.Equals(b);
    }
    public static bool operator!=(IPOneImageExpand a, IPOneImageExpand b) {
        // Defined as the negation of ==, so the two operators always give opposite results.
        return !(a == b);
    }
    /// <summary>
    /// Holds the native entry points and the event bridge. Every entry point returns an
    /// InstanceData status that callers check with ThrowIfError, and results come back through out
    /// parameters.
    /// </summary>
    private class InteropSupport {
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte. Without it the runtime would use a
        /// four-byte Win32 BOOL and the value could be misread.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Get_Enabled(
            IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            out bool _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Get_ExpansionX(
            IntPtr instance,
            out int _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Get_ExpansionY(
            IntPtr instance,
            out int _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Get_OperatorName(
            IntPtr instance,
            out IntPtr _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Get_ChangedEventSuspended(
            IntPtr instance,
            out int _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Set_Enabled(
            IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            bool newVal);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Set_ExpansionX(
            IntPtr instance,
            int newVal);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Set_ExpansionY(
            IntPtr instance,
            int newVal);
        /// <summary>
        /// LPUTF8Str sends the string as null-terminated UTF-8 bytes, so non-ASCII characters are
        /// not narrowed to an ANSI code page.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Set_OperatorName(
            IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]
            string newVal);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(
            IntPtr instance,
            IntPtr inputImage,
            RegionModeConstants regionMode,
            IntPtr region,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_ResumeAndRaiseChangedEvent_(
            IntPtr instance);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_SuspendChangedEvent_(
            IntPtr instance);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_GetTypeMeta_const_(
            IntPtr instance,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_ToString_(
            IntPtr instance,
            out IntPtr _OutResult_);
        /// <summary>
        /// These Sf getters take no instance pointer, so they read per-type values rather than
        /// values of one object.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Member_Get_SfEnabled(out long _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Member_Get_SfOperatorName(out long _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Member_Get_SfExpansionX(out long _OutResult_);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_Member_Get_SfExpansionY(out long _OutResult_);
        /// <summary>
        /// Registers callback under subscriberId for the given instance. releaseGCHandle is passed
        /// through unchanged from the releaseGCHandleFP that the Subscribe override below receives.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_ChangedEvent_Subscribe(
            IntPtr instance,
            long subscriberId,
            IPOneImageExpandChangedEventCallback callback,
            IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
        public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageExpand_ChangedEvent_Unsubscribe(
            IntPtr instance,
            long subscriberId);
        /// <summary>
        /// Signature the native side calls back with. sender and arg0 arrive as InstanceData and
        /// are converted to managed objects before any handler runs.
        /// </summary>
        public delegate void IPOneImageExpandChangedEventCallback(
            Cognex.Rbbt.Interop.InstanceData sender,
            [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
            /// <summary>
            /// Keeping the delegate in a field ties its lifetime to this bridge object. A delegate
            /// referenced only by native code could be garbage collected while native code still
            /// holds its function pointer.
            /// </summary>
            private IPOneImageExpandChangedEventCallback callback;
            public ChangedEvent() {
                callback = new IPOneImageExpandChangedEventCallback(delegate(
                        Cognex.Rbbt.Interop.InstanceData sender,
                        Cognex.Rbbt.Interop.InstanceData arg0) {
                        // Converts sender to object and arg0 to ChangedEventArgs with
                        // Conversion.GetObject, then hands both to Raise from InteropEventHandler.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    });
            }
            /// <summary>
            /// Overrides the base hook and passes this bridge's stored callback, so every
            /// subscription made through one bridge instance shares the same delegate.
            /// </summary>
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData __ret = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                __ret.ThrowIfError();
            }
            /// <summary>
            /// Removal is keyed only by eventOwner and subscriberId; the callback is not passed.
            /// </summary>
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData __ret = InteropSupport.MivaNix_ImageProcessing_IPOneImageExpand_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                __ret.ThrowIfError();
            }
        }
    }
}
}
