/*
 * Declares a COM interface with two methods, Run and Terminate, which take no arguments and return
 * no value.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;

    [TypeLibType(4288)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("A85EAA06-6009-484B-8E66-EA81545938C7")]
    [ComImport()]
    public interface ICogImageFileTool
    {

        [DispId(16896010)]
        void Run();
        [DispId(16896011)]
        void Terminate();
    }
}
