/*
 * Joins the fit-circle point parameters with Execute, which runs the fit and returns a
 * CogFitCircleResult. A ComImport interface does not inherit its base interface's vtable slots.
 * The parameter members are therefore declared again with new, ahead of Execute and in the base
 * order, so that they line up with the COM object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)), Guid("60218c18-c1ea-4436-bf62-0a88e23b7ee9")]
    public interface ICogFitCircle : ICogFitCircleParams
    {
        /// <summary>
        /// Y is an indexed COM property and C# has no named indexed properties, so it appears as a
        /// get_Y/set_Y pair that shares one DispId.
        /// </summary>
        [DispId(0x102c036), MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        new double get_Y([In] int Index);

        [DispId(0x102c036), MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        new void set_Y([In] int Index, [In] double pVal);

        [DispId(0x102c045), MethodImpl(MethodImplOptions.InternalCall)]
        new void AddPoint([In] double X, [In] double Y);

        [DispId(0x102c046), MethodImpl(MethodImplOptions.InternalCall)]
        new void SetPoint([In] int Index, [In] double X, [In] double Y);

        [DispId(0x102c047), MethodImpl(MethodImplOptions.InternalCall)]
        new void DeletePoint([In] int Index);

        /// <summary>
        /// COM clients may leave out X and Y, but C# callers must still pass both as out arguments.
        /// </summary>
        [DispId(0x102c048), MethodImpl(MethodImplOptions.InternalCall)]
        new void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

        /// <summary>
        /// SelectedSpaceName is sent as a BSTR and is "." when the caller leaves it out. The result
        /// returns as a COM interface wrapped in CogFitCircleResult.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102c014)]
        CogFitCircleResult Execute([MarshalAs(UnmanagedType.BStr), In] string SelectedSpaceName = ".");
    }
}
