/*
 * Declares the dispatch view of a root image buffer. It combines the size getters,
 * GetRawPixelMemory and Initialize with general object members such as Clone, CreateObject, Tag
 * and HasChanged. Width and Height carry the same DispIds as in ICogImage8RootBuffer, so
 * late-bound calls by id reach the matching members. No InterfaceType attribute is given, so the
 * runtime treats the interface as dual and the member order fixes each vtable slot.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity makes the .NET Framework check the unmanaged-code permission
    /// once at link time instead of walking the stack on every call.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E0AC12F5-F593-4588-BF74-9CA695945D47")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface ICogImage8Root_Disp
    {
        [DispId(16805924)]
        int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16805925)]
        int Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRawPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory);

        /// <summary>
        /// Initialize passes Scan0 as a 64-bit long and passes the IDisposable as a COM interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In()] int Width, [In()] int Height, [In()] long Scan0, [In()] int Stride, [In()] [MarshalAs(UnmanagedType.Interface)] System.IDisposable Disposable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// CreateObject takes a ProgID or class ID as a BSTR and returns a raw IUnknown, which the
        /// caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// SpecialName marks let_Tag as an accessor-style method; it has its own slot after Tag's
        /// getter and setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);

        [DispId(16822289)]
        bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
