/*
 * Declares the dispatch-capable COM interface for a coordinate-axes graphic, so managed code can
 * call a native object through a runtime-callable wrapper. No method bodies exist here: each
 * InternalCall member is one slot in the native virtual table, and the runtime lays those slots
 * out in exactly the order they are declared. The base interface's members are declared again
 * inside this one, because a COM-imported interface only gets slots for the members it declares
 * itself. Strings travel as BSTRs, interface-typed values as COM interface pointers, and object
 * values as VARIANTs. Without PreserveSig, a failing HRESULT from any call comes back as a managed
 * exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport plus the Guid makes the runtime ask the native object for this interface ID
    /// through QueryInterface, instead of creating a managed type. With no InterfaceType attribute
    /// the interface is treated as dual, so its own slots come after the IUnknown and IDispatch
    /// methods. FDispatchable also allows late-bound calls by DispId. SuppressUnmanagedCodeSecurity
    /// skips the unmanaged-code permission stack walk on each call. Reordering, inserting or
    /// deleting any member below shifts every later slot, so calls would reach the wrong native
    /// method. Each property accessor counts as a slot of its own, getter before setter.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("D0FEC7B1-3F6E-11D3-8CEB-006008C06765")]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogCoordinateAxes_Disp : ICogCoordinateAxes
    {
        /// <summary>
        /// A bool in a COM interface method is marshalled as a VARIANT_BOOL by default, not as a
        /// 4-byte Win32 BOOL. This holds for every bool property and parameter in this interface.
        /// </summary>
        [DispId(0x101100F)]
        bool Interactive
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The getter receives a native BSTR that the marshaller copies into a managed string and
        /// then frees. The setter allocates a BSTR from the managed string for the length of the
        /// call.
        /// </summary>
        [DispId(0x1011017)]
        string TipText
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes and returns the selected space as a BSTR, marshalled the same way as TipText.
        /// </summary>
        [DispId(0x1011009)]
        string SelectedSpaceName
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x101100A)]
        bool Visible
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum-typed members like this one are marshalled as their underlying integer value, so a
        /// value outside the enum's named members still passes through unchanged.
        /// </summary>
        [DispId(0x101100B)]
        CogColorConstants Color
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x101100C)]
        CogGraphicLineStyleConstants LineStyle
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The width is a plain 32-bit integer passed by value; this declaration puts no range
        /// check on it.
        /// </summary>
        [DispId(0x101100D)]
        int LineWidthInScreenPixels
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The type here differs from the one on GraphicDOFEnableBase further down, so the two
        /// properties occupy separate slots with separate DispIds.
        /// </summary>
        [DispId(0x101101B)]
        CogCoordinateAxesDOFConstants GraphicDOFEnable
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Double-valued geometry properties like this pass a 64-bit IEEE double by value in each
        /// direction.
        /// </summary>
        [DispId(0x101905E)]
        double OriginX
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x101905F)]
        double OriginY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Uses the same double marshalling as the other geometry properties; any limit on the
        /// value is up to the native object.
        /// </summary>
        [DispId(0x1019063)]
        double XAxisLength
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x1019065)]
        double Aspect
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x1019066)]
        double Rotation
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x1019067)]
        double Skew
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// This label property has a getter only, so it takes a single slot. The returned interface
        /// pointer is wrapped in a runtime-callable wrapper rather than copied.
        /// </summary>
        [DispId(0x101905B)]
        CogGraphicLabel XAxisLabel
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Also read-only and returned as an interface wrapper, matching XAxisLabel.
        /// </summary>
        [DispId(0x101905C)]
        CogGraphicLabel YAxisLabel
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Like the other enum properties, the mode crosses the boundary as its integer value.
        /// </summary>
        [DispId(0x10190CE)]
        CogCoordinateAxesModeConstants DisplayMode
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Another double property on its own get and set slot pair.
        /// </summary>
        [DispId(0x10190CF)]
        double DisplayedScaleFactorX
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x10190D0)]
        double DisplayedScaleFactorY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Declared next to DisplayedAspect with the same by-value double marshalling.
        /// </summary>
        [DispId(0x10190D1)]
        double DisplayedXAxisLength
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x10190D2)]
        double DisplayedAspect
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The X and Y adornment properties share one enum type but have separate slots and
        /// DispIds.
        /// </summary>
        [DispId(0x1019170)]
        CogCoordinateAxesEndPointAdornmentConstants XAxisEndPointAdornment
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1019171)]
        CogCoordinateAxesEndPointAdornmentConstants YAxisEndPointAdornment
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Both directions pass a COM interface pointer. The setter hands the native side a
        /// reference to the caller's transform object, not a managed copy.
        /// </summary>
        [DispId(0x10190D3)]
        CogTransform2DLinear Transform
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// C# callers may omit the last three arguments. For example,
        /// SetOriginLengthAspectRotationSkew(10, 20, 50) sends Aspect 1.0, Rotation 0.0 and Skew
        /// 0.0 to the native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOriginLengthAspectRotationSkew([In] double OriginX, [In] double OriginY, [In] double XAxisLength, [In, Optional, DefaultParameterValue(1.0)] double Aspect, [In, Optional, DefaultParameterValue(0.0)] double Rotation, [In, Optional, DefaultParameterValue(0.0)] double Skew);
        /// <summary>
        /// Optional on these out parameters is only metadata: C# callers must still pass a variable
        /// for all six, and each one is filled from the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOriginLengthAspectRotationSkew([Out, Optional] out double OriginX, [Out, Optional] out double OriginY, [Out, Optional] out double XAxisLength, [Out, Optional] out double Aspect, [Out, Optional] out double Rotation, [Out, Optional] out double Skew);
        /// <summary>
        /// All six coordinates are required; none has a default value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOriginCornerXCornerY([In] double OriginX, [In] double OriginY, [In] double CornerX_X, [In] double CornerX_Y, [In] double CornerY_X, [In] double CornerY_Y);
        /// <summary>
        /// Returns the three points through out parameters, in the same order Set takes them, and
        /// every one must be supplied from C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOriginCornerXCornerY([Out, Optional] out double OriginX, [Out, Optional] out double OriginY, [Out, Optional] out double CornerX_X, [Out, Optional] out double CornerX_Y, [Out, Optional] out double CornerY_X, [Out, Optional] out double CornerY_Y);
        /// <summary>
        /// If CopyFlags is omitted, cogCopyShapeAll is passed. The result is returned as a new
        /// interface wrapper, typed as the coordinate-axes class, not as the general shape
        /// interface used by Map.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogCoordinateAxes MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Same default flag as MapLinear; the returned copy is a separate COM object reached
        /// through its own wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogCoordinateAxes Copy([In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// The name comes back as a BSTR that the marshaller copies and then frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        /// <summary>
        /// Returns the general ICogObject interface, so callers must cast to reach members specific
        /// to the axes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The ProgID or class ID string is sent as a BSTR. The result is marshalled as a raw
        /// IUnknown and surfaced as a plain object, so callers must cast it to a specific
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Has no DispId attribute, unlike the properties above. Its value is marshalled as a
        /// VARIANT in both directions, so any type a VARIANT can hold may be stored.
        /// </summary>
        object Tag
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// let_Tag is a separate slot marked SpecialName, so it is not one of the Tag property's
        /// accessors. It must stay right after the Tag accessors, or every later slot moves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// A bool property with both get and set slots, using the same VARIANT_BOOL marshalling.
        /// </summary>
        [DispId(0x100B011)]
        bool HasChanged
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. Nothing in this declaration enforces a pairing
        /// with ResumeAndFireEvent; any ordering rule is kept by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// Read-only and typed as int rather than bool, so callers receive the raw integer the
        /// native side returns.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Both coordinates pass by value, and the distance is the method's return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceToPoint([In] double X, [In] double Y);
        /// <summary>
        /// Unlike MapLinear, this takes the general transform interface and returns the general
        /// shape interface; CopyFlags again defaults to cogCopyShapeAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Both scale arguments default to 1.0 when left out, so FitToImage(img) equals
        /// FitToImage(img, 1.0, 1.0).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In, Optional, DefaultParameterValue(1.0)] double XScale, [In, Optional, DefaultParameterValue(1.0)] double YScale);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        /// <summary>
        /// Shares the cogCopyShapeAll default with the other copy-flag methods and returns the
        /// rectangle as an interface wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// The render context passes through as an interface pointer, and the method returns
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// Unlike Copy, MapLinear and Map, CopyFlags has no default here, so every caller must
        /// supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Begins the selection-state properties. Each of them is a get and set slot pair passed by
        /// value.
        /// </summary>
        [DispId(0x1011010)]
        bool Selected
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011011)]
        CogColorConstants SelectedColor
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The drag appearance properties mirror the Selected ones in type and marshalling, each
        /// with its own DispId.
        /// </summary>
        [DispId(0x1011014)]
        CogColorConstants DragColor
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The cursor is exchanged as an OLE picture interface pointer. ComAliasName only records
        /// the type-library name in metadata and does not change how it is marshalled.
        /// </summary>
        [DispId(0x1011018)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }

        /// <summary>
        /// Uses a different enum type from GraphicDOFEnable above and has its own DispId.
        /// </summary>
        [DispId(0x10110AE)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// Takes shape-space doubles by value and returns the distance as the method's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Both coordinate pairs are doubles, the bool goes as a VARIANT_BOOL, and the map info and
        /// collection pass as interface pointers. Any change the native side makes to the Animation
        /// collection shows up through the caller's own reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        /// <summary>
        /// Takes the same parameters as DragAnimate except the collection, with end coordinates in
        /// place of the current ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// Screen coordinates are 32-bit ints while shape coordinates are doubles; the transform is
        /// passed as the general interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        /// <summary>
        /// Takes no arguments; it has its own slot after AdviseHighlighter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// The setter passes the parent as an interface pointer. This declaration does not say
        /// whether the native side also updates the parent's children.
        /// </summary>
        [DispId(0x1011019)]
        ICogGraphicParentChild Parent
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read-only; the collection comes back as a wrapper around the native object, not a
        /// snapshot.
        /// </summary>
        [DispId(0x101101A)]
        CogGraphicChildren Children
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Last slot in the table, so new members can only be added after it without breaking
        /// existing calls. The map info goes in as an interface pointer, and the transform comes
        /// back as the general transform interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
