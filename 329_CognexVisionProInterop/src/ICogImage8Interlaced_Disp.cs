/*
 * Declares the managed view of a COM dispatch interface for an image with byte pixels and
 * interlaced scan settings, so .NET code can call the native object through the runtime's COM
 * wrapper without any managed implementation. It repeats the members of its grey-image base and
 * adds ScanType and LightingSequenceType at the end. No InterfaceType attribute is given, so the
 * runtime treats the interface as dual and calls through the vtable. The declaration order of
 * every member therefore fixes its slot and must not change.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport with the Guid below tells the runtime that this interface is defined by COM rather
    /// than implemented in .NET; the FHidden and FDispatchable type-library flags keep it out of
    /// browsers while still allowing late-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.Guid("7E78915A-160A-4CB0-9CC2-78512225077B")]
    public interface ICogImage8Interlaced_Disp : ICogImage8Grey_Disp
    {
        /// <summary>
        /// Every member carries InternalCall and has no body, so the runtime forwards each call to
        /// the native object and turns a failing HRESULT into an exception. The base members are
        /// declared again because a COM-imported interface takes its slots only from its own
        /// members, not from the interface it inherits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Allocate([In()] int Width, [In()] int Height);
        
        /// <summary>
        /// Allocated, Width and Height have only getters, so they can be read but not assigned
        /// through this interface.
        /// </summary>
        [DispId(16805893)]
        bool Allocated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16805894)]
        int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16805895)]
        int Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// FHidden hides CopyBase from type-library browsers; it returns the general ICogImage,
        /// while Copy below returns ICogImage8Grey. The default CopyMode is supplied by the C#
        /// compiler at the call site, not by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((System.Runtime.InteropServices.TypeLibFuncFlags)(TypeLibFuncFlags.FHidden)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage CopyBase([In()] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);

        /// <summary>
        /// SelectedSpaceName is marshaled as a BSTR in both directions, so a .NET string is
        /// converted on each get and each set.
        /// </summary>
        [DispId(16805897)]
        string SelectedSpaceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16805898)]
        CogCoordinateSpaceTree CoordinateSpaceTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The first argument is ToSpaceName and the second is FromSpaceName, which is the reverse
        /// of reading order; both are passed as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetTransform([In()] [MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string FromSpaceName);

        [DispId(16805899)]
        ICogTransform2D PixelFromRootTransform
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// IndexerName makes the compiled indexer appear as Pixel, so callers in other languages
        /// see get_Pixel and set_Pixel. X is the first index and Y the second, and each element is
        /// a single byte.
        /// </summary>
        [IndexerName("Pixel")]
        [DispId(16805902)]
        byte this[[In()] int X, [In()] int Y]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage8Grey Copy([In()] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);

        /// <summary>
        /// SetRoot takes the root as an input interface, while GetRoot hands one back through an
        /// out parameter rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRoot([In()] [MarshalAs(UnmanagedType.Interface)] CogImage8Root Root);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRoot([MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root);

        /// <summary>
        /// Get8GreyPixelMemory takes a data mode and a rectangle given as X, Y, Width and Height,
        /// and it returns a pixel-memory object for that region.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogImage8PixelMemory Get8GreyPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// CreateObject returns a raw IUnknown typed as object, so the caller must cast it to the
        /// interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag is marshaled as a VARIANT, so it can carry any automation-compatible value. let_Tag
        /// below is a separate assignment entry with its own slot and must stay directly after this
        /// property.
        /// </summary>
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

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// HasChanged uses the same DispId here as it does in ICogImage8Root_Disp.
        /// </summary>
        [DispId(16822289)]
        bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are declared as a pair, and
        /// EventDeliverySuspended is read back as an int rather than a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ScanType and LightingSequenceType are the two members added to the grey base; each can
        /// be read and written as an enumeration value.
        /// </summary>
        [DispId(16805968)]
        CogImageInterlacedScanTypeConstants ScanType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16805969)]
        CogImageInterlacedLightingSequenceTypeConstants LightingSequenceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
