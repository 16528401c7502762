/*
 * Declares the control's two COM interfaces: an IDispatch-only outgoing interface whose Resize the
 * sink helper implements to receive events, and a dual interface exposing Refresh.
 */
namespace Cognex.VisionPro.Interop
{
    using Microsoft.Win32;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Implemented by the sink helper; the event source raises Resize through dispatch id 1.
    /// </summary>
    [ComImport, Guid("DB02D30D-BABA-452E-BCDF-A486D593260B"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CogCalibCheckerEdit
    {
        /// <summary>event Resize</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Resize();
    }

    /// <summary>
    /// Refresh here uses the same dispatch id as in the control class and the hidden interface.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable), Guid("795BC3DC-426D-4E8E-BA8A-6913AB7AA0C8")]
    public interface _CogCalibCheckerEdit
    {
        /// <summary>member refresh</summary>
        [DispId(0x6003000D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }
}
