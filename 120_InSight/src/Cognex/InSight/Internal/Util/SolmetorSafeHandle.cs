using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal.Util
{
    /// <summary>
    /// Owns a handle of the native library and gives it back through the release entry point of its kind.
    /// </summary>
    internal sealed class SolmetorSafeHandle : SafeHandle
    {
        internal delegate Status ReleaseFunction(ref IntPtr handle);

        private readonly ReleaseFunction mRelease;

        public SolmetorSafeHandle(IntPtr handle, ReleaseFunction release)
            : base(IntPtr.Zero, true)
        {
            mRelease = release;
            SetHandle(handle);
        }

        /// <summary>The native handle, for passing to the library's entry points.</summary>
        public IntPtr Handle
        {
            get { return handle; }
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            IntPtr h = handle;
            return mRelease(ref h).Value >= 0;
        }
    }
}
