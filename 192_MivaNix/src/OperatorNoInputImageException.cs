/*
 * Wraps a native error object in a sealed VisionException that holds nothing but an InteropHandle.
 * Code, Message and ToString each throw ObjectDisposedException if that handle is null. Otherwise
 * they call their native function with the handle pointer, check the returned InstanceData with
 * ThrowIfError and return the out value, converting string pointers with Conversion.GetString.
 * GetHashCode, Equals and the == and != operators treat wrappers of the same native address as the
 * same error.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class OperatorNoInputImageException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// Only code inside this assembly can build the wrapper, and the handle is taken without a null
    /// check.
    /// </summary>
    internal OperatorNoInputImageException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            // The returned InstanceData carries the call's status separately from the code written
            // to the out parameter.
            InstanceData _ =  InteropSupport.MivaNix_OperatorNoInputImageException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            InstanceData _ =  InteropSupport.MivaNix_OperatorNoInputImageException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_OperatorNoInputImageException_ToString_(Conversion.ToHandle(this), out _OutResult_);
        _.ThrowIfError();
        return Conversion.GetString(_OutResult_);
    }
    #endregion
    #region System.Object
    /// <summary>
    /// Reads the handle through the Handle property, which returns the same field the other members
    /// check.
    /// </summary>
    public override int GetHashCode() {
        if (Handle == null) { throw new ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj) {
        // A null obj fails this type test too, so Equals(null) is false.
        if(!(obj is OperatorNoInputImageException other)) {
            return false;
        }
        // Equality is by native address, so objects of other types never compare equal.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// Checking a for null first keeps a == b from calling Equals on a null reference.
    /// </summary>
    public static bool operator ==(OperatorNoInputImageException a, OperatorNoInputImageException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(OperatorNoInputImageException a, OperatorNoInputImageException b) {
        return !(a == b);
    }
    #endregion
    /// <summary>
    /// These are the native entry points used by the members above.
    /// </summary>
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_OperatorNoInputImageException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_OperatorNoInputImageException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_OperatorNoInputImageException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
