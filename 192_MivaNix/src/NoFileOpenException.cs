/*
 * Turns a native error object into a sealed VisionException whose Code, Message and ToString are
 * fetched from native functions on each access. An InteropHandle from the internal constructor is
 * the single field. The members throw ObjectDisposedException while it is null. Otherwise they
 * call the matching P/Invoke function with its pointer and run ThrowIfError on the InstanceData it
 * returns before reading the out value. Equality and hashing compare native addresses, not managed
 * references.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class NoFileOpenException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// The handle is stored unchecked and never replaced afterwards, so the wrapper's identity is
    /// fixed at construction.
    /// </summary>
    internal NoFileOpenException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            InstanceData _ =  InteropSupport.MivaNix_NoFileOpenException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            // The pointer is converted only after the returned status has been checked.
            InstanceData _ =  InteropSupport.MivaNix_NoFileOpenException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_NoFileOpenException_ToString_(Conversion.ToHandle(this), out _OutResult_);
        _.ThrowIfError();
        return Conversion.GetString(_OutResult_);
    }
    #endregion
    #region System.Object
    /// <summary>
    /// The hash is derived from the native address so that it agrees with Equals, and it throws
    /// ObjectDisposedException for a null handle.
    /// </summary>
    public override int GetHashCode() {
        if (Handle == null) { throw new ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj) {
        if(!(obj is NoFileOpenException other)) {
            return false;
        }
        // Equal whenever native addresses match; a different type never compares equal.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// A null on the left is equal only to a null on the right; any other case goes to Equals,
    /// which rejects a null right side.
    /// </summary>
    public static bool operator ==(NoFileOpenException a, NoFileOpenException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(NoFileOpenException a, NoFileOpenException b) {
        return !(a == b);
    }
    #endregion
    /// <summary>
    /// These are declarations only: each native function returns an InstanceData status and hands
    /// its result back through an out parameter.
    /// </summary>
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_NoFileOpenException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_NoFileOpenException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_NoFileOpenException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
