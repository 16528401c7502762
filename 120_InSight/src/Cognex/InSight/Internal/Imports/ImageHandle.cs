/*
 * Declares the native entry points that wrap a caller's pel buffer in a native image handle and
 * release that handle, and loads the native library before either one runs. Both calls report an
 * Int32 status instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal.Imports
{
    internal static class ImageHandle
    {
        /// <summary>
        /// Sequential layout with 8-byte packing keeps the fields in their declared order when the
        /// struct is marshalled to Create.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct PelBuffer
        {
            public Int32 SizeOfPel;
            public IntPtr Pels;
            public int SizeX;
            public int SizeY;
            public int AlignModulus;
            public int YUpdatePels;
        }

        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ImageHandle_Create",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 Create(ref PelBuffer buffer,
                                          ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ImageHandle_Release",
                   CallingConvention = CallingConvention.Cdecl)]
        [System.Runtime.ConstrainedExecution.ReliabilityContract(
            System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
            System.Runtime.ConstrainedExecution.Cer.Success)]
        public extern static Int32 Release(ref IntPtr handle);

        /// <summary>
        /// Runs before the first call to Create or Release, so the native library is loaded before
        /// those imports are used.
        /// </summary>
        static ImageHandle()
        {
            Cognex.InSight.Internal.Util.NativeDll.ExtractAndLoad();
        }
    }
}
