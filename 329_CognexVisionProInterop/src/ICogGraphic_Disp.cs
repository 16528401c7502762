/*
 * Declares the dispatch view of a basic graphic's appearance and rendering. The selected space
 * name, visibility, colour, line style and line width are plain properties. GraphicRectangle,
 * MapGraphic and Draw each depend on a CogGraphicMapInfo or CogRenderContext supplied by the
 * caller.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("AF2B1858-8A52-4229-B7D7-0AEE986D685C"), TypeLibType((short) 0x1010), SuppressUnmanagedCodeSecurity, ComImport]
    public interface ICogGraphic_Disp : ICogGraphic
    {
        /// <summary>
        /// The name crosses the COM boundary as a BSTR in both directions.
        /// </summary>
        [DispId(0x1011009)]
        string SelectedSpaceName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x101100a)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101100b)]
        CogColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101100c)]
        CogGraphicLineStyleConstants LineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The width is an int, so fractional widths cannot be expressed.
        /// </summary>
        [DispId(0x101100d)]
        int LineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x40)] [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// This takes both a transform and map info and returns an interface, so the result can be
        /// any ICogGraphic implementation.
        /// </summary>
        [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x40)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// CopyFlags selects what the copy includes, and the result is typed only as ICogGraphic,
        /// so callers cast it to the concrete interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
