/*
 * Wraps a native cancellation token. The public constructor asks the native library to create one
 * and keeps the result in an InteropHandle. Cancel, GetTypeMeta and ToString pass that handle to
 * native functions. Each native call returns an InstanceData status, and ThrowIfError checks it
 * before any out value is used. Equality and hashing go by the native address, so two wrappers are
 * equal only when they hold the same native object.
 */
using C = MivaNix;
namespace MivaNix {
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Provides methods for checking whether cancellation has been requested.
    /// </summary>
    /// <seealso cref="C.ShareableBase" />
    /// <seealso cref="Cognex.Rbbt.IObject" />
    public sealed class CancelToken : ShareableBase, Cognex.Rbbt.IObject {
        /// <summary>
        /// This is null only when the internal constructor was given null, because the public
        /// constructor always stores a new InteropHandle. Every member checks it and throws
        /// ObjectDisposedException rather than passing a null handle to native code.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <inheritdoc/>
        public override IInteropHandle Handle {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Native entry points in MivaNix.Core.ffi.dll. Each returns an InstanceData status, and
        /// results, where there are any, come back through out parameters.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CancelToken_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CancelToken_Cancel_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CancelToken_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static InstanceData MivaNix_CancelToken_ToString_(IntPtr instance, out IntPtr _OutResult_);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CancelToken"/> class.
        /// </summary>
        public CancelToken() {
            InstanceData _result_ = InteropSupport.MivaNix_CancelToken_Construct_(out InstanceData _OutResult_);
            // If ThrowIfError throws, the constructor leaves before _OutResult_ is wrapped, so no
            // handle is kept for a failed construction.
            _result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);

        }

        /// <summary>
        /// Wraps an existing native handle without calling the native constructor. The handle is
        /// stored as given, even if it is null.
        /// </summary>
        internal CancelToken(InteropHandle handle) {
            _interopHandle = handle;


        }

        /// <summary>
        /// Sets the cancellation state to true.
        /// </summary>
        public void Cancel() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The native status is checked here too, so a failed cancel raises an exception rather
            // than returning silently.
            InteropSupport.MivaNix_CancelToken_Cancel_(Conversion.ToHandle(this)).ThrowIfError();


        }

        /// <inheritdoc/>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _result_ = InteropSupport.MivaNix_CancelToken_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _result_.ThrowIfError();
            return Conversion.GetObject<C.Meta.TypeMeta>(_OutResult_);
        }

        /// <inheritdoc/>
        public override String ToString() {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _result_ = InteropSupport.MivaNix_CancelToken_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            _result_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <inheritdoc/>
        public override Int32 GetHashCode() {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Hashes the native address, so every wrapper of the same native object gets the same
            // hash. A null handle throws rather than hashing to a default value.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj) {
            // GetHashCode throws on a null handle, so comparing with a wrapper whose handle is
            // null throws ObjectDisposedException instead of returning false.
            if (!(obj is CancelToken other))
                return false;
            // Equality compares native addresses, so only wrappers of the same native object count
            // as equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(CancelToken a, CancelToken b) {
            // The casts to Object make these null tests compare references. Without them the test
            // would call this operator again and recurse without end.
            if (((Object)a) == null)
                return ((Object)b == null);
            return a.Equals(b);
        }

        public static bool operator !=(CancelToken a, CancelToken b) {
            return !(a == b);
        }
    }
}
