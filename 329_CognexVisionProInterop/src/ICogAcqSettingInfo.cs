/*
 * Describes acquisition settings looked up by an integer ID: whether a setting is present, and its
 * default, minimum and maximum values, all returned as doubles. As a dual interface, it can be
 * called through its vtable or through IDispatch.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("8E9B8538-43D4-4BEE-AC05-3079F3EAC309")]
    public interface ICogAcqSettingInfo
    {
        /// <summary>
        /// The COM object decides which IDs are valid; nothing here defines them.
        /// </summary>
        [DispId(0x60020000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsPresent([In] int SettingID);

        [DispId(0x60020001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DefaultValue([In] int SettingID);

        [DispId(0x60020002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double MinValue([In] int SettingID);

        [DispId(0x60020003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double MaxValue([In] int SettingID);
    }
}
