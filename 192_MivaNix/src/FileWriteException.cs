/*
 * Exposes a native error object as a sealed VisionException by forwarding Code, Message and
 * ToString to matching native functions. The only state is the InteropHandle passed to the
 * internal constructor. Each forwarded member refuses a null handle with ObjectDisposedException,
 * then sends the handle pointer to native code and checks the returned InstanceData with
 * ThrowIfError. Hash code, Equals and the == and != operators rely on the handle's native address
 * rather than on reference identity.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class FileWriteException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// There is no null check here: a null handle is accepted and surfaces as
    /// ObjectDisposedException on first member access.
    /// </summary>
    internal FileWriteException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            // Conversion.ToHandle(this) supplies the pointer that the native function takes, and
            // the code comes back through the out parameter.
            InstanceData _ =  InteropSupport.MivaNix_FileWriteException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            InstanceData _ =  InteropSupport.MivaNix_FileWriteException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_FileWriteException_ToString_(Conversion.ToHandle(this), out _OutResult_);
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
    /// GetHashCode runs on both sides before the address test, so a null handle on either wrapper
    /// throws rather than yielding false.
    /// </summary>
    public override bool Equals(object obj) {
        if(!(obj is FileWriteException other)) {
            return false;
        }
        // Equality compares native addresses, so only a wrapper at this address counts as equal.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// Two null references are equal, and a null on only one side gives false, through Equals when
    /// the right side is the null one.
    /// </summary>
    public static bool operator ==(FileWriteException a, FileWriteException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(FileWriteException a, FileWriteException b) {
        return !(a == b);
    }
    #endregion
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_FileWriteException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_FileWriteException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_FileWriteException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
