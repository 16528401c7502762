/*
 * Lets a native error object act as a sealed VisionException: Code, Message and ToString are
 * forwarded to native functions through the InteropHandle given to the internal constructor. Each
 * forwarded member throws ObjectDisposedException for a null handle. Otherwise it calls its native
 * function with the handle pointer and applies ThrowIfError to the returned InstanceData before
 * using the out value. Hashing and equality use the native address, and Equals filters out null
 * and other types before comparing.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class ShapeException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// The handle is kept unchecked, so a null one shows up only when a member is first used.
    /// </summary>
    internal ShapeException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            InstanceData _ =  InteropSupport.MivaNix_ShapeException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            InstanceData _ =  InteropSupport.MivaNix_ShapeException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            // Conversion.GetString converts the out pointer to a managed string once the status
            // check has passed.
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_ShapeException_ToString_(Conversion.ToHandle(this), out _OutResult_);
        _.ThrowIfError();
        return Conversion.GetString(_OutResult_);
    }
    #endregion
    #region System.Object
    public override int GetHashCode() {
        if (Handle == null) { throw new ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj) {
        // This is an early exit for null, before the as-cast below.
        if(obj == null) {
            return false;
        }
        // Only another shape error wrapping the same native address counts as equal.
        ShapeException other = obj as ShapeException;
        // The as-cast yields null for any other type, which this check turns into false before any
        // handle is read.
        if(System.Object.ReferenceEquals(other, null)) {
            return false;
        }
        // Hashes are compared first as a quick test, and GetHashCode throws
        // ObjectDisposedException if either handle is null.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    public static bool operator ==(ShapeException a, ShapeException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(ShapeException a, ShapeException b) {
        return !(a == b);
    }
    #endregion
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_ShapeException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_ShapeException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_ShapeException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
