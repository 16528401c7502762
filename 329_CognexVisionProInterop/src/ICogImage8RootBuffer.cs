/*
 * Declares a vtable-only COM interface that extends ICogImage8Root with Width and Height getters
 * and an Initialize method, which takes dimensions, Scan0, Stride and an IDisposable. Because
 * calls go by slot, the declaration order here sets the slot numbers; Width and Height come before
 * GetRawPixelMemory.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System;

namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1F771706-F593-4588-BF74-9CA695945D47")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FOleAutomation) 
                    | TypeLibTypeFlags.FNonExtensible)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogImage8RootBuffer : ICogImage8Root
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

        /// <summary>
        /// GetRawPixelMemory is declared again because a COM-imported interface gets no slots from
        /// the interface it inherits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRawPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory);

        /// <summary>
        /// The IDisposable argument is marshaled as a COM interface pointer, so a managed object
        /// passed here reaches native code through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In()] int Width, [In()] int Height, [In()] long Scan0, [In()] int Stride, [In()] [MarshalAs(UnmanagedType.Interface)] IDisposable Disposable);
    }
}
