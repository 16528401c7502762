/*
 * Declares a COM interface reached only through IDispatch, with one parameterless void method,
 * Change. Late-bound callers invoke it by DispId 1, not by vtable position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport binds this declaration to the interface whose ID is this Guid, so the Guid must
    /// stay exactly as it is.
    /// </summary>
    [ComImport, Guid("914974DC-D317-46BB-8999-91A59644CCF5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
public interface __CogEllipticalArcEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Change(); 
    }
}
