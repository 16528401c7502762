/*
 * Declares a managed view of an existing COM object's interface, so .NET code can call its
 * contour-model, display, dragging, event and cloning members directly. Because the interface is
 * marked ComImport with a fixed Guid, the runtime never expects a managed implementation: it casts
 * a COM object to this Guid and forwards each InternalCall member through a COM call stub. The
 * runtime maps members onto the object's entry points in declaration order, so adding, removing or
 * reordering them shifts every later binding. Strings cross as BSTRs, object references as COM
 * interface pointers and the Tag value as a VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Dispatch interface for the ShapeModelGeneralContour.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("07154A7D-43CD-4062-BE22-D11851053283")]
    [ComImport]
    public interface ICogShapeModelGeneralContour_Disp : ICogShapeModel
    {
        /// <summary>
        /// DispId values are the identifiers that late-bound callers pass through IDispatch. They
        /// do not affect early-bound calls, whose slot comes only from where a member sits in this
        /// list.
        /// </summary>
        [DispId(17043462)]
        ICogModelFeature ParentFeature
        {
            // MarshalAs Interface wraps the returned COM pointer in a runtime callable wrapper,
            // and a null pointer arrives as null.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter and setter each take their own slot, getter first, so swapping the two
        /// accessors would change which entry point each one calls.
        /// </summary>
        [DispId(17043459)]
        double Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // In marks the value as marshaled only from caller to COM object, so nothing is copied
            // back after the call.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(17043460)]
        CogShapeModelPolarityConstants Polarity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A method, not a property, so it can only be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();

        [MethodImpl(MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();

        /// <summary>
        /// Read-only here: callers get the shape object but cannot replace it through this member.
        /// </summary>
        [DispId(17043466)]
        ICogShape Shape
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16846863)]
        bool Interactive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// BStr marshaling turns the managed string into a COM BSTR on set and back into a managed
        /// string on get, and the marshaler frees the BSTR that the getter returns.
        /// </summary>
        [DispId(16846871)]
        string TipText
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846857)]
        string SelectedSpaceName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846858)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846859)]
        CogColorConstants Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Plain int passed by value, so no range check happens on the managed side before the
        /// value reaches the COM object.
        /// </summary>
        [DispId(16846861)]
        int LineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only count, with no setter slot.
        /// </summary>
        [DispId(17043473)]
        int SubFeatureCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The default of 0 is compiled into each C# call site, so changing it here does not affect
        /// callers that are already built, and the COM object always receives an explicit index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogModelFeatureIterator CreateSubFeatureIterator([In] int InitialIndex = 0);

        [DispId(17043472)]
        CogShapeModelPolarityAdornmentConstants PolarityAdornment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The returned BSTR is converted to a managed string and then released by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetLocalComputerName();

        /// <summary>
        /// The result is typed as ICogObject, so callers must cast it to a more specific interface,
        /// and that cast performs a COM interface query.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogObject Clone();

        /// <summary>
        /// IUnknown marshaling hands back a bare object wrapper, and the caller must cast it to an
        /// imported interface before calling anything on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Struct marshaling converts the managed object to and from a VARIANT, so numbers, strings
        /// and COM objects can all be stored in Tag.
        /// </summary>
        object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A second assignment entry for Tag. It is declared as a SpecialName method because a C#
        /// property can carry only one setter, and it must stay directly after the Tag accessors to
        /// keep its slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [DispId(16822289)]
        bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the effect is visible only through the COM
        /// object's own state, such as EventDeliverySuspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// Typed as int rather than bool, unlike the other flags here.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Both coordinates are in-only doubles passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceToPoint([In] double X, [In] double Y);

        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll at the call site. The returned shape is a new
        /// interface reference, separate from the Transform argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogShape Map(
            [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Both scales default to 1 at the call site, so FitToImage(img) sends XScale=1 and
        /// YScale=1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In][MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        /// <summary>
        /// Same call-site default of cogCopyShapeAll as Map.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic MapGraphic(
            [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// RenderContext crosses as an interface pointer, so drawing happens entirely on the COM
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Unlike Map and EnclosingRectangle, CopyFlags has no default here, so every caller must
        /// pass it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        [DispId(16846864)]
        bool Selected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846865)]
        CogColorConstants SelectedColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846868)]
        CogColorConstants DragColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846870)]
        int DragLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// ComAliasName records that the type is stdole.IPictureDisp, which requires the stdole
        /// interop assembly to be referenced.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        [DispId(16846872)]
        stdole.IPictureDisp MouseCursor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            // Attribute order differs from the getter, but the marshaling is the same: in-only, as
            // an interface pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }

        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// Takes seven in-only arguments. The drag coordinates are doubles, while PrimaryGraphic
        /// crosses as a COM boolean through default bool marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate(
            [In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, 
            [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// Mirrors DragAnimate, except that it takes end coordinates in place of the current
        /// position and has no Animation collection argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop(
            [In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, 
            [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In] bool On);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In] double X, [In] double Y);

        /// <summary>
        /// Shape coordinates are doubles and screen coordinates are ints, so callers must round
        /// screen positions before passing them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter(
            [In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, 
            [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();

        /// <summary>
        /// The setter takes an interface pointer as in-only, so the COM object holds its own
        /// reference to the supplied parent.
        /// </summary>
        [DispId(16846873)]
        ICogGraphicParentChild Parent
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16846874)]
        CogGraphicChildren Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The last slot in the interface, so any member added to this interface belongs after it
        /// to keep earlier slots unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogTransform2D GetParentFromChildTransform(
            [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
