/*
 * Redeclares the four setting-query methods on a hidden dispatch interface so that they occupy its
 * own vtable slots, because a COM-imported interface does not inherit its base's members into its
 * layout; these copies carry no DispId of their own.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("ABE22A19-7DA5-475D-9A4F-CA8DB22D0AEB")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqSettingInfo_Disp : ICogAcqSettingInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsPresent([In] int SettingID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double DefaultValue([In] int SettingID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double MinValue([In] int SettingID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double MaxValue([In] int SettingID);
    }
}
