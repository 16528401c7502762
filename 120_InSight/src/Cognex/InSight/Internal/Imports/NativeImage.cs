/*
 * Binds native image creation over a pixel buffer plus its Release; the static constructor loads
 * the native DLL before either call binds.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal.Imports {
    internal static class NativeImage {
        static NativeImage() {
            NativeDll.ExtractAndLoad();
        }

        /// <summary>
        /// Takes the pixel size, a pointer to the pixels, width, height, an alignment modulus and a
        /// y-update count, and writes the new image handle through ref image.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "Image_CreateFromUnownedBuffer", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status CreateFromUnownedBuffer(Int32 sizeOfPel, IntPtr pels, Int32 sizeX,
                                                            Int32 sizeY, Int32 alignModulus, Int32 yUpdatePels,
                                                            ref IntPtr image);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "Image_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr image);
	}
}
