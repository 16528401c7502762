/*
 * Declares the COM interface through which .NET code drives a rectangle shape object. It has
 * properties for position, size and display style, shape operations that return new rectangle
 * objects, and graphic hooks for drawing, dragging and parent/child links. Every member is an
 * InternalCall stub, so the runtime forwards each call to the underlying COM object and no managed
 * body runs. Strings cross as BSTRs, objects as COM interface pointers and Tag as a VARIANT. With
 * no InterfaceType attribute the interface is treated as dual, so the declaration order fixes the
 * vtable slots and members must not be reordered.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for when a reference is cast to
    /// this interface, so changing it makes that cast fail. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("4F694C1D-886E-11D2-AD21-006097FE57F1")]
    public interface ICogRectangle_Disp : ICogRectangle
    {
        /// <summary>
        /// Late-bound callers reach each member by these DispId values, so they must equal the IDs
        /// the COM object publishes and are kept as given, not renumbered.
        /// </summary>
        [DispId(0x101100f)]
        bool Interactive { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// On set the .NET string is copied into a new BSTR, and on get the returned BSTR is turned
        /// back into a managed string and released by the marshaler.
        /// </summary>
        [DispId(0x1011017)]
        string TipText { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(0x1011009)]
        string SelectedSpaceName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(0x101100a)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x101100b)]
        CogColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x101100c)]
        CogGraphicLineStyleConstants LineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x101100d)]
        int LineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x101101b)]
        CogRectangleDOFConstants GraphicDOFEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// X and Y are settable one at a time. Setting them with Width and Height in a single call
        /// is done through SetXYWidthHeight.
        /// </summary>
        [DispId(0x1019016)]
        double X { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1019020)]
        double Y { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// CenterX and CenterY have no setter. The center can only be moved through
        /// SetCenterWidthHeight, which also takes Width and Height.
        /// </summary>
        [DispId(0x1019021)]
        double CenterX { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1019022)]
        double CenterY { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1019023)]
        double Width { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1019024)]
        double Height { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Area and Perimeter are read-only values computed by the COM object from the current
        /// size.
        /// </summary>
        [DispId(0x1019157)]
        double Area { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1019158)]
        double Perimeter { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetXYWidthHeight([In] double X, [In] double Y, [In] double Width, [In] double Height);
        /// <summary>
        /// The out parameters are marked Optional for COM callers, but C# callers must still supply
        /// all four out variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetXYWidthHeight([Optional, Out] out double X, [Optional, Out] out double Y, [Optional, Out] out double Width, [Optional, Out] out double Height);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCenterWidthHeight([In] double CenterX, [In] double CenterY, [In] double Width, [In] double Height);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCenterWidthHeight([Optional, Out] out double CenterX, [Optional, Out] out double CenterY, [Optional, Out] out double Width, [Optional, Out] out double Height);
        /// <summary>
        /// Intersect, Dilate, Erode and Union take another rectangle and return a CogRectangle
        /// object. The default CopyFlags value is compiled into the caller, so omitting it passes
        /// cogCopyShapeAll.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle Intersect([In, MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle Dilate([In, MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle Erode([In, MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle Union([In, MarshalAs(UnmanagedType.Interface)] CogRectangle Other, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Unlike the set operations above, MapLinear returns CogRectangleAffine, so callers cannot
        /// treat its result as a CogRectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangleAffine MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Returns the computer name as a BSTR converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetLocalComputerName();
        /// <summary>
        /// Clone is typed as ICogObject, so callers cast the result to the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogObject Clone();
        /// <summary>
        /// The string may be a ProgID or a class ID. The result comes back as a bare IUnknown, so
        /// the caller must cast it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag carries a VARIANT in both directions, so boxed numbers, strings and COM objects map
        /// to the matching VARIANT types. It has no DispId attribute here.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// let_Tag is marked SpecialName and takes the same VARIANT as Tag's setter, giving a
        /// second, Let-style way to assign Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [DispId(0x100b011)]
        bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are separate calls with no arguments. Any
        /// state between them lives in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// EventDeliverySuspended is an int rather than a bool, so callers should compare it with
        /// zero instead of expecting true or false.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceToPoint([In] double X, [In] double Y);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// With the default XScale and YScale of 1, only the image argument needs to be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// With the defaults, pels inside the shape get the value 255 and pels outside get 0.
        /// Either value can be overridden per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRLEBuffer CreateRLE([In] byte InsidePelValue = 0xff, [In] byte OutsidePelValue = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        [DispId(0x1011010)]
        bool Selected { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1011011)]
        CogColorConstants SelectedColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1011014)]
        CogColorConstants DragColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The ComAliasName attributes keep the type library alias for the stdole picture type, so
        /// the cursor is passed as an IPictureDisp interface pointer.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        [DispId(0x1011018)]
        stdole.IPictureDisp MouseCursor { [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] set; }

        /// <summary>
        /// GraphicDOFEnableBase is typed with CogGraphicDOFConstants, while GraphicDOFEnable above
        /// uses CogRectangleDOFConstants. The two are separate properties with different DispIds.
        /// </summary>
        [DispId(0x10110ae)]
        CogGraphicDOFConstants GraphicDOFEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// DragAnimate takes the start and current coordinates plus a graphic collection for
        /// animation output. DragStop takes start and end coordinates and no collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        /// <summary>
        /// Parent is settable but Children is read-only, so children are not assigned through this
        /// interface.
        /// </summary>
        [DispId(0x1011019)]
        ICogGraphicParentChild Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(0x101101a)]
        CogGraphicChildren Children { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The transform is built from the given CogGraphicMapInfo and returned as an
        /// ICogTransform2D interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
