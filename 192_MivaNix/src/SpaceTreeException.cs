/*
 * Represents a native error object as a sealed VisionException, reading Code, Message and ToString
 * from native functions instead of storing them. The InteropHandle set by the internal constructor
 * is the only state. Each of these members throws ObjectDisposedException while it is null.
 * Otherwise it passes the handle pointer to a P/Invoke function and runs ThrowIfError on the
 * returned InstanceData before returning the out value. Hashing, Equals and both operators are
 * based on the native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix {
public sealed class SpaceTreeException : VisionException, Cognex.Rbbt.IObject {
    #region Handle Management
    private InteropHandle _interopHandle;
    public override /* implicit */ IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    /// <summary>
    /// The constructor is internal and unchecked: the handle is stored as given and never
    /// reassigned by this class.
    /// </summary>
    internal SpaceTreeException(InteropHandle handle) {
        _interopHandle = handle;
    }

    #region Inherited (VisionException)
    public override /* override */ VisionExceptionCodes Code {
        get {
            if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
            VisionExceptionCodes _OutResult_;
            // The code is written to the out parameter, and the separate InstanceData result is
            // checked before that value is returned.
            InstanceData _ =  InteropSupport.MivaNix_SpaceTreeException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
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
            InstanceData _ =  InteropSupport.MivaNix_SpaceTreeException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
            _.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
    #endregion
    #region Inherited (Object)
    public override /* override */ string ToString() {
        if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
        IntPtr _OutResult_;
        InstanceData _ =  InteropSupport.MivaNix_SpaceTreeException_ToString_(Conversion.ToHandle(this), out _OutResult_);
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
    /// A null or differently typed obj gives false. Otherwise both GetHashCode calls run, throwing
    /// ObjectDisposedException for a null handle on either side.
    /// </summary>
    public override bool Equals(object obj) {
        if(!(obj is SpaceTreeException other)) {
            return false;
        }
        // Equality rests on type and native address.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// Both null gives true, only the left null gives false, and every other case defers to Equals.
    /// </summary>
    public static bool operator ==(SpaceTreeException a, SpaceTreeException b) {
        if(System.Object.ReferenceEquals(a, null)) {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }
    public static bool operator !=(SpaceTreeException a, SpaceTreeException b) {
        return !(a == b);
    }
    #endregion
    /// <summary>
    /// Each declaration maps one forwarded member to a native function in the library named by
    /// DllImport.
    /// </summary>
    private class InteropSupport {
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_SpaceTreeException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_SpaceTreeException_Get_Message(IntPtr instance, out IntPtr _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        public static extern InstanceData MivaNix_SpaceTreeException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
}

}
