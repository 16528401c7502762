/*
 * Defines the list of points that a circle fit works on: points are added, overwritten, deleted or
 * read back by index, and each Y can also be read or written on its own. Derived interfaces
 * declare these members again first, so their order here fixes the leading vtable slots and must
 * not change.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("d7fb1315-fffb-4808-a25f-6563fb366fac"), TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)), ComImport, SuppressUnmanagedCodeSecurity]
    public interface ICogFitCircleParams
    {
        /// <summary>
        /// get_Y and set_Y share DispId 0x102c036 because they are the get and put halves of one
        /// indexed Y property.
        /// </summary>
        [DispId(0x102c036), MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        double get_Y([In] int Index);

        [DispId(0x102c036), MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        void set_Y([In] int Index, [In] double pVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102c045)]
        void AddPoint([In] double X, [In] double Y);

        [DispId(0x102c046), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPoint([In] int Index, [In] double X, [In] double Y);

        [DispId(0x102c047), MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePoint([In] int Index);

        /// <summary>
        /// Both coordinates of one point come back through out parameters in a single call, which
        /// saves two indexed reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102c048)]
        void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);
    }
}
