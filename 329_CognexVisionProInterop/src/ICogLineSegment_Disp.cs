/*
 * Declares a managed view of an existing COM line-segment graphic so .NET code can call it
 * directly. There is no managed implementation: the runtime routes every member to the COM object
 * behind the interface identifier. The members cover the segment's geometry, its normal, selected
 * and drag appearance, copying and mapping through transforms, change tracking, event suspension
 * and parent/child graphic links. A failing HRESULT from any member reaches managed callers as an
 * exception. The runtime binds each call to a COM vtable slot by declaration position, so members
 * must keep this order and their exact signatures and marshaling attributes.
 */
namespace Cognex.VisionPro.Interop {
    using System.Security.Permissions;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ComImport with the Guid marks this as an interface already defined in COM, and a cast from a
    /// COM object to this type asks for that GUID through QueryInterface, so the GUID must not
    /// change. FHidden and FDispatchable are type-library flags carried as metadata.
    /// SuppressUnmanagedCodeSecurity replaces the full stack walk for unmanaged-code permission
    /// with a check of the immediate caller only. Listing ICogLineSegment as a base gives managed
    /// typing only, because COM interop does not place inherited members in this interface's
    /// vtable. That is why the members are redeclared below.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8B42823D-D762-11D3-9732-0060089571FC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogLineSegment_Disp : ICogLineSegment {
        
        /// <summary>
        /// Each property takes two vtable slots, getter then setter. [In] on a setter sends the
        /// value only toward the COM object. DispId sets the identifier that late-bound IDispatch
        /// callers use, and it has to equal the COM object's own identifier for that member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive {
            // InternalCall on every accessor and method means the runtime's COM call stub supplies
            // the body. A managed body cannot be written for any of them.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// TipText is marshaled as a BSTR both ways. On get, the marshaler turns the returned BSTR
        /// into a string and frees the native copy. On set, it builds a BSTR from the string for
        /// the duration of the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SelectedSpaceName follows the same BSTR marshaling as TipText. A null string is passed
        /// as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A bool in a COM interface member is marshaled as VARIANT_BOOL by default, so the native
        /// side sees -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed properties such as Color cross the boundary as their underlying integer
        /// value. A value outside the declared constants is still passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// GraphicDOFEnable is typed with the line-segment-specific constants. GraphicDOFEnableBase
        /// further down uses the general graphic constants, and the two are separate COM members
        /// with their own DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846875)]
        CogLineSegmentDOFConstants GraphicDOFEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Optional with DefaultParameterValue lets callers omit trailing arguments. For example,
        /// MakeShapeModel() sends Weight 1.0, the undefined polarity and CopyShape true, while
        /// MakeShapeModel(2.0) changes only Weight. The result arrives as an interface pointer
        /// wrapped in a runtime callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([In()][Optional,DefaultParameterValue(1d)] double Weight, [In()][Optional,DefaultParameterValue(CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined)] CogShapeModelPolarityConstants Polarity, [In()][Optional,DefaultParameterValue(true)] bool CopyShape);

        /// <summary>
        /// The four endpoint coordinates can each be set on their own. SetStartEnd below sets all
        /// four in a single call instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879730)]
        double StartX {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16879738)]
        double StartY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16879739)]
        double EndX {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16879740)]
        double EndY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16879949)]
        CogLineSegmentAdornmentConstants StartPointAdornment {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16879950)]
        CogLineSegmentAdornmentConstants EndPointAdornment {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Rotation and Length have no setters in this interface. To change them,
        /// SetStartLengthRotation takes both together with the start point.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16879741)]
        double Rotation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16879742)]
        double Length {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MidpointX and MidpointY are read-only here, and nothing in this interface sets the
        /// midpoint directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16880034)]
        double MidpointX {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16880035)]
        double MidpointY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// SetStartEnd takes coordinates in the order start X, start Y, end X, end Y.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartEnd([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY);

        /// <summary>
        /// Optional on these out parameters marks them as optional in the type library for COM
        /// clients. C# callers must still supply a variable for every out argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetStartEnd([Optional()] out double StartX, [Optional()] out double StartY, [Optional()] out double EndX, [Optional()] out double EndY);

        /// <summary>
        /// SetStartLengthRotation takes start X, start Y, length, rotation, which differs from
        /// SetStartEnd's four coordinates. End coordinates passed here would be read as a length
        /// and a rotation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartLengthRotation([In()] double StartX, [In()] double StartY, [In()] double Length, [In()] double Rotation);
        
        /// <summary>
        /// GetStartLengthRotation returns the same four quantities that SetStartLengthRotation
        /// accepts, in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetStartLengthRotation([Optional()] out double StartX, [Optional()] out double StartY, [Optional()] out double Length, [Optional()] out double Rotation);

        /// <summary>
        /// When CopyFlags is omitted it defaults to cogCopyShapeAll. The same default applies to
        /// MapLinear, Copy, Map and EnclosingRectangle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLine CreateLine([In()][Optional,DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// MapLinear accepts only a linear transform and returns a line segment. Map, further down,
        /// accepts any ICogTransform2D and returns the general shape interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLineSegment MapLinear([In()][MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()][Optional,DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Copy returns the line-segment type and takes optional copy flags. Clone below takes no
        /// flags and returns the generic object interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLineSegment Copy([In()][Optional,DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// GetLocalComputerName returns a BSTR that the marshaler converts to a string and frees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// CreateObject sends the identifier string as a BSTR and returns the new object as a plain
        /// IUnknown wrapped as object. Casting that result to a specific interface triggers
        /// QueryInterface, which throws InvalidCastException if the object lacks that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag has no DispId. Its value is marshaled as a VARIANT both ways (UnmanagedType.Struct),
        /// so only VARIANT-compatible values can be stored.
        /// </summary>
        object Tag {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// let_Tag is a separate member that also takes a VARIANT. SpecialName flags its name as
        /// special to tools and compilers. It occupies its own vtable slot after Tag's getter and
        /// setter, so it must stay at this position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// HasChanged can be both read and written from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments and return nothing. The
        /// current state is reported through EventDeliverySuspended below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// EventDeliverySuspended is read-only and typed as int, not bool. Callers should test it
        /// against zero rather than compare it with true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DistanceToPoint and DistanceFrom (further down) both take an X and Y and return a
        /// double, but they are distinct COM members in distinct slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceToPoint([In()] double X, [In()] double Y);

        /// <summary>
        /// Map returns the general shape interface. Getting a line segment back requires a cast,
        /// which goes through QueryInterface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShape Map([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()][Optional,DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// When omitted, XScale and YScale both default to 1.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToImage([In()][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()][Optional,DefaultParameterValue(1d)] double XScale, [In()][Optional,DefaultParameterValue(1d)] double YScale);
        
        /// <summary>
        /// FitToBoundingBox requires a rectangle argument and has no optional parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In()][MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([In()][Optional,DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// GraphicRectangle and MapGraphic both depend on a CogGraphicMapInfo argument. MapGraphic
        /// also needs a transform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Draw renders into the render context it is given and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([In()][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// CopyBase requires CopyFlags, unlike Copy, which has a default, and it returns the
        /// general graphic interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Selected and the Selected* properties below hold the appearance for the selected state.
        /// The Drag* group that follows does the same for dragging, parallel to Color, LineStyle
        /// and LineWidthInScreenPixels above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ComAliasName keeps the type-library name of the OLE picture interface for tools. The
        /// value itself is marshaled as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// GraphicDOFEnableBase uses the general graphic degree-of-freedom constants, unlike the
        /// segment-specific GraphicDOFEnable above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);

        /// <summary>
        /// DragAnimate takes the drag's start and current positions, a PrimaryGraphic flag, the map
        /// info and an Animation collection. DragStop below takes an end position instead of a
        /// current one and has no collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// ShowHandles switches on its single bool argument. SetHandleTarget takes a plain X and Y
        /// pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([In()] bool On);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// AdviseHighlighter takes shape coordinates as doubles and screen coordinates as ints,
        /// plus the screen-from-shape transform. UnadviseHighlighter takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Parent can be set as well as read, and both directions are marshaled as an interface
        /// pointer. Children below is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846873)]
        ICogGraphicParentChild Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846874)]
        CogGraphicChildren Children {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// GetParentFromChildTransform needs a map info argument and returns a general
        /// two-dimensional transform interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
