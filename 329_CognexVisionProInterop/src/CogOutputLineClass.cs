/*
 * Wraps a COM output-line object through ComImport, and every shown method is extern and runs
 * inside that object. The class lists ICogChangeEvent as its event source, so .NET handlers attach
 * through ICogChangeEvent_Event, and the two event-configuration methods below control when those
 * events reach them.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("58F97A03-D485-11D5-BFBA-006008BE1019")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogOutputLineClass : ICogOutputLine, CogOutputLine, ICogChangeEvent_Event, ICogIOLine, ICogChangeEventConfiguration, ICogObject {
        
        /// <summary>
        /// As the matching ICogObject comments in this namespace describe, delivery stays suspended
        /// until ResumeAndFireEvent is called, so call the two as a pair with the suspend first.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The string is marshalled as a BSTR and the result returns as a raw IUnknown typed
        /// object, so cast it to the interface you need.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
