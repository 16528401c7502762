/*
 * Declares three COM import interfaces that let managed code reach native contour objects. The
 * first is a general contour whose segments are added, replaced, removed, extracted, merged,
 * copied and mapped. The second is a hidden dispatch interface holding the display, selection,
 * drag, cursor and event settings of an arc segment handle graphic. The third is an elliptical arc
 * segment iterator. Segment iterators link them: CreateSegmentIterator and NearestSegment return
 * iterators, and the editing and extraction methods take iterators back as parameters. Every
 * member is an InternalCall stub with no managed body, so the runtime routes each call to the
 * native object, and the declaration order, DispIds and marshaling attributes must keep matching
 * that object's type library.
 */
namespace Cognex.VisionPro.Interop {
    
    
    #region ICogGeneralContour
    /// <summary>
    /// Dual, non-extensible COM interface for a general contour. A ComImport interface is laid out
    /// in declaration order, so reordering, inserting or removing members here shifts the vtable
    /// slots used by early-bound calls. Late-bound IDispatch calls find each member by its
    /// DispIdAttribute number instead. The GUID must stay equal to the native interface IID, or
    /// QueryInterface fails and casting a COM object to this type throws InvalidCastException. No
    /// member uses PreserveSig, so a failing HRESULT from the native side reaches the caller as an
    /// exception.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1773D679-F883-4412-A00B-80BCCF77D801")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogGeneralContour {
        
        /// <summary>
        /// All three parameters are optional with defaults. Calling MakeShapeModel() with no
        /// arguments passes Weight 1.0, Polarity cogShapeModelPolarityUndefined and CopyShape true.
        /// The result comes back as a COM interface pointer typed as ICogShapeModel.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059911)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(1.0)] double Weight, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined)] CogShapeModelPolarityConstants Polarity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool CopyShape);
        
        /// <summary>
        /// InitialSegmentIndex defaults to 0 when omitted, so CreateSegmentIterator() and
        /// CreateSegmentIterator(0) make the same call. The returned iterator type is the one the
        /// Add, Replace, Remove, Create and Merge methods below take as their iterator parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059895)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContourSegmentIterator CreateSegmentIterator([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int InitialSegmentIndex);
        
        /// <summary>
        /// Takes the NextSegment iterator, then a start point and an end point, each preceded by
        /// its own CogGeneralContourVertexConstants flag. All four coordinates are doubles, so
        /// swapping StartY with EndX still compiles and argument order has to be checked against
        /// this signature. The method is void, so a caller needing an iterator afterwards must
        /// obtain one through CreateSegmentIterator or NearestSegment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059896)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLineSegment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator NextSegment, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY);
        
        /// <summary>
        /// Keeps the start and end layout of AddLineSegment, adds a MidpointX and MidpointY pair
        /// between them, and ends with EllipseFraction. Only the start and end points carry vertex
        /// flags; the midpoint has none. Seven of the ten parameters are doubles, so a misplaced
        /// EllipseFraction or midpoint value compiles without complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059897)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddEllipticalArcSegment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator NextSegment, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double MidpointX, [System.Runtime.InteropServices.InAttribute()] double MidpointY, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] double EllipseFraction);
        
        /// <summary>
        /// Has the same point and flag parameters as AddLineSegment, but its iterator parameter is
        /// ReplaceSegment and it returns a CogGeneralContourSegmentIterator instead of void. That
        /// return value crosses as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059932)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContourSegmentIterator ReplaceSegmentWithLineSegment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator ReplaceSegment, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY);
        
        /// <summary>
        /// After ReplaceSegment, the parameter list matches AddEllipticalArcSegment one for one,
        /// StartFlags through EllipseFraction. Switching code between adding and replacing an arc
        /// therefore changes only the method name and the iterator argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059933)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContourSegmentIterator ReplaceSegmentWithEllipticalArcSegment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator ReplaceSegment, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double MidpointX, [System.Runtime.InteropServices.InAttribute()] double MidpointY, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] double EllipseFraction);
        
        /// <summary>
        /// Takes one iterator and returns another. The managed signature promises only an interface
        /// pointer back, not that it is the same object as ContourSegment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059898)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContourSegmentIterator RemoveSegment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator ContourSegment);
        
        /// <summary>
        /// Takes a StartSegment and an EndSegment iterator, both marshaled as interface pointers,
        /// and returns nothing, unlike RemoveSegment, which hands an iterator back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059927)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveSegments([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator StartSegment, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator EndSegment);
        
        /// <summary>
        /// Returns a CogGeneralContour from two iterators. CopyFlags defaults to cogCopyShapeAll,
        /// so leaving it out is the same as passing that value, and any other flag value must be
        /// passed explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059928)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContour CreateContourFromSegments([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator StartSegment, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator EndSegment, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes a single ContourSegment iterator where CreateContourFromSegments takes a start and
        /// end pair. It uses the same CopyFlags default of cogCopyShapeAll.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059929)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContour CreateContourFromConnectedSegments([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator ContourSegment, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes a NextSegment iterator, a second contour as OtherContour, a start and an end
        /// vertex flag, and returns a CogGeneralContour. Unlike the Add and Replace methods, these
        /// flags come without coordinates. CopyFlags is the only optional parameter and defaults to
        /// cogCopyShapeAll.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059930)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContour MergeContours([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContourSegmentIterator NextSegment, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGeneralContour OtherContour, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants StartFlags, [System.Runtime.InteropServices.InAttribute()] CogGeneralContourVertexConstants EndFlags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Both results come back through out parameters rather than a return value, so a C# caller
        /// writes contour.PathLengthCenterOfMass(out double x, out double y). The OutAttribute
        /// makes the marshaler copy values only from native to managed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059899)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PathLengthCenterOfMass([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double X, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double Y);
        
        /// <summary>
        /// Takes a point as X and Y doubles and returns a CogGeneralContourSegmentIterator. That
        /// iterator has the type that RemoveSegment, the Replace methods and the Create methods
        /// take as their iterator argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059900)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContourSegmentIterator NearestSegment([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, so Copy() and
        /// Copy(CogCopyShapeConstants.cogCopyShapeAll) make the identical COM call. The result
        /// comes back as a CogGeneralContour interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059901)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContour Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes a CogTransform2DLinear marshaled as an interface pointer and returns a
        /// CogGeneralContour rather than void. It shares the cogCopyShapeAll default for CopyFlags
        /// with Copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059902)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContour MapLinear([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Parameterless and void, so no data is marshaled in either direction; it still occupies
        /// its own vtable slot and DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059944)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightRequest();
        
        /// <summary>
        /// Named as the counterpart of HighlightRequest, but the interface itself enforces no
        /// pairing or call order between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059945)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightRelinquish();
    }
    #endregion
    
    #region ICogGeneralContourArcSegmentHandle_Disp
    /// <summary>
    /// Carries FDispatchable and FHidden but not the FDual and FNonExtensible flags the other two
    /// interfaces have, and derives from ICogGraphicInteractiveHandle. Its members fall into plain,
    /// Selected-prefixed and Drag-prefixed style triples, a mouse cursor, a degrees-of-freedom
    /// property, hidden drag and handle methods, and event suspension members. As with the other
    /// interfaces, the GUID, member order and DispIds must stay aligned with the native type
    /// library.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C919032D-2C11-4DE8-8173-284AFB0E34FB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogGeneralContourArcSegmentHandle_Disp : ICogGraphicInteractiveHandle {
        
        /// <summary>
        /// String property marshaled as a BSTR both ways; both the getter return and the setter
        /// value carry UnmanagedType.BStr. For the returned BSTR, the marshaler copies it into a
        /// managed string and frees the native copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846857)]
        string SelectedSpaceName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A bool with no MarshalAs uses the COM interface default and crosses as VARIANT_BOOL,
        /// where true is -1 rather than 1. SetLockAndVisible below also takes a Visible argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846858)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The CogColorConstants value crosses as its underlying integer, so a cast integer outside
        /// the named members still marshals and is left to the native setter to accept or reject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846859)]
        CogColorConstants Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses the same CogGraphicLineStyleConstants type as SelectedLineStyle and DragLineStyle.
        /// Together with the Color and width properties, these form three parallel triples: plain,
        /// Selected-prefixed and Drag-prefixed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A plain int with no range in the signature, so zero or negative widths compile and pass
        /// unchanged to the native setter. The Selected and Drag width properties work the same
        /// way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846861)]
        int LineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Has no DispIdAttribute and is hidden from type library browsing by
        /// TypeLibFuncFlags.FHidden. It takes a CogGraphicMapInfo and returns a CogRectangle, both
        /// as interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Also hidden and without a DispId. It takes an ICogTransform2D and a CogGraphicMapInfo
        /// and returns the ICogGraphic interface, so a caller needing a more specific interface
        /// must cast, which performs a QueryInterface on the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Hidden, DispId-less and void; its only input is the CogRenderContext interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Neither hidden nor given a DispIdAttribute, unlike the properties around it. CopyFlags
        /// has no default here, in contrast to ICogGeneralContour.Copy, so every caller must pass a
        /// CogCopyShapeConstants value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// VARIANT_BOOL flag with get and set. Its place between CopyBase and TipText is also its
        /// vtable position, so moving it next to Visible would change the layout the native object
        /// expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846863)]
        bool Interactive {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BSTR-marshaled like SelectedSpaceName. Its DispId comes from the attribute, not from its
        /// position, so the value must stay as written even though member order follows the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846871)]
        string TipText {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// VARIANT_BOOL get and set flag, the first of the Selected-prefixed group that continues
        /// with SelectedColor, SelectedLineStyle and SelectedLineWidthInScreenPixels.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846864)]
        bool Selected {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same CogColorConstants type as Color and DragColor, marshaled as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846865)]
        CogColorConstants SelectedColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same enum type as LineStyle; the value crosses as an integer in both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Int width with no declared range, parallel to LineWidthInScreenPixels.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846867)]
        int SelectedLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// First of the Drag-prefixed triple of color, line style and width, typed like its plain
        /// and Selected counterparts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846868)]
        CogColorConstants DragColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CogGraphicLineStyleConstants get and set, parallel to LineStyle and SelectedLineStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Int width with no declared range, parallel to the other two width properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16846870)]
        int DragLineWidthInScreenPixels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ComAliasNameAttribute on the property, the getter return and the setter parameter
        /// records that the type library names this type stdole.IPictureDisp. The value crosses as
        /// an interface pointer, so assigning null hands a null pointer to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        [System.Runtime.InteropServices.DispIdAttribute(16846872)]
        stdole.IPictureDisp MouseCursor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// Read and written as CogGraphicDOFConstants, crossing as the enum's underlying integer
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Hidden method that returns a double directly and takes a point as XLoc and YLoc. A
        /// failing HRESULT becomes an exception rather than a special return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        double DistanceFrom([System.Runtime.InteropServices.InAttribute()] double XLoc, [System.Runtime.InteropServices.InAttribute()] double YLoc);
        
        /// <summary>
        /// Hidden method taking a start point, a current point named NowX and NowY, a
        /// PrimaryGraphic flag marshaled as VARIANT_BOOL, a CogGraphicMapInfo, and a
        /// CogGraphicCollection named Animation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void DragAnimate([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double NowX, [System.Runtime.InteropServices.InAttribute()] double NowY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Same leading layout as DragAnimate, but with EndX and EndY in place of NowX and NowY and
        /// no Animation collection at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void DragStop([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Hidden method taking one bool named On, marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On);
        
        /// <summary>
        /// Hidden method taking a point as two doubles, X and Y; it returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// Mixes coordinate types: ShapeX and ShapeY are doubles, ScreenX and ScreenY are ints, and
        /// an ICogTransform2D named ScreenFromShape comes last. A caller holding double screen
        /// coordinates must cast explicitly, so the rounding choice rests with the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([System.Runtime.InteropServices.InAttribute()] double ShapeX, [System.Runtime.InteropServices.InAttribute()] double ShapeY, [System.Runtime.InteropServices.InAttribute()] int ScreenX, [System.Runtime.InteropServices.InAttribute()] int ScreenY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Named as the counterpart of AdviseHighlighter, takes nothing, and the interface enforces
        /// no pairing with that call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Passes two VARIANT_BOOL values in one call. Like SuspendEventDelivery and
        /// ResumeAndFireEvent below, it has no DispIdAttribute and no hidden flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLockAndVisible([System.Runtime.InteropServices.InAttribute()] bool Lock, [System.Runtime.InteropServices.InAttribute()] bool Visible);
        
        /// <summary>
        /// Parameterless and void; its name pairs it with ResumeAndFireEvent, but no call order
        /// between them is enforced here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Parameterless and void, with no DispIdAttribute; any events it raises come from the
        /// native object, not from this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Get-only int with no setter declared, so assigning it does not compile; any change to
        /// its value has to come from other members or the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    #endregion
    
    #region ICogGeneralContourEllipticalArcSegmentIterator
    /// <summary>
    /// Dual, non-extensible interface deriving from ICogGeneralContourSegmentIterator. It declares
    /// movement members, a Copy with an index offset, two iterator getters, and members that read
    /// and write an arc's start, midpoint, end and ellipse fraction or convert to and from a
    /// CogEllipticalArc.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("16ABAA84-B319-4878-A919-ED32402C23DF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogGeneralContourEllipticalArcSegmentIterator : ICogGeneralContourSegmentIterator {
        
        /// <summary>
        /// Takes an int Position with no range in the signature; an out-of-range value is handled
        /// by the native object, and a failing HRESULT becomes an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17051651)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveToPosition([System.Runtime.InteropServices.InAttribute()] int Position);
        
        /// <summary>
        /// Parameterless and void, so the iterator's new state can only be observed through its
        /// other members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17051652)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveToNext();
        
        /// <summary>
        /// Parameterless and void like MoveToNext, with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17051653)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveToPrevious();
        
        /// <summary>
        /// IndexOffset defaults to 0, so Copy() equals Copy(0). The return type is the general
        /// CogGeneralContourSegmentIterator, not this arc interface, so a caller needing the arc
        /// members calls GetEllipticalArcSegmentIterator on the result or casts it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17051654)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogGeneralContourSegmentIterator Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int IndexOffset);
        
        /// <summary>
        /// Returns an ICogGeneralContourLineSegmentIterator even though it is declared on the arc
        /// iterator interface; what it yields for an arc segment is decided by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059865)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGeneralContourLineSegmentIterator GetLineSegmentIterator();
        
        /// <summary>
        /// Returns the same interface type that declares it, which is the typed way back to the arc
        /// members from a general iterator.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059866)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator();
        
        /// <summary>
        /// Seven out doubles in this order: start X and Y, midpoint X and Y, end X and Y, then
        /// EllipseFraction. SetStartMidpointEndEllipseFraction takes the same order, so values read
        /// here can be passed back directly, for example reading all seven, changing EndX, and
        /// setting all seven again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059877)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetStartMidpointEndEllipseFraction([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double StartX, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double StartY, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double MidX, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double MidY, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double EndX, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double EndY, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.OutAttribute()] out double EllipseFraction);
        
        /// <summary>
        /// Takes all seven values at once, with no optional parameters. Every one is a double, so a
        /// misordered argument compiles, and the order must match the getter above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059878)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartMidpointEndEllipseFraction([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double MidX, [System.Runtime.InteropServices.InAttribute()] double MidY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] double EllipseFraction);
        
        /// <summary>
        /// Parameterless, returning a CogEllipticalArc as an interface pointer.
        /// SetFromEllipticalArc below takes the same type, so an arc value can go out through this
        /// call and back in through that one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059879)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogEllipticalArc CreateEllipticalArc();
        
        /// <summary>
        /// Takes a CogEllipticalArc interface pointer and returns nothing. Passing null hands a
        /// null pointer to the native object, which decides the outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17059880)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFromEllipticalArc([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogEllipticalArc EllipticalArc);
    }
    #endregion
}
