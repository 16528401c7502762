/*
 * Gives a native error object the shape of a sealed VisionException. Code, Message and ToString
 * are not stored but requested from native functions on each call, using the pointer of the
 * InteropHandle handed to the internal constructor. A null handle makes each of them throw
 * ObjectDisposedException. The InstanceData each native call returns passes through ThrowIfError
 * before its out value is used. Two wrappers are equal when their handles share a native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class OperatorInvalidRegionException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// Keeps the handle exactly as passed; nothing here checks it, so the null checks in the
    /// members are the only guard.
    /// </summary>
    internal OperatorInvalidRegionException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            InstanceData _ =  InteropSupport.MivaNix_OperatorInvalidRegionException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            InstanceData _ =  InteropSupport.MivaNix_OperatorInvalidRegionException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    /// <summary>
    /// Unlike Object.ToString, the text comes from native code, and the call throws
    /// ObjectDisposedException when the handle is null.
    /// </summary>
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_OperatorInvalidRegionException_ToString_(Conversion.ToHandle(this), out _OutResult_);
        _.ThrowIfError();
        return Conversion.GetString(_OutResult_);
    }
    #endregion
    #region System.Object
    public override int GetHashCode() {
        if (Handle == null) { throw new ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Both sides are hashed before their addresses are compared, so a wrapper with a null handle
    /// throws here. The hash test is an early exit that cannot reject equal addresses.
    /// </summary>
    public override bool Equals(object obj) {
        if(!(obj is OperatorInvalidRegionException other)) {
            return false;
        }
        // Compares type and native address.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    public static bool operator ==(OperatorInvalidRegionException a, OperatorInvalidRegionException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(OperatorInvalidRegionException a, OperatorInvalidRegionException b) {
        return !(a == b);
    }
    #endregion
    /// <summary>
    /// There is one native entry point per forwarded member, each returning an InstanceData status
    /// with its result in an out parameter.
    /// </summary>
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_OperatorInvalidRegionException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_OperatorInvalidRegionException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_OperatorInvalidRegionException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
