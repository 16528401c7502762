/*
 * Declares two COM-imported interfaces through which managed code calls native circle and circular
 * annulus section objects. Neither has a managed body: every member is marked InternalCall, so the
 * runtime forwards each call across the COM boundary and converts arguments as the marshaling
 * attributes direct. ICogCircle_Disp extends ICogCircle and restates, in one flat list, the
 * circle's members for geometry, display, dragging, parent-child links and change events.
 * ICogCircularAnnulusSection stands alone and gives each of its methods an explicit DispId. Keep
 * member order unchanged in both declarations, because the runtime maps a COM-imported interface's
 * members to slots by declaration order.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// ComImport marks the interface as implemented by an unmanaged COM object, so instances come
    /// from COM objects obtained elsewhere and cast to this type. That cast runs QueryInterface
    /// with the Guid below, and a Guid that does not match makes the cast throw
    /// InvalidCastException. The TypeLibType flags are type-library metadata and do not change how
    /// calls are dispatched here. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission
    /// stack walk on each call under .NET Framework code access security.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("6856FECE-EA30-11D3-AE21-0060082EB7E8")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogCircle_Disp : ICogCircle {
        /// <summary>
        /// DispId fixes the dispatch identifier a late-bound caller passes to IDispatch::Invoke.
        /// The bool crosses the boundary as a COM VARIANT_BOOL, the default for bool on COM
        /// interface members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846863)]
        bool Interactive {
            // InternalCall appears on every accessor because none has an IL body; the runtime
            // supplies the call into the COM object. [In] on a setter value means the value is
            // marshaled only toward the native side.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// String members such as this one marshal as BSTR. The marshaler allocates a BSTR for the
        /// value given to set, then converts and frees the BSTR returned by get, so managed callers
        /// never handle BSTR lifetime.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846871)]
        string TipText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846857)]
        string SelectedSpaceName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Enum-typed properties such as Color cross the boundary as their underlying integer. An
        /// integer cast to the enum that the enum does not name is therefore not rejected on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846859)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// The width is a signed 32-bit integer, and nothing here limits its range; any check on
        /// zero or negative widths happens in the native object, if at all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// This property takes CogCircleDOFConstants, while GraphicDOFEnableBase further down takes
        /// CogGraphicDOFConstants under a different DispId. They are separate properties, and a
        /// value of one enum needs an explicit cast before it can be given to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846875)]
        CogCircleDOFConstants GraphicDOFEnable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Unlike the eight properties above, this method has no DispId attribute. Its defaults are
        /// C# optional values compiled into each calling assembly: a call that omits all three
        /// sends Weight 1, the undefined polarity and CopyShape true. Changing a default here
        /// reaches callers only after they are recompiled. The result is marshaled as an interface
        /// pointer and arrives as ICogShapeModel.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.In] double Weight = 1, [System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogShapeModelPolarityConstants Polarity = Cognex.VisionPro.Interop.CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [System.Runtime.InteropServices.In] bool CopyShape = true);
        /// <summary>
        /// Setting CenterX, CenterY and Radius one at a time costs three calls across the boundary,
        /// whereas SetCenterRadius sets all three in a single call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16879778)]
        double CenterX {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16879779)]
        double CenterY {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16879780)]
        double Radius {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Area and Perimeter declare only getters, so both are read-only through this interface.
        /// Their values come from the native object rather than from anything computed in managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16879965)]
        double Area {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(16879966)]
        double Perimeter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// All three arguments are required and go to the native side in one call, so the object
        /// never receives a partial update between separate property sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCenterRadius([System.Runtime.InteropServices.In] double CenterX, [System.Runtime.InteropServices.In] double CenterY, [System.Runtime.InteropServices.In] double Radius);
        /// <summary>
        /// The Optional attribute on the out parameters is type-library metadata only. C# still
        /// requires an argument for each out parameter, so a caller that needs only the radius
        /// still passes variables, or discards, for CenterX and CenterY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCenterRadius([System.Runtime.InteropServices.Optional] out double CenterX, [System.Runtime.InteropServices.Optional] out double CenterY, [System.Runtime.InteropServices.Optional] out double Radius);
        /// <summary>
        /// The return type is the ellipse interface, not the circle one, because a general linear
        /// transform, for example one that scales X by 2 and Y by 1, turns a circle into an
        /// ellipse. CopyFlags defaults to cogCopyShapeAll whenever the caller omits it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogEllipse MapLinear([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Copy returns the concrete circle type, whereas Clone further down returns ICogObject,
        /// and CopyBase returns ICogGraphic and takes no default for CopyFlags.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogCircle Copy([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// The name comes back as a BSTR, which the marshaler converts to a managed string and
        /// frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetLocalComputerName();
        /// <summary>
        /// The result is typed only as ICogObject, so a caller who needs circle members must cast
        /// it, and that cast performs another QueryInterface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogObject Clone();
        /// <summary>
        /// The identifier is sent as a BSTR, and the result is marshaled as a raw IUnknown. Callers
        /// therefore receive an untyped COM wrapper and must cast it to an interface they know.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object CreateObject([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// UnmanagedType.Struct on an object value means a COM VARIANT, so Tag holds whatever the
        /// marshaler can convert to and from a VARIANT. This property has no DispId attribute.
        /// </summary>
        object Tag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// SpecialName marks let_Tag as a property accessor exposed as an ordinary method. It is
        /// the by-value put form of Tag, kept separate because a C# property can have only one
        /// setter. It also marshals its value as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        void let_Tag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// HasChanged has both a getter and a setter, so callers can reset it as well as read it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// If code calls this and then throws before ResumeAndFireEvent runs, the resume call is
        /// skipped. Calls that fail on the native side surface as COMException, so place the resume
        /// call in a finally block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// EventDeliverySuspended is a read-only int, not a bool, and the declaration gives it no
        /// range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DistanceToPoint takes X and Y, while DistanceFrom further down takes XLoc and YLoc. They
        /// are separate members, and nothing here says they return the same value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceToPoint([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Map accepts any ICogTransform2D and returns the general ICogShape, whereas MapLinear
        /// accepts only a linear transform and returns the ellipse type. Callers of Map must cast
        /// the result to use shape-specific members.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogShape Map([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Omitting both scales sends 1 for each. As with every default in this file, these values
        /// are baked into the caller at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToImage([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [System.Runtime.InteropServices.In] double XScale = 1, [System.Runtime.InteropServices.In] double YScale = 1);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToBoundingBox([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, and the result arrives as a rectangle interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Both values are bytes, so each lies between 0 and 255; by default the inside gets the
        /// maximum value 255 and the outside the minimum value 0. Passing the same value for both
        /// gives a buffer in which the two regions cannot be told apart by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogRLEBuffer CreateRLE([System.Runtime.InteropServices.In] byte InsidePelValue = 255, [System.Runtime.InteropServices.In] byte OutsidePelValue = 0);
        /// <summary>
        /// GraphicRectangle, MapGraphic and GetParentFromChildTransform each take a
        /// CogGraphicMapInfo marshaled as an interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogRectangle GraphicRectangle([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogGraphic MapGraphic([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Draw returns nothing; all its output goes through the render context it is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// Unlike Copy, CopyBase has no default for CopyFlags, so every call must pass one. The
        /// result is typed as ICogGraphic.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Selected and the three Selected* members below pair with the base Color, LineStyle and
        /// LineWidthInScreenPixels members: they have the same types and separate DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846865)]
        CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// The three Drag* members reuse the same color, line style and int width types as the base
        /// and selected groups.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846868)]
        CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ComAliasName records the type-library name stdole.IPictureDisp. The picture crosses the
        /// boundary in both directions as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
        [System.Runtime.InteropServices.DispId(16846872)]
        stdole.IPictureDisp MouseCursor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
            set;
        }
        [System.Runtime.InteropServices.DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// The coordinates are doubles, like the shape coordinates used elsewhere in this
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// DragAnimate and DragStop take the same parameters in the same order except the last:
        /// DragAnimate uses NowX/NowY and adds an Animation collection, while DragStop uses
        /// EndX/EndY and has none. Keep argument order exact, because every coordinate is a double
        /// and a swap still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([System.Runtime.InteropServices.In] bool On);
        /// <summary>
        /// Both coordinates are doubles, and the method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// ShapeX and ShapeY are doubles, while ScreenX and ScreenY are ints; passing them in the
        /// wrong order gives a compile error only where the types differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        /// <summary>
        /// Parent is settable and marshals as an interface pointer, while Children below has only a
        /// getter, so children are reached through the returned collection and not assigned as a
        /// whole.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16846873)]
        ICogGraphicParentChild Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        [System.Runtime.InteropServices.DispId(16846874)]
        CogGraphicChildren Children {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The transform comes back as the general ICogTransform2D interface, so callers must cast
        /// it for any more specific type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
    /// <summary>
    /// Unlike ICogCircle_Disp, this interface is flagged dual and non-extensible, is not hidden,
    /// and lists no base interface. Every method carries an explicit DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("6C71FCB5-3206-4888-9752-129BA89C86B8")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogCircularAnnulusSection {
        /// <summary>
        /// CenterX, CenterY and Radius are required, and the last three parameters are optional. A
        /// call giving only the first three sends AngleStart 0, the AngleSpan default written here
        /// and RadialScale 0.5. The defaults are compiled into callers, so changing them takes
        /// effect only after callers rebuild.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16990260)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCenterRadiusAngleStartAngleSpanRadialScale([System.Runtime.InteropServices.In] double CenterX, [System.Runtime.InteropServices.In] double CenterY, [System.Runtime.InteropServices.In] double Radius, [System.Runtime.InteropServices.In] double AngleStart = 0, [System.Runtime.InteropServices.In] double AngleSpan = 1.5707963705062866, [System.Runtime.InteropServices.In] double RadialScale = 0.5);
        /// <summary>
        /// All six out parameters must be supplied in C# despite the Optional attribute, and they
        /// come back in the same order Set takes them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16990261)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCenterRadiusAngleStartAngleSpanRadialScale([System.Runtime.InteropServices.Optional] out double CenterX, [System.Runtime.InteropServices.Optional] out double CenterY, [System.Runtime.InteropServices.Optional] out double Radius, [System.Runtime.InteropServices.Optional] out double AngleStart, [System.Runtime.InteropServices.Optional] out double AngleSpan, [System.Runtime.InteropServices.Optional] out double RadialScale);
        /// <summary>
        /// A linear transform such as an unequal X/Y scale can turn circular rings into elliptical
        /// ones, so the result is typed as an elliptical annulus section. CopyFlags defaults to
        /// cogCopyShapeAll.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16990262)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogEllipticalAnnulusSection MapLinear([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Copy keeps the circular annulus section type, so no cast is needed after copying.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16990263)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogCircularAnnulusSection Copy([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Both parameters are optional and positional. To pass a CopyFlags value without
        /// RadialFraction, use a named argument; otherwise RadialFraction must be given first, and
        /// its default is 0.5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16990264)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogCircularArc CreateCircularArc([System.Runtime.InteropServices.In] double RadialFraction = 0.5, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
