/*
 * Declares a vtable-only COM interface with a single method that returns pixel memory for a region
 * of a root image. GetRawPixelMemory reports its result through an out parameter, so the call
 * itself returns nothing and a failing HRESULT is raised as an exception.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1F53ED06-F593-4588-BF74-9CA695945D47")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogImage8Root
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRawPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory);
    }
}
