/*
 * Declares a COM-imported interface whose Run and Terminate calls the runtime forwards to the
 * native object's vtable slots in declaration order, raising any failing HRESULT as an exception.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [ComImport()]
    [Guid("5F688BAE-6F20-458C-8E11-07E5684DAC79")]
    [SuppressUnmanagedCodeSecurity()]
    [TypeLibType(4288)]
    public interface ICogIntersectLineLineTool {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896010)]
        void Run();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896011)]
        void Terminate();
    }
}
