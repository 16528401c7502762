/*
 * Declares a COM-imported interface with Run and Terminate, each forwarded by the runtime to the
 * native object's vtable slot matching its declared position, with failing HRESULTs surfacing as
 * exceptions.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [ComImport()]
    [Guid("A522C23D-E630-4080-B3BD-878F12316E78")]
    [SuppressUnmanagedCodeSecurity()]
    [TypeLibType(4288)]
    public interface ICogIntersectLineEllipseTool {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896010)]
        void Run();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896011)]
        void Terminate();
    }
}
