/*
 * Extends the map-info interface with a DestinationSpace string property. It also redeclares
 * GetTransform with the base interface's DispId, so calls made through either interface reach the
 * same member of the COM object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("7F18C549-AFCC-4865-976F-20D864A417C1")]
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    public interface ICogGraphicMapInfo_Disp : ICogGraphicMapInfo {
        
        /// <summary>
        /// DestinationSpace is a readable and writable BSTR string property.
        /// </summary>
        [DispId(16846881)]
        string DestinationSpace {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Same signature and DispId, 16846882, as ICogGraphicMapInfo.GetTransform. It hides the
        /// inherited declaration when called through an ICogGraphicMapInfo_Disp reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16846882)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetTransform([In()] [MarshalAs(UnmanagedType.BStr)] string ToSpace, [In()] [MarshalAs(UnmanagedType.Struct)] object FromSpace);
    }
}
