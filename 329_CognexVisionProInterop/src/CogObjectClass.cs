/*
 * Binds the COM class with this GUID to .NET. ComImport makes new CogObjectClass() create the COM
 * object, and each extern InternalCall method forwards to the matching ICogObject member on that
 * object, so the class holds no managed state. ClassInterfaceType.None gives it no class interface
 * of its own.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("0EA72B37-C6A7-4C91-B7BB-5FB2F51EB73C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class CogObjectClass : ICogObject, CogObject {
        
        [DispId(16818177)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [DispId(16818210)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [DispId(16818218)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject(
                    [In()]
                    [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// This DispId equals CogObjectStateIDs.cogObject_Tag, 16818219. The object argument is
        /// marshalled as a VARIANT.
        /// </summary>
        [DispId(16818219)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
