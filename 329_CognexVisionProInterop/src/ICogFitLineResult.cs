/*
 * Declares the dual COM interface that reads the output of a line fit: the Y value, used flag and
 * distance of each point by index, the fitted line, and graphics built from the result. It has no
 * setters, and each call is forwarded to the native object through COM interop.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("020800F3-2DA4-4DDE-8E6C-F8675F6CB80A")]
    public interface ICogFitLineResult {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x102C18F)]
        double get_Y([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x102C190)]
        bool get_Used([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x102C191)]
        double get_Distance([In] int Index);
        /// <summary>
        /// Returns X, Y, the used flag and the distance for one index in a single call, instead of
        /// one call to each indexed getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C192)]
        void GetXYUsedDistance([In] int Index, [Optional, Out] out double X, [Optional, Out] out double Y, [Optional, Out] out bool Used, [Optional, Out] out double Distance);
        /// <summary>
        /// MarshalAs(UnmanagedType.Interface) makes the line arrive as a COM interface pointer
        /// wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C194)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLine GetLine();
        /// <summary>
        /// The GraphicOptions enumeration value selects which graphics go into the returned
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C195)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogGraphicCollection CreateResultGraphics([In] CogFitLineResultGraphicConstants GraphicOptions);
    }
}
