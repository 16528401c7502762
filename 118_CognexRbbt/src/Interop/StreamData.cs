using System;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    // size must be left in sync with StreamData in vsCEInteropStream.h
    [StructLayout(LayoutKind.Sequential)]
    public struct StreamData
    {
        public IntPtr ReadDelegatePtr { get; set; }

        public IntPtr WriteDelegatePtr { get; set; }
    }
}
