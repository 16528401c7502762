/*
 * Declares managed views of four COM interfaces so that .NET code can call COM objects through
 * them. Each is marked ComImport, so the runtime uses its Guid as the interface ID and forwards
 * every call to the COM object rather than expecting a managed implementation. The three _Disp
 * interfaces carry FHidden and FDispatchable and extend a base interface, while ICogLine is
 * flagged dual. MarshalAs attributes fix how strings, objects and interfaces cross the boundary,
 * and DispId values fix the IDs used for late-bound calls. No state is held here; all behaviour
 * lives in the COM server.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Members must keep their declaration order, because calls through a ComImport interface bind
    /// to vtable slots in that order. SuppressUnmanagedCodeSecurity skips the unmanaged-code
    /// permission stack walk on each call.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("72B2A44B-C730-11D5-BFAB-006008BE1019")]
    public interface ICogInputLines_Disp : ICogInputLines
    {
        /// <summary>
        /// The custom marshaler turns the COM enumerator returned by the object into a managed
        /// IEnumerator, so foreach can walk the lines. FRestricted keeps the method out of macro
        /// and scripting views.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [DispId(16916487)]
        int Count { get; }

        /// <summary>
        /// DispId 0 marks the default member, so late-bound callers reach this indexer without
        /// naming it. The returned pointer is marshaled as an interface.
        /// </summary>
        [DispId(0)]
        ICogInputLine this[[In] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogInputLine Item);

        /// <summary>
        /// SpecialName marks this as the getter of a property that takes arguments, which C# cannot
        /// declare. Callers therefore invoke it as a method, passing the first index and the number
        /// of bits.
        /// </summary>
        [SpecialName]
        int get_GroupValue([In] int FirstIndex, [In] int NumberOfBits);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// The identifier string goes across as a BSTR and the result comes back as a raw IUnknown,
        /// so callers must cast it to the interface they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct marshals the value as a VARIANT in both directions, so only values
        /// that convert to a VARIANT can be stored.
        /// </summary>
        object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Separate by-value put for Tag, declared as its own method next to the set accessor
        /// above; it takes the same VARIANT-marshaled argument.
        /// </summary>
        [SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("58272D0A-0AEF-49F9-BE20-69F37E6E35B3")]
    public interface ICogInternalTags_Disp : ICogInternalTags
    {
        /// <summary>
        /// The getter is FHidden, which hides it from object browsers but still leaves it callable
        /// from code.
        /// </summary>
        [DispId(16818179)]
        CogCollection InternalTags
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// FDual lets clients call either through the vtable or through IDispatch with the DispIds
    /// below. FNonExtensible means the dispatch side offers only these members.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("AD7D4289-FDBD-43BC-A01A-F0950A37B463")]
    public interface ICogLine
    {
        /// <summary>
        /// The default values make all three arguments optional for C# callers; the compiler writes
        /// them into each call site rather than the COM object supplying them.
        /// </summary>
        [DispId(16879792)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([In] double Weight = 1d, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);

        [DispId(16880014)]
        void SetXYRotation([In] double X, [In] double Y, [In] double Rotation);

        /// <summary>
        /// Each out value is marked Optional, yet C# callers still have to pass a variable for
        /// every one of them.
        /// </summary>
        [DispId(16880015)]
        void GetXYRotation([Optional] out double X, [Optional] out double Y, [Optional] out double Rotation);

        [DispId(16880016)]
        void SetDistanceRotation([In] double Distance, [In] double Rotation);

        [DispId(16880031)]
        void GetDistanceRotation([Optional] out double Distance, [Optional] out double Rotation);

        [DispId(16880017)]
        void SetFromLineSegment([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment LineSegment);

        [DispId(16880018)]
        void SetFromStartXYEndXY([In] double X0, [In] double Y0, [In] double X1, [In] double Y1);

        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll when omitted, the same default as Copy below.
        /// </summary>
        [DispId(16880011)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLine MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [DispId(16880012)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLine Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }

    /// <summary>
    /// As with the other imported interfaces, declaration order sets the vtable slots. Several
    /// members carry FHidden, which hides them from browsers but not from code.
    /// </summary>
    [ComImport, Guid("D5582A0D-A4D3-40F9-B33E-257424C558EB"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface ICogLineRotateHandle_Disp : ICogGraphicInteractiveHandle
    {
        [DispId(16846857)]
        string SelectedSpaceName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16846858)]
        bool Visible
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846859)]
        CogColorConstants Color
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846861)]
        int LineWidthInScreenPixels
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Hidden graphics-pipeline member; it takes a map info object and returns an interface
        /// pointer, with no DispId given here.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        [DispId(16846863)]
        bool Interactive
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846871)]
        string TipText
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16846864)]
        bool Selected
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846865)]
        CogColorConstants SelectedColor
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846868)]
        CogColorConstants DragColor
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            get;
            [param: In]
            set;
        }

        [DispId(16846870)]
        int DragLineWidthInScreenPixels
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// ComAliasName records that the type-library type is stdole.IPictureDisp; the value
        /// crosses as an interface pointer in both directions.
        /// </summary>
        [DispId(16846872), ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
            set;
        }

        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            get;
            [param: In]
            set;
        }

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// Takes start and current points as doubles, a flag for the primary graphic, the map info
        /// and a graphic collection, all passed in only.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ShowHandles([In] bool On);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([In] double X, [In] double Y);

        /// <summary>
        /// The shape point is given in doubles and the screen point in ints, together with the
        /// transform between the two spaces.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();

        void SetLockAndVisible([In] bool Lock, [In] bool Visible);

        void SuspendEventDelivery();

        void ResumeAndFireEvent();

        /// <summary>
        /// Read-only from managed code, since only a getter is declared, and typed as int rather
        /// than bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended { get; }
    }

}
