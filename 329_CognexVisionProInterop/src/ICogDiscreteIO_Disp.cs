/*
 * Declares a hidden dispatchable COM interface with two read-only properties whose getters forward
 * to the COM object and return CogInputLines and CogOutputLines marshaled as interface pointers.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity, Guid("A55A99BF-1434-49FF-9754-4E428AFEE374"), ComImport]
    public interface ICogDiscreteIO_Disp : ICogDiscreteIO
    {
        [DispId(16781313)]
        CogInputLines InputLines { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(16781314)]
        CogOutputLines OutputLines { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
