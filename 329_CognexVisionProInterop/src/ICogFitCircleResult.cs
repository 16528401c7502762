/*
 * Reads back a finished circle fit. For each point it gives Y, whether the point was used, and its
 * distance, or all four values in one call. It also gives the fitted circle and a graphics
 * collection built from chosen options.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("a1a3a6ec-9061-474a-9f66-d52aa8de8530"), ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
    public interface ICogFitCircleResult
    {
        /// <summary>
        /// Only getters are declared for the per-point values, so no result can be written through
        /// this interface.
        /// </summary>
        [DispId(0x102c17f), MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        double get_Y([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102c180), System.Runtime.CompilerServices.SpecialName]
        bool get_Used([In] int Index);

        [System.Runtime.CompilerServices.SpecialName, DispId(0x102c181), MethodImpl(MethodImplOptions.InternalCall)]
        double get_Distance([In] int Index);

        /// <summary>
        /// Fetches X, Y, Used and Distance for one index in a single COM call instead of one call
        /// per indexed getter. All four outputs are optional to COM clients.
        /// </summary>
        [DispId(0x102c182), MethodImpl(MethodImplOptions.InternalCall)]
        void GetXYUsedDistance([In] int Index, [Optional] out double X, [Optional] out double Y, [Optional] out bool Used, [Optional] out double Distance);

        [DispId(0x102c184), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogCircle GetCircle();

        /// <summary>
        /// GraphicOptions is passed by value as an enum, and the collection comes back as a COM
        /// interface wrapped as CogGraphicCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102c185)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogGraphicCollection CreateResultGraphics([In] CogFitCircleResultGraphicConstants GraphicOptions);
    }
}
