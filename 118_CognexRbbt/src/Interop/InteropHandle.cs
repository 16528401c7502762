using System;
using Microsoft.Win32.SafeHandles;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// A <see cref="System.Runtime.InteropServices.SafeHandle"/> implementation to expose the native object handles to .NET code.
    /// </summary>
    public class InteropHandle : SafeHandleZeroOrMinusOneIsInvalid, IInteropHandle
    {
        /// <summary>
        /// The handle value is the native shared pointer, which is passed to native calls; Address
        /// identifies the object itself.
        /// </summary>
        public IntPtr SharedPtr => handle;

        private readonly InstanceData _data;

        public IntPtr Address => _data.Address;

        internal InstanceData Instance => _data;

        public InteropHandle(InstanceData data) : base(true)
        {
            _data = data;
            // Zero or minus one counts as invalid, and ReleaseHandle is not called for it.
            SetHandle(_data.AddressPtr);
        }

        protected override bool ReleaseHandle()
        {
            // Frees the native shared pointer once, when the SafeHandle is disposed or finalized.
            Lifetime.Release(_data);
            return true;
        }
    }
}
