/*
 * Declares a hidden COM interface for the checkerboard calibration edit control, giving each
 * property accessor and method a dispatch id that calls are routed through.
 */
namespace Cognex.VisionPro.Interop
{
    using Microsoft.Win32;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("4A7A607C-F8FB-4F77-B382-D0022416120F"), TypeLibType(TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity]
    public interface CogCalibCheckerEdit___v0
    {
        /// <summary>member editFrame</summary>
        [DispId(0x68030009)]
        object EditFrame
        {
            // Returned as an IDispatch pointer and marked hidden in the type library.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68030009)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>member subject</summary>
        [DispId(0x68030008)]
        CogCalibCheckerboardTool Subject
        {
            // Subject is passed in both directions as a COM interface pointer rather than as
            // IDispatch.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030008)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030008)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>member AutoCreateTool</summary>
        [DispId(0x68030007)]
        bool AutoCreateTool
        {
            // AutoCreateTool is a plain boolean property with a getter and an input-only setter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030007)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030007)]
            [param: In]
            set;
        }

        /// <summary>member refresh</summary>
        [DispId(0x6003000D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>member controls</summary>
        [DispId(0x6803000E)]
        object Controls
        {
            // Like EditFrame, returned as IDispatch and hidden from the type library.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803000E)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
