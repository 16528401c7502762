/*
 * Declares a hidden, dispatch-capable interface that extends ICogRLEBuffer with read-only state
 * (initialization and binary flags, size, pixel values, run count), settable X and Y, and general
 * object members such as cloning, a Tag value, change tracking and event suspension. A ComImport
 * interface does not inherit its base's vtable slots, so the ICogRLEBuffer methods are declared
 * again here. The declaration order of all members fixes the slot each call goes through.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("71582eaf-cdd6-11d3-ae10-00104b1caa62"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface ICogRLEBuffer_Disp : ICogRLEBuffer
    {
        /// <summary>
        /// Initted, Binary, Width, Height and NumRuns have only getters; X and Y are the only
        /// position values that can also be set.
        /// </summary>
        [DispId(0x1019000)]
        bool Initted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x1019007)]
        bool Binary { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x1019008)]
        int X { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x1019009)]
        int Y { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x101900b)]
        int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x101900c)]
        int Height { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// IndexerName gives this two-argument, read-only indexer the name Pixel for COM and other
        /// languages; in C# it is read as buffer[x, y].
        /// </summary>
        [IndexerName("Pixel"), DispId(0x101900d)]
        byte this[[In] int X, [In] int Y] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x1019012)]
        int NumRuns { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// These four repeat ICogRLEBuffer's methods without DispIds; they must stay in this
        /// position, because moving or deleting them shifts every later vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogImage8Grey CreateImage8Grey();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawIntoImage8Grey([In, MarshalAs(UnmanagedType.Interface)] ICogImage8Grey Image, [In] bool TransparencyEnabled = false, [In] byte TransparencyValue = 0);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogRLEBuffer PixelMap([In] ref byte[] Map);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogRLEBuffer Combine([In, MarshalAs(UnmanagedType.Interface)] CogRLEBuffer SubImage, [In] ref byte[] Map, [In] byte TransparencyValue = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag is marshaled as a VARIANT, so any automation-compatible value can be stored and read
        /// back as object.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// let_Tag is a second put accessor for Tag, declared as a plain method because a C#
        /// property can have only one setter; SpecialName keeps it marked as an accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [DispId(0x100b011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();

        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
