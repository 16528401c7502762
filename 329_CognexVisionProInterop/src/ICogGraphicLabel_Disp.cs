/*
 * Declares a COM interface for a graphic label so .NET code can drive an object implemented
 * outside .NET. Every property accessor and method is an InternalCall stub. The runtime turns each
 * call into a call on the COM object, with strings sent as BSTRs, interface arguments as COM
 * interface pointers and object values as VARIANTs. The members cover placement and text, colors
 * and line styles for the normal, selected and drag states, copying and mapping through
 * transforms, drawing, dragging and handles, parent and child links, and tags and event
 * suspension. The interface holds no .NET-side state, so each read or write goes to the COM
 * object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;
    using stdole;
    
    
    /// <summary>
    /// The Guid is the interface identifier the runtime asks the COM object for. ComImport marks
    /// the type as defined by COM rather than implemented in .NET. SuppressUnmanagedCodeSecurity
    /// skips the unmanaged-code permission stack walk on each call. No InterfaceType attribute is
    /// given, so the runtime treats the interface as dual, and the declaration order of the members
    /// below is the slot order used for early-bound calls. No member sets PreserveSig, so a failing
    /// HRESULT from any call is raised as a .NET exception.
    /// </summary>
    [Guid("B0F0E057-44EB-11D3-826D-000086315C67")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    [ComImport()]
    public interface ICogGraphicLabel_Disp : ICogGraphicLabel {
        
        /// <summary>
        /// A BSTR-marshaled string property: on set the .NET string is converted to a COM BSTR, and
        /// on get the returned BSTR becomes a new .NET string.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName {
            // TypeLibFunc only records the type library's function flags for reflection and tools;
            // the value 256 used on the accessors does not change how the call is made.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In() means the value only flows into the COM object; nothing is copied back to the
            // caller after the set returns.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Visible has no MarshalAs, so the default conversion for bool on a COM interface applies.
        /// That default is VARIANT_BOOL, the same form the bool parameters further down request
        /// explicitly with VariantBool.
        /// </summary>
        [DispId(16846858)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed property crosses as its underlying integer. A value cast to
        /// CogColorConstants from any integer reaches the COM object without a range check on the
        /// .NET side.
        /// </summary>
        [DispId(16846859)]
        CogColorConstants Color {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Interactive follows the same bool conversion as Visible.
        /// </summary>
        [DispId(16846863)]
        bool Interactive {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// TipText uses the same BSTR conversion in both directions as SelectedSpaceName.
        /// </summary>
        [DispId(16846871)]
        string TipText {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Typed as CogGraphicLabelDOFConstants. GraphicDOFEnableBase further down uses
        /// CogGraphicDOFConstants under a different DispId, so the COM object sees these as two
        /// separate members.
        /// </summary>
        [DispId(16846875)]
        CogGraphicLabelDOFConstants GraphicDOFEnable {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// X and Y are plain doubles passed by value; they can also be supplied together with Text
        /// through SetXYText.
        /// </summary>
        [DispId(16879678)]
        double X {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16879679)]
        double Y {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16879694)]
        string Text {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Rotation is a double passed by value, with no conversion or range handling on the .NET
        /// side.
        /// </summary>
        [DispId(16879695)]
        double Rotation {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Alignment takes a CogGraphicLabelAlignmentConstants value, passed as its integer like
        /// the other enum properties.
        /// </summary>
        [DispId(16879696)]
        CogGraphicLabelAlignmentConstants Alignment {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Font exchanges a stdole IFontDisp interface pointer; ComAliasName records the stdole
        /// type name for tools. The set accessor and let_Font below carry the same DispId,
        /// 16879697, so a font can be assigned through either one.
        /// </summary>
        [DispId(16879697)]
        IFontDisp Font {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IFontDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IFontDisp")]
            set;
        }
        
        /// <summary>
        /// let_Font is the property-put form of Font, exposed as a separate SpecialName method
        /// because the set accessor holds the other put form. In dispatch terms, one is a value put
        /// and the other a reference put of the same id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(16879697)]
        [TypeLibFunc(((short)(256)))]
        void let_Font([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")]  IFontDisp ppFont);
        
        /// <summary>
        /// SelectedBackgroundColor, DragBackgroundColor and BackgroundColor all take
        /// CogColorConstants and differ only in DispId.
        /// </summary>
        [DispId(16879981)]
        CogColorConstants SelectedBackgroundColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16879982)]
        CogColorConstants DragBackgroundColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16879815)]
        CogColorConstants BackgroundColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Offset and OffsetAngle are doubles. Each has a string property beside it naming a space,
        /// OffsetSpaceName and OffsetAngleSpaceName, both marshaled as BSTRs.
        /// </summary>
        [DispId(16879818)]
        double Offset {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16879820)]
        string OffsetSpaceName {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16879819)]
        double OffsetAngle {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16879821)]
        string OffsetAngleSpaceName {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Sends two 8-byte reals and a BSTR in one call. Their types match the X, Y and Text
        /// properties. The value 64 passed to TypeLibFunc on methods is the FHidden flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16879683)]
        [TypeLibFunc(((short)(64)))]
        void SetXYText([In()] [MarshalAs(UnmanagedType.R8)] double X, [In()] [MarshalAs(UnmanagedType.R8)] double Y, [In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Hands the COM object a CogTransform2DLinear interface pointer and returns a
        /// CogGraphicLabel pointer. When a C# caller omits CopyFlags, the compiler inserts
        /// cogCopyShapeAll at the call site, so changing this default only affects callers compiled
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16879844)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogGraphicLabel MapLinear([In()] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Copy uses the same call-site default as MapLinear and returns a CogGraphicLabel.
        /// CopyBase below returns ICogGraphic instead and requires CopyFlags explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847064)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogGraphicLabel Copy([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// LineStyle is enum-typed, and LineWidthInScreenPixels below is a 32-bit int; together
        /// with Color they form the normal-state set that the Selected and Drag properties mirror.
        /// </summary>
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16846861)]
        int LineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes a CogGraphicMapInfo pointer and returns a CogRectangle interface pointer created
        /// by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847052)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Unlike MapLinear, this accepts any ICogTransform2D together with map info and returns
        /// the general ICogGraphic type. Callers must cast the result to reach label-specific
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847028)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Draw returns nothing; any result appears only through the CogRenderContext passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847048)]
        [TypeLibFunc(((short)(64)))]
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyBase has no default for CopyFlags, so every caller must pass one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847061)]
        [TypeLibFunc(((short)(256)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Selected is a bool like Visible. The SelectedColor, SelectedLineStyle and
        /// SelectedLineWidthInScreenPixels properties that follow use the same types as Color,
        /// LineStyle and LineWidthInScreenPixels.
        /// </summary>
        [DispId(16846864)]
        bool Selected {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16846865)]
        CogColorConstants SelectedColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// DragColor, DragLineStyle and DragLineWidthInScreenPixels repeat the same three types for
        /// the drag state under their own DispIds.
        /// </summary>
        [DispId(16846868)]
        CogColorConstants DragColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        [DispId(16846870)]
        int DragLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// MouseCursor exchanges a stdole IPictureDisp pointer. ComAliasName appears on the
        /// property and on both accessors, so tools see the stdole name wherever the type is read.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        [DispId(16846872)]
        IPictureDisp MouseCursor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// Uses CogGraphicDOFConstants rather than the label-specific enum used by
        /// GraphicDOFEnable.
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Two 8-byte reals go in and the double comes back as the call's return value. A failing
        /// HRESULT surfaces as an exception rather than as a special number. The 320 passed to
        /// TypeLibFunc includes the 64 hidden bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847038)]
        [TypeLibFunc(((short)(320)))]
        double DistanceFrom([In()] [MarshalAs(UnmanagedType.R8)] double XLoc, [In()] [MarshalAs(UnmanagedType.R8)] double YLoc);
        
        /// <summary>
        /// The bool PrimaryGraphic is sent as a 16-bit VARIANT_BOOL. Unlike DragStop, this call
        /// takes the current point as NowX and NowY plus a CogGraphicCollection named Animation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847062)]
        [TypeLibFunc(((short)(320)))]
        void DragAnimate([In()] [MarshalAs(UnmanagedType.R8)] double StartX, [In()] [MarshalAs(UnmanagedType.R8)] double StartY, [In()] [MarshalAs(UnmanagedType.R8)] double NowX, [In()] [MarshalAs(UnmanagedType.R8)] double NowY, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Takes the same start point, PrimaryGraphic flag and map info as DragAnimate, but with
        /// EndX and EndY and no collection argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847063)]
        [TypeLibFunc(((short)(320)))]
        void DragStop([In()] [MarshalAs(UnmanagedType.R8)] double StartX, [In()] [MarshalAs(UnmanagedType.R8)] double StartY, [In()] [MarshalAs(UnmanagedType.R8)] double EndX, [In()] [MarshalAs(UnmanagedType.R8)] double EndY, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// On is sent as a VARIANT_BOOL, where true crosses as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847023)]
        [TypeLibFunc(((short)(64)))]
        void ShowHandles([In()] [MarshalAs(UnmanagedType.VariantBool)] bool On);
        
        /// <summary>
        /// Sends the two coordinates as 8-byte reals and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847029)]
        [TypeLibFunc(((short)(320)))]
        void SetHandleTarget([In()] [MarshalAs(UnmanagedType.R8)] double X, [In()] [MarshalAs(UnmanagedType.R8)] double Y);
        
        /// <summary>
        /// ShapeX and ShapeY are 8-byte reals, while ScreenX and ScreenY are 32-bit integers.
        /// ScreenFromShape passes the transform as an ICogTransform2D interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847035)]
        [TypeLibFunc(((short)(64)))]
        void AdviseHighlighter([In()] [MarshalAs(UnmanagedType.R8)] double ShapeX, [In()] [MarshalAs(UnmanagedType.R8)] double ShapeY, [In()] [MarshalAs(UnmanagedType.I4)] int ScreenX, [In()] [MarshalAs(UnmanagedType.I4)] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// UnadviseHighlighter takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847040)]
        [TypeLibFunc(((short)(64)))]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Parent can be both read and assigned as an ICogGraphicParentChild interface pointer.
        /// </summary>
        [DispId(16846873)]
        ICogGraphicParentChild Parent {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Children has only a getter, so code that assigns to it does not compile; the returned
        /// CogGraphicChildren pointer comes from the COM object.
        /// </summary>
        [DispId(16846874)]
        CogGraphicChildren Children {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes map info and returns the transform as an ICogTransform2D pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16847031)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The computer name comes back as a BSTR and is converted to a .NET string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16785439)]
        [TypeLibFunc(((short)(320)))]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Clone returns the base ICogObject type. Casting the result to another COM interface
        /// makes the runtime query the new object for it, and the cast fails if the object does not
        /// support that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16795206)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        
        /// <summary>
        /// The string is passed as a BSTR. The created object comes back as a raw IUnknown pointer
        /// wrapped as a .NET object, so callers must cast it to a COM interface before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16789495)]
        [TypeLibFunc(((short)(320)))]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag is marshaled as a VARIANT, so a .NET value is converted to a VARIANT on set and back
        /// to a .NET object on get. let_Tag below shares DispId 16789496 with it.
        /// </summary>
        [DispId(16789496)]
        object Tag {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(320)))]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(320)))]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// let_Tag is the property-put form of Tag, exposed as a SpecialName method beside the set
        /// accessor in the same way as let_Font.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(16789496)]
        [TypeLibFunc(((short)(320)))]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// HasChanged is a readable and writable bool using the default VARIANT_BOOL conversion.
        /// </summary>
        [DispId(16822289)]
        bool HasChanged {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments and return nothing;
        /// EventDeliverySuspended reports the object's suspension state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16785420)]
        [TypeLibFunc(((short)(64)))]
        void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16789513)]
        [TypeLibFunc(((short)(64)))]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// EventDeliverySuspended is read-only and typed as int rather than bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(((short)(256)))]
            get;
        }
    }
}
