/*
 * Declares a vtable-only COM interface with one method, Dispose, which the runtime calls by slot
 * position. The interface does not inherit System.IDisposable, so a C# using statement cannot
 * release such an object and Dispose must be called explicitly.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1F53ED05-F593-4588-BF74-9CA695945D47")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)(TypeLibTypeFlags.FOleAutomation 
                    | TypeLibTypeFlags.FNonExtensible)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogImage8PixelMemory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dispose();
    }
}
