/*
 * Declares the interop types for a COM polygon graphic: enums whose integer values cross COM
 * unchanged, and a ComImport class whose bodiless methods the runtime forwards to the COM object
 * named by its Guid. Creating CogPolygonDeprecatedClass with new asks COM for that object. Each
 * later call, made on the class or through one of its interfaces, is marshalled as its attributes
 * say: strings as BSTRs, objects as VARIANTs or interface pointers. The enums supply the values
 * those calls take and report, so every number must match the COM side exactly.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Event identifiers run from 0 to 3 with no gaps. The hidden flag only keeps the type out of
    /// type-library browsers; it does not change any value.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public enum CogPolygonEventIDs {
        
        cogPolygonEvents_VertexChanged = 0,
        
        cogPolygonEvents_VertexAdded = 1,
        
        cogPolygonEvents_VertexRemoved = 2,
        
        cogPolygonEvents_BulkChanged = 3,
    }
    
    /// <summary>
    /// The two rules differ only for outlines whose edges cross. For example, in a five-pointed
    /// star drawn through five vertices, the centre counts as outside under even-odd and as inside
    /// under a winding-number rule.
    /// </summary>
    public enum CogPolygonFillConstants {
        
        cogPolygonFillEvenOdd = 0,
        
        cogPolygonFillWindingNumber = 1,
    }
    
    /// <summary>
    /// These identifiers are sparse and not in numeric order, so switch or compare on named members
    /// rather than on ranges or positions. The first eight have exactly the same values as the
    /// first eight deprecated state IDs. The rest start at 17035269, with a gap between 17035279
    /// and the three highlight entries at 17035323 to 17035325.
    /// </summary>
    public enum CogPolygonStateIDs {
        
        cogPolygon_Interactive = 16846863,
        
        cogPolygon_TipText = 16846871,
        
        cogPolygon_SelectedSpaceName = 16846857,
        
        cogPolygon_Visible = 16846858,
        
        cogPolygon_Color = 16846859,
        
        cogPolygon_LineStyle = 16846860,
        
        cogPolygon_LineWidthInScreenPixels = 16846861,
        
        cogPolygon_GraphicDOFEnable = 16846875,
        
        /// <summary>
        /// This value, 17035269, differs from cogPolygonDeprecated_NumVertices, 16879845, so a
        /// vertex-count ID taken from one enum never matches the other.
        /// </summary>
        cogPolygon_NumVertices = 17035269,
        
        cogPolygon_VertexCapacity = 17035270,
        
        cogPolygon_VertexX = 17035271,
        
        cogPolygon_VertexY = 17035272,
        
        cogPolygon_VertexAdornment = 17035273,
        
        cogPolygon_VertexAdornmentColor = 17035274,
        
        cogPolygon_Complex = 17035275,
        
        cogPolygon_Perimeter = 17035276,
        
        cogPolygon_FillMode = 17035277,
        
        cogPolygon_Convex = 17035278,
        
        cogPolygon_Area = 17035279,
        
        cogPolygon_HighlightColor = 17035323,
        
        cogPolygon_HighlightIndex = 17035324,
        
        cogPolygon_HighlightRequested = 17035325,
    }
    
    /// <summary>
    /// Values 1 and 2 have no member. Casting either still yields an enum value, but Enum.IsDefined
    /// returns false for it.
    /// </summary>
    public enum CogPolygonVertexAdornmentConstants {
        
        cogPolygonVertexAdornmentNone = 0,
        
        cogPolygonVertexAdornmentSolidSquare = 3,
        
        cogPolygonVertexAdornmentSolidCircle = 4,
    }
    
    /// <summary>
    /// Colours pack red into the low byte, green into the next and blue into the third. For
    /// example, Red is 255 (0x0000FF), Green is 65280 (0x00FF00) and Blue is 16711680 (0xFF0000),
    /// so Purple, 16711808, is 0xFF0080: full blue plus red at 128.
    /// </summary>
    public enum CogPolygonVertexColorConstants {
        
        /// <summary>
        /// Auto and None are negative, so they can never collide with a packed colour; every colour
        /// here lies between Black (0) and White (16777215).
        /// </summary>
        cogPolygonVertexColorAuto = -2,
        
        cogPolygonVertexColorNone = -1,
        
        cogPolygonVertexColorBlack = 0,
        
        cogPolygonVertexColorDarkGrey = 4210752,
        
        cogPolygonVertexColorGrey = 8421504,
        
        cogPolygonVertexColorLightGrey = 12632256,
        
        cogPolygonVertexColorWhite = 16777215,
        
        cogPolygonVertexColorRed = 255,
        
        cogPolygonVertexColorDarkRed = 128,
        
        cogPolygonVertexColorOrange = 33023,
        
        cogPolygonVertexColorYellow = 65535,
        
        cogPolygonVertexColorGreen = 65280,
        
        cogPolygonVertexColorDarkGreen = 32768,
        
        cogPolygonVertexColorCyan = 16776960,
        
        cogPolygonVertexColorBlue = 16711680,
        
        cogPolygonVertexColorPurple = 16711808,
        
        cogPolygonVertexColorMagenta = 16711935,
    }
    
    /// <summary>
    /// The first eight members reuse the values of CogPolygonStateIDs, so comparing the two enums
    /// as ints finds those eight equal. Only NumVertices and Closed have values of their own.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public enum CogPolygonDeprecatedStateIDs {
        
        cogPolygonDeprecated_Interactive = 16846863,
        
        cogPolygonDeprecated_TipText = 16846871,
        
        cogPolygonDeprecated_SelectedSpaceName = 16846857,
        
        cogPolygonDeprecated_Visible = 16846858,
        
        cogPolygonDeprecated_Color = 16846859,
        
        cogPolygonDeprecated_LineStyle = 16846860,
        
        cogPolygonDeprecated_LineWidthInScreenPixels = 16846861,
        
        cogPolygonDeprecated_GraphicDOFEnable = 16846875,
        
        cogPolygonDeprecated_NumVertices = 16879845,
        
        cogPolygonDeprecated_Closed = 16879958,
    }
    
    /// <summary>
    /// The Guid together with ComImport lets new create the COM object. ComSourceInterfaces lists
    /// two event interfaces, separated by \0 and ended by a double \0, so handlers added through
    /// the two _Event interfaces receive that object's COM events. SuppressUnmanagedCodeSecurity
    /// skips the per-call stack walk for unmanaged-code permission. InternalCall makes the runtime
    /// route each extern method to the COM object, and a failing HRESULT returns to .NET as an
    /// exception.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [SuppressUnmanagedCodeSecurity()]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden))]
    [GuidAttribute("1E2B227B-FD17-11D4-8F2D-0060083ECB43")]
    [ComImport()]
    public class CogPolygonDeprecatedClass : ICogPolygonDeprecated, CogPolygonDeprecated, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event {
        
        /// <summary>
        /// Index and coordinates pass by value; this declaration checks no index range before the
        /// call.
        /// </summary>
        [DispIdAttribute(16879953)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void SetVertex([In()] int Index, [In()] double X, [In()] double Y);
        
        /// <summary>
        /// X and Y both come back as out parameters of one call, so reading a vertex takes one
        /// round trip rather than two.
        /// </summary>
        [DispIdAttribute(16879954)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void GetVertex([In()] int Index, [Out()] out double X, [Out()] out double Y);
        
        /// <summary>
        /// When a caller omits Index, the value -1 is sent as is.
        /// </summary>
        [DispIdAttribute(16879955)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void AddVertex([In()] double X, [In()] double Y, [In()] int Index = -1);
        
        [DispIdAttribute(16879956)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveVertex([In()] int Index);
        
        /// <summary>
        /// Unlike Map, which accepts any ICogTransform2D and returns the general ICogShape,
        /// MapLinear accepts only a CogTransform2DLinear and returns the polygon type, so callers
        /// need no cast.
        /// </summary>
        [DispIdAttribute(16879957)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogPolygonDeprecated MapLinear([In(), MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Copy defaults its flags to cogCopyShapeAll and returns the polygon type. CopyBase below
        /// requires explicit flags and returns only ICogGraphic.
        /// </summary>
        [DispIdAttribute(16879843)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogPolygonDeprecated Copy([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetLocalComputerName();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogObject Clone();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object CreateObject([In(), MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks this as a COM property accessor of the "let" kind. pVal is marshalled
        /// as a VARIANT, so any value that converts to a VARIANT can be passed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public extern virtual void let_Tag([In(), MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options passes cogPersistOptionAll.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void Persist([In(), MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// This public method answers GetClassID calls made through the class and through every
        /// interface that declares it, except IPersist. The explicit IPersist version below takes
        /// calls made through IPersist, and both fill the same kind of Guid out parameter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void GetClassID([Out()] out Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void IsDirty();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void Load([In(), MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a COM BOOL carried as an int: zero means false, and any nonzero value
        /// means true.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void Save([In(), MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// The maximum size comes back in the 64-bit _ULARGE_INTEGER structure rather than as a
        /// .NET integer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void GetSizeMax([Out()] out _ULARGE_INTEGER pcbSize);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID([Out()] out Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual double DistanceToPoint([In()] double X, [In()] double Y);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogShape Map([In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Omitting either scale passes 1 for that axis.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void FitToImage([In(), MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()] double XScale = 1, [In()] double YScale = 1);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void FitToBoundingBox([In(), MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRectangle EnclosingRectangle([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The public GraphicRectangle, MapGraphic, Draw and CopyBase satisfy any interface member
        /// with the same signature that is not explicitly implemented. Calls made through
        /// ICogGraphicInteractive go to the explicit versions below instead.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRectangle GraphicRectangle([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogGraphic MapGraphic([In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void Draw([In(), MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This is the explicit ICogGraphicInteractive entry point, chosen only when the caller
        /// holds that interface type. It is marshalled to the same COM object as the public method
        /// of the same name.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In(), MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// DragAnimate takes the drag's start and current points, plus an Animation collection
        /// passed as an interface pointer. DragStop takes the start and end points with the same
        /// flag and map-info arguments, but no collection.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void ShowHandles([In()] bool On);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Shape coordinates are doubles while screen coordinates are whole pixels (ints).
        /// ScreenFromShape is a transform between those two spaces, and UnadviseHighlighter takes
        /// no arguments.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void UnadviseHighlighter();
        
        /// <summary>
        /// The transform is returned as an interface pointer computed from MapInfo; no other
        /// argument shapes the result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogTransform2D GetParentFromChildTransform([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
    
    /// <summary>
    /// These values work as bits. None is 0, Position is int.MinValue (0x80000000, only the top
    /// bit) and All is -1 (every bit set). All therefore contains Position, so a test like (value
    /// &amp; Position) != 0 holds for both.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public enum CogPolygonDeprecatedDOFConstants {
        
        cogPolygonDeprecatedDOFNone = 0,
        
        cogPolygonDeprecatedDOFPosition = -2147483648,
        
        cogPolygonDeprecatedDOFAll = -1,
    }
}
