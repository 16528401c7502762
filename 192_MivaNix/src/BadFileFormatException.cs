/*
 * Wraps a native error object as a sealed VisionException, forwarding Code, Message and ToString
 * to native functions through a stored InteropHandle. Each getter rejects a null handle, calls the
 * native function with the handle pointer, runs ThrowIfError on the returned InstanceData, and
 * only then returns the out value. Equality, hashing and both operators use the native address, so
 * two wrappers of one native object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class BadFileFormatException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// Stores the handle as given with no null check, so a null handle only fails when a member is
    /// first used.
    /// </summary>
    internal BadFileFormatException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            // The out value is returned only after ThrowIfError has checked the status that this
            // call returns.
            InstanceData _ =  InteropSupport.MivaNix_BadFileFormatException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            InstanceData _ =  InteropSupport.MivaNix_BadFileFormatException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_BadFileFormatException_ToString_(Conversion.ToHandle(this), out _OutResult_);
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
    /// Both GetHashCode calls run before the addresses are compared, so a wrapper with a null
    /// handle throws ObjectDisposedException here instead of returning false.
    /// </summary>
    public override bool Equals(object obj) {
        if(!(obj is BadFileFormatException other)) {
            return false;
        }
        // Equality is by native address, so objects of other types never compare equal.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    public static bool operator ==(BadFileFormatException a, BadFileFormatException b) {
        // A null left side equals only a null right side; otherwise Equals returns false when the
        // right side is null.
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(BadFileFormatException a, BadFileFormatException b) {
        return !(a == b);
    }
    #endregion
    /// <summary>
    /// Each entry point takes the instance pointer, returns an InstanceData status and writes its
    /// result to an out parameter.
    /// </summary>
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_BadFileFormatException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_BadFileFormatException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_BadFileFormatException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
