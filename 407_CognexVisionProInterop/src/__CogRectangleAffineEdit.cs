/*
 * Declares a COM interface reached only through IDispatch, with one parameterless void method,
 * Change. Callers reach it by DispId 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The Guid ties this declaration to the COM interface ID, so it must not change.
    /// </summary>
    [ComImport, Guid("C0161B98-5E58-4514-BC85-BA2F4EC4912E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
public interface __CogRectangleAffineEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Change();
    }
}
