/*
 * Gives .NET code a typed handle on a native COM line-shape model. Calls go through the runtime
 * callable wrapper into unmanaged code, and an HRESULT failure comes back as a managed exception.
 * The interface extends ICogShapeModel and also lists the shape, graphic, event, drag and
 * parent-child members itself, so one cast reaches all of them. It declares no fields or bodies,
 * so all state, including the current weight, selection and parent, lives in the native object.
 * Other interop interfaces such as ICogShape, ICogTransform2D, CogGraphicMapInfo and CogRectangle
 * come back from its calls or are passed into them.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;


    /// <summary>
    /// ComImport marks this as an existing COM interface to call, not one to export. When a COM
    /// object is cast to this type, the runtime sends the Guid below to QueryInterface, and the
    /// cast fails with InvalidCastException if the object does not answer it. FDispatchable marks
    /// the interface as IDispatch-based, so late-bound clients can find members by DispId, and
    /// FHidden keeps it out of type-library browsers. Managed calls use slots in declaration order,
    /// so adding, removing or reordering members sends later calls to the wrong native entry.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5DA2AB87-F5F7-4FE1-8A57-A1D4EBAA75F1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface ICogShapeModelLine_Disp : ICogShapeModel
    {

        /// <summary>
        /// ParentFeature has only a getter, so managed code can read the owning feature but not
        /// replace it here. The native pointer is wrapped as ICogModelFeature, and a null pointer
        /// arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17043462)]
        ICogModelFeature ParentFeature
        {
            // InternalCall on each accessor and method means there is no managed body: the runtime
            // dispatches the call to the matching COM slot.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Weight is a double passed by value. The In marker on the setter sends data to the native
        /// object only, and nothing is copied back. The managed side checks no range, so NaN,
        /// negative or huge values reach the native setter unchanged, and any rejection arrives as
        /// a COM exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17043459)]
        double Weight
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The enum crosses as its underlying integer. C# lets an enum hold any value of its base
        /// type, so a cast such as (CogShapeModelPolarityConstants)99 also crosses unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17043460)]
        CogShapeModelPolarityConstants Polarity
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This is a method, not a property, and no DispId is declared for it. Managed calls reach
        /// it by slot position alone, so its place between Polarity and Shape must stay fixed. It
        /// is a separate slot from the Weight getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();

        /// <summary>
        /// Like GetEffectiveWeight, this is a separate slot from the Polarity getter and returns
        /// the enum by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();

        /// <summary>
        /// Shape hands back the geometry through the general ICogShape interface. To use members
        /// beyond that interface, callers cast the result, which sends another QueryInterface to
        /// the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17043466)]
        Cognex.VisionPro.Interop.ICogShape Shape
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// With no MarshalAs, a bool in a COM interface crosses as VARIANT_BOOL, where true is -1
        /// and false is 0. The wrapper converts in both directions, so callers see an ordinary
        /// bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// BStr marshalling copies the managed string into a length-prefixed BSTR on the way in. On
        /// the way out, it copies the returned BSTR into a new managed string and frees the native
        /// buffer. A null string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Uses the same BSTR rules as TipText. The managed side does not check whether the name
        /// refers to anything, so the native setter receives any text as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The enum crosses as an integer, and each of Color, LineStyle and the width below is its
        /// own slot with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        Cognex.VisionPro.Interop.CogColorConstants Color
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This is a 32-bit int. Zero or negative widths pass through unchanged, and only the
        /// native object can reject them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// SubFeatureCount is read-only. It sits alongside CreateSubFeatureIterator, whose start
        /// position is also an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17043473)]
        int SubFeatureCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// C# writes the default InitialIndex of 0 into each call site, so
        /// CreateSubFeatureIterator() sends 0 explicitly and the native object always gets a value.
        /// The iterator comes back as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogModelFeatureIterator CreateSubFeatureIterator([System.Runtime.InteropServices.InAttribute()] int InitialIndex = 0);

        /// <summary>
        /// PolarityAdornment is a settable enum with its own DispId, separate from Polarity.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17043472)]
        CogShapeModelPolarityAdornmentConstants PolarityAdornment
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaller, so
        /// the caller owns nothing native.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();

        /// <summary>
        /// Clone returns only ICogObject. To use the copy through this interface, callers cast it,
        /// which sends a QueryInterface with this interface's Guid to the new native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();

        /// <summary>
        /// The single string argument crosses as a BSTR. The result is a raw IUnknown wrapped as
        /// object, so callers must cast it to a ComImport interface before calling anything, and
        /// each such cast is a QueryInterface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag declares no DispId and crosses as a VARIANT, because Struct on object means VARIANT.
        /// For example, an int is stored as VT_I4, a string as VT_BSTR and null as VT_EMPTY.
        /// Reading it converts back, so a stored 5 returns as a boxed int.
        /// </summary>
        object Tag
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
            
        /// <summary>
        /// The type-library importer gives the let_ prefix and SpecialName to a by-value property
        /// put when the same property also has a by-reference put. The C# setter of Tag then maps
        /// to the by-reference form. C# property syntax never reaches let_Tag, so callers who need
        /// the by-value put must call this method directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// HasChanged can be both read and written from managed code. It uses the same VARIANT_BOOL
        /// conversion as the other bool properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// SuspendEventDelivery and its companion below hold no managed state, so any pairing
        /// between them exists only in the native object. If managed code throws between the two
        /// calls, ResumeAndFireEvent is skipped unless it sits in a finally block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// This is declared as a read-only int, not a bool, so callers get the raw integer the
        /// native getter returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DistanceToPoint takes both coordinates as doubles by value and returns a double.
        /// DistanceFrom below has the same shape but is a separate slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceToPoint([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y);

        /// <summary>
        /// C# writes CopyFlags = cogCopyShapeAll into each call site, so Map(t) sends (t,
        /// cogCopyShapeAll). The transform crosses as an interface pointer, and the result is
        /// wrapped as ICogShape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogShape Map([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Both scales default to 1 at the call site, so FitToImage(img) sends (img, 1, 1), and
        /// FitToImage(img, 2) sends (img, 2, 1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToImage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage Image, [System.Runtime.InteropServices.InAttribute()] double XScale = 1, [System.Runtime.InteropServices.InAttribute()] double YScale = 1);

        /// <summary>
        /// The rectangle crosses as a COM interface pointer. Being In only means the pointer is not
        /// sent back, not that the native side cannot change the object it points to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitToBoundingBox([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);

        /// <summary>
        /// Like Map, EnclosingRectangle gets cogCopyShapeAll at the call site when CopyFlags is
        /// omitted, and the rectangle comes back as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// GraphicRectangle needs a CogGraphicMapInfo, which crosses as an interface pointer. It
        /// has no default, so callers must always supply one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Draw passes the render context as an interface pointer and returns nothing, so any
        /// result shows up only in the context object itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);

        /// <summary>
        /// Unlike Map and EnclosingRectangle, CopyBase declares no default for CopyFlags, so every
        /// caller must pass it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Selected and the selected and drag appearance properties below each have their own
        /// DispId and setter. Setting Color, for example, does not change SelectedColor or
        /// DragColor through this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        Cognex.VisionPro.Interop.CogColorConstants SelectedColor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        Cognex.VisionPro.Interop.CogColorConstants DragColor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// ComAliasName records the type-library name stdole.IPictureDisp for tools. The picture
        /// crosses both ways as an interface pointer, and a null assignment sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            set;
        }

        /// <summary>
        /// GraphicDOFEnableBase is a settable enum that crosses as its underlying integer, like the
        /// other enum properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// DistanceFrom is a separate slot from DistanceToPoint, even though both take two doubles
        /// and return a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double DistanceFrom([System.Runtime.InteropServices.InAttribute()] double XLoc, [System.Runtime.InteropServices.InAttribute()] double YLoc);

        /// <summary>
        /// All seven arguments are In, and each bool crosses as VARIANT_BOOL. Nothing is copied
        /// back, so any output must appear in the Animation collection or MapInfo objects, whose
        /// native state the callee can change through the passed pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragAnimate([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double NowX, [System.Runtime.InteropServices.InAttribute()] double NowY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);

        /// <summary>
        /// DragStop mirrors DragAnimate, but takes end coordinates in place of the current ones and
        /// has no Animation collection. It returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragStop([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On);

        /// <summary>
        /// SetHandleTarget takes the target point as two doubles by value and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHandleTarget([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y);

        /// <summary>
        /// The shape point is given in doubles and the screen point in ints. The transform is
        /// passed as an interface pointer, and none of the values are written back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AdviseHighlighter([System.Runtime.InteropServices.InAttribute()] double ShapeX, [System.Runtime.InteropServices.InAttribute()] double ShapeY, [System.Runtime.InteropServices.InAttribute()] int ScreenX, [System.Runtime.InteropServices.InAttribute()] int ScreenY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

        /// <summary>
        /// UnadviseHighlighter takes no arguments, so it identifies nothing beyond the object it is
        /// called on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();

        /// <summary>
        /// Parent can be read and replaced. Assigning null sends a null interface pointer, and the
        /// native setter decides what that means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846873)]
        Cognex.VisionPro.Interop.ICogGraphicParentChild Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Children is read-only. The collection comes back as an interface pointer, and changes
        /// made through it act on native state directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846874)]
        Cognex.VisionPro.Interop.CogGraphicChildren Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The map info crosses as an interface pointer, and the transform returned is wrapped as
        /// ICogTransform2D.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
    }
}
