/*
 * Wraps a native font family object through an interop handle, and also offers a static query for
 * the available family names. Every native call returns a status that is checked with ThrowIfError
 * before the out result is converted into a managed string or object. Instance members throw
 * ObjectDisposedException once the handle is null. Equality and hashing follow the native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix {
    public sealed class FontFamily : ShareableBase, Cognex.Rbbt.IObject {
        /// <summary>
        /// Null marks the wrapper as disposed, and the instance members check for it before calling
        /// into native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Object Constructor.
        /// </summary>
        public FontFamily() {
            InstanceData _exceptionStatus;
            InstanceData _OutResult_LibraryBinding;
            _exceptionStatus = InteropSupport.MivaNix_FontFamily_Construct_( out _OutResult_LibraryBinding );
            // The status is checked before wrapping, so no handle is created when native
            // construction fails.
            _exceptionStatus.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_LibraryBinding);
        }

        /// <summary>
        /// Adopts a handle that already exists, with no native call.
        /// </summary>
        internal FontFamily(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// Needs no instance or handle. The native side returns the names as an object that
        /// Conversion.GetObject turns into a StringCollection.
        /// </summary>
        static public StringCollection GetFamilyNames() {
            InstanceData _exceptionStatus;
            InstanceData _OutResult_LibraryBinding;
            _exceptionStatus = InteropSupport.MivaNix_FontFamily_GetFamilyNames_( out _OutResult_LibraryBinding );
            _exceptionStatus.ThrowIfError();
            return Conversion.GetObject<StringCollection>( _OutResult_LibraryBinding );
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle==null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData _exceptionStatus;
            InstanceData _OutResult_LibraryBinding;
            _exceptionStatus = InteropSupport.MivaNix_FontFamily_GetTypeMeta_const_( Conversion.ToHandle( this ) , out _OutResult_LibraryBinding );
            _exceptionStatus.ThrowIfError();
            // The type metadata comes back as native object data and is converted into a managed
            // TypeMeta wrapper.
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>( _OutResult_LibraryBinding );
        }

        public override String ToString() {
            if (_interopHandle==null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData _exceptionStatus;
            IntPtr _result_LibraryBinding;
            // The native side returns the text as a pointer, which Conversion.GetString turns into
            // a managed string.
            _exceptionStatus = InteropSupport.MivaNix_FontFamily_ToString_( Conversion.ToHandle( this ), out _result_LibraryBinding );
            _exceptionStatus.ThrowIfError();
            return Conversion.GetString( _result_LibraryBinding );
        }

        #region Generated Comparison Operators
        public override int GetHashCode() {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            // Based on the native address, so wrappers that share an address share a hash code.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Native addresses are compared, so this holds exactly when the other object is a
        /// FontFamily at the same address.
        /// </summary>
        public override bool Equals(Object obj) {
            // Null or a different type gives false without touching any handle.
            if (!(obj is FontFamily other)) { return false; }
            // Calling other.GetHashCode first means a disposed argument, or a disposed this,
            // throws ObjectDisposedException. The hashes are compared before the addresses.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(FontFamily a, FontFamily b) {
            if((object)a == null) {
                // The casts to object stop these null tests from calling this operator again.
                return (object)b == null;
            }
            return a.Equals(b);
        }

        public static bool operator !=(FontFamily a, FontFamily b) {
            return !(a == b);
        }
        #endregion

        /// <summary>
        /// The native entry points report failure through the status they return and deliver their
        /// results through out parameters.
        /// </summary>
        private class InteropSupport {
           [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_FontFamily_Construct_")]
            public static extern InstanceData  MivaNix_FontFamily_Construct_([System.Runtime.InteropServices.Out,System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_FontFamily_GetFamilyNames_")]
            public static extern InstanceData  MivaNix_FontFamily_GetFamilyNames_([System.Runtime.InteropServices.Out,System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_FontFamily_GetTypeMeta_const_")]
            public static extern InstanceData  MivaNix_FontFamily_GetTypeMeta_const_(IntPtr instance, [System.Runtime.InteropServices.Out,System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_FontFamily_ToString_")]
            public static extern InstanceData  MivaNix_FontFamily_ToString_(IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);
        }
    }
}
