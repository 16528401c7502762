/*
 * Wraps a native object built from an IChangedEvent's handle and reached only through its own
 * interop handle. The public constructor passes the target's handle to a native constructor,
 * checks the returned status and keeps the handle it gets back. GetTypeMeta and ToString each make
 * one native call on that handle in the same status-then-result way. Dispose releases the handle
 * and nulls it; after that GetTypeMeta, ToString and GetHashCode throw ObjectDisposedException.
 * Hashing and equality use the native address, so two wrappers over one native object compare
 * equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;


namespace MivaNix.Implementation
{
    public sealed class ChangedEventSuspender: ShareableBase, IObject, IDisposable
    {
        /// <summary>
        /// Null once Dispose has run; GetTypeMeta, ToString and GetHashCode test for that and throw
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        public void Dispose()
        {
            // The null-conditional call makes a second Dispose a no-op instead of a
            // NullReferenceException.
            _interopHandle?.Dispose();
            _interopHandle = null;
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_ChangedEventSuspender_Construct_0_std_shared_ptr_MivaNix_IChangedEvent_(IntPtr suspendableObject, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_ChangedEventSuspender_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_ChangedEventSuspender_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
    
        public ChangedEventSuspender(IChangedEvent suspendableObject)
        {
            InstanceData newExceptionStatus0;
            InstanceData _OutResult_;
            // The target is cast to IObject to get its native handle, and the native side fills
            // _OutResult_ with the new instance.
            newExceptionStatus0 = InteropSupport.MivaNix_Implementation_ChangedEventSuspender_Construct_0_std_shared_ptr_MivaNix_IChangedEvent_(((IObject)suspendableObject).ToHandle(), out _OutResult_);
            // The status is checked before _OutResult_ is wrapped, so a failed native construction
            // throws before any handle is stored.
            newExceptionStatus0.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
    
        /// <summary>
        /// Adopts an existing handle without a native call; this wrapper then owns it and releases
        /// it in Dispose.
        /// </summary>
        internal ChangedEventSuspender(InteropHandle handle)
        {
            _interopHandle = handle;
        }
    
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData newExceptionStatus0;
            InstanceData _OutResult_;
            newExceptionStatus0 = InteropSupport.MivaNix_Implementation_ChangedEventSuspender_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
            newExceptionStatus0.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }
    
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData newExceptionStatus0;
            IntPtr _OutResult_;
            newExceptionStatus0 = InteropSupport.MivaNix_Implementation_ChangedEventSuspender_ToString_(this.ToHandle(), out _OutResult_);
            newExceptionStatus0.ThrowIfError();
            // The native call hands back a string pointer that GetString turns into a managed
            // string.
            return _OutResult_.GetString();
        }
    
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            // The hash comes from the native address, so it stays fixed for the wrapper's lifetime
            // and is shared by every wrapper over that address.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by native addresses, as in the other wrapper types.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ChangedEventSuspender other)) return false;
            // The hash comparison is a quick reject and the address comparison decides. Passing a
            // disposed suspender throws from its GetHashCode, while a non-suspender returns false
            // at once.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ChangedEventSuspender a, ChangedEventSuspender b)
        {
            // Two nulls are equal and a null left side against a non-null one is not; a non-null
            // left side against null reaches Equals, which returns false.
            if (ReferenceEquals(a, null)) 
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(ChangedEventSuspender a, ChangedEventSuspender b)
        {
            return !(a == b);
        }

    }
}
