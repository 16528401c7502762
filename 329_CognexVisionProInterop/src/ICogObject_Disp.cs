/*
 * Declares the hidden dispatch form of ICogObject. It repeats the same methods and adds a Tag
 * property with get and set accessors beside the let_Tag method. The runtime forwards every call
 * to the COM object, and none of the members has a managed body.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("F158D4C8-C6A7-4C91-B7BB-5FB2F51EB73C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogObject_Disp : ICogObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct on an object crosses as a VARIANT in both directions, so numbers,
        /// strings or object references all fit. The get and set accessors sit beside the separate
        /// let_Tag entry.
        /// </summary>
        object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
