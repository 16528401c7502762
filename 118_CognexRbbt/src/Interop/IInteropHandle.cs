using System;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// The handle that every interop wrapper exposes: the native shared pointer that is passed to
    /// native calls, and the address of the native object that identifies it.
    /// </summary>
    public interface IInteropHandle
    {
        /// <summary> The native shared pointer, passed to native entry points. </summary>
        IntPtr SharedPtr { get; }

        /// <summary> The address of the native object; two handles of one object share it. </summary>
        IntPtr Address { get; }
    }
}
