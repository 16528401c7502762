/*
 * Presents a native error object as a sealed VisionException whose Code, Message and ToString are
 * read from native code on every call, with nothing cached. The wrapper keeps one InteropHandle
 * from its internal constructor. Every member throws ObjectDisposedException if that handle is
 * null. Otherwise it passes the handle's pointer to a P/Invoke function and runs ThrowIfError on
 * the returned InstanceData before using the out value. Hashing and equality are built on the
 * handle's native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class BadFileModeException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// The constructor is internal, so only this assembly creates these wrappers, and the handle is
    /// kept without validation.
    /// </summary>
    internal BadFileModeException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            InstanceData _ =  InteropSupport.MivaNix_BadFileModeException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return _OutResult_;
        }
    }
    #endregion
    #region Inherited (VisionException)
    public override /* override */ string Message {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            IntPtr _OutResult_;
            // Message arrives as a raw pointer in the out parameter, and Conversion.GetString
            // turns it into the managed string after the status check.
            InstanceData _ =  InteropSupport.MivaNix_BadFileModeException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_BadFileModeException_ToString_(Conversion.ToHandle(this), out _OutResult_);
        _.ThrowIfError();
        return Conversion.GetString(_OutResult_);
    }
    #endregion
    #region System.Object
    /// <summary>
    /// The same address gives the same hash, matching Equals, so wrappers of one native object
    /// share a dictionary slot.
    /// </summary>
    public override int GetHashCode() {
        if (Handle == null) { throw new ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj) {
        // The type test also fails on null, so Equals(null) returns false without touching either
        // handle.
        if(!(obj is BadFileModeException other)) {
            return false;
        }
        // Compares native addresses, so only a wrapper of this type at the same address is
        // equal.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    public static bool operator ==(BadFileModeException a, BadFileModeException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(BadFileModeException a, BadFileModeException b) {
        return !(a == b);
    }
    #endregion
    /// <summary>
    /// This class is private, so these native entry points are reachable only through the members
    /// above.
    /// </summary>
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_BadFileModeException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_BadFileModeException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_BadFileModeException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
