/*
 * Reads shape finder results through a native handle. GetCount reports how many results the handle
 * holds, and GetAngle, GetCenter and GetSize each copy one field of the result at a given index
 * into ref variables that the caller supplies. Every call returns an Int32 status, and the data
 * comes back only through the ref arguments. Release takes the handle by ref, while the getters
 * take it by value.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal.Imports
{
    internal static class ShapeFinderResults
    {
        // Release the native shape finder results.
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ShapeFinderResults_Release",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 Release(ref IntPtr handle);

        // Begin native shape finder results methods.
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ShapeFinderResults_GetCount",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 GetCount(IntPtr handle,
                                            ref Int32 count);

        /// <summary>
        /// Writes the angle of the result at index into angle. The handle is passed by value, so
        /// the caller's handle variable is left unchanged.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ShapeFinderResults_GetAngle",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 GetAngle(IntPtr handle,
                                            int index,
                                            ref float angle);

        /// <summary>
        /// One call writes both coordinates of the center, x and y, of the result at index.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ShapeFinderResults_GetCenter",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 GetCenter(IntPtr handle,
                                             int index,
                                             ref float x,
                                             ref float y);

        /// <summary>
        /// Returns width and height together in one call, the same way GetCenter returns the center
        /// coordinates.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "ShapeFinderResults_GetSize",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 GetSize(IntPtr handle,
                                           int index,
                                           ref float width,
                                           ref float height);
    }
}
