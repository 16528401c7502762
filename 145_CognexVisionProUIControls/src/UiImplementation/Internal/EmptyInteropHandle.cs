using System;
using Cognex.Rbbt.Interop;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// The handle of a managed object of the UI library that has no native object behind it:
    /// both pointers are zero.
    /// </summary>
    public sealed class EmptyInteropHandle : IInteropHandle
    {
        public IntPtr SharedPtr
        {
            get { return IntPtr.Zero; }
        }

        public IntPtr Address
        {
            get { return IntPtr.Zero; }
        }
    }
}
