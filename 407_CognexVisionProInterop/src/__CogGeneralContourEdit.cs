/*
 * Declares a COM interface reached only through IDispatch, with three void methods. Change and
 * Resize take no arguments, and SelSegment passes one int index in. Calls are matched by DispIds 1
 * to 3, not by order in the file.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport, Guid("6EEF2FD9-E683-400A-8583-5F6609742C7D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
public interface __CogGeneralContourEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Change();

        /// <summary>
        /// The In-only int parameter here has the same shape as
        /// __CogGeneralContourEdit_SelSegmentEventHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void SelSegment([In] int Index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void Resize();
    }
}
