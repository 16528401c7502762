using System;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// Called by native code to read up to size bytes into address; returns the count read, 0 at
    /// the end of the stream, -1 on failure.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int StreamRead(IntPtr address, int size);

    /// <summary>
    /// Called by native code to write size bytes from address; returns 0, or -1 on failure.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int StreamWrite(IntPtr address, int size);
}
