/*
 * Declares .NET wrappers for several COM classes and the enums used with them. Each class is
 * marked ComImport with a fixed GUID and has only extern InternalCall members and no fields, so
 * the runtime forwards every call to the underlying COM object and no state is kept on the managed
 * side. ClassInterfaceType.None means no class interface is generated, so callers reach the
 * members through the interfaces each class lists. Classes that name ICogChangeEvent as a source
 * interface expose its events through ICogChangeEvent_Event, and those that implement
 * ICogChangeEventConfiguration add the SuspendEventDelivery and ResumeAndFireEvent pair. The enums
 * supply state identifiers, mode choices and bit masks that are passed to or reported by these
 * objects.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The source-interface string holds one interface name followed by two NUL characters, the
    /// terminator this list format requires. Changing the GUID would bind the wrapper to a
    /// different COM class.
    /// </summary>
    [ComImport, Guid("5AEED506-AF3D-11D3-9729-0060089571FC"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), TypeLibType(TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity]
    public class CogRectangleSizeHandleClass : ICogGraphicInteractiveHandle, CogRectangleSizeHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// The map info is passed in as an interface pointer on each call rather than stored, so
        /// the same handle can report its rectangle for different mappings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011005), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Takes both a transform and map info and returns a new graphic as ICogGraphic, so callers
        /// must cast the result to reach members of the concrete type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011023), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Every drawing target arrives through the render context argument; the wrapper holds none
        /// of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011007), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// Unlike its neighbours this member lacks FHidden, so it stays visible in the type
        /// library; the copy flags choose which parts are copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011062)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Coordinates are passed as doubles with no map info, so they must already be in the space
        /// the COM object expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011051), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Every call receives the drag's start point together with the current point, so the
        /// wrapper keeps no drag state between calls. The caller supplies the Animation collection
        /// that receives the preview graphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011052), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        /// <summary>
        /// Takes the same start point as DragAnimate plus the end point, but no animation
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011053), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// A single flag switches handle display on or off.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011054), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void ShowHandles([In] bool On);
        /// <summary>
        /// The target is given as a bare X/Y pair of doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10110AF), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// Mixes double shape coordinates with int screen coordinates, and ScreenFromShape supplies
        /// the transform that relates the two spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011029)]
        public extern virtual void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        /// <summary>
        /// Takes no arguments, so it cannot say which earlier AdviseHighlighter call it undoes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101102A), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void UnadviseHighlighter();
        /// <summary>
        /// Sets both flags in one call, so no intermediate state with only one of them changed is
        /// exposed through this member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190DF)]
        public extern virtual void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        /// <summary>
        /// Declared with no DispId, so it is reached through the ICogChangeEventConfiguration
        /// interface rather than by a late-bound dispatch ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();
        /// <summary>
        /// Pairs with SuspendEventDelivery; the wrapper does not check that calls are balanced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();
    }

    /// <summary>
    /// Values are sparse 32-bit identifiers, not a sequence, and the members are listed
    /// alphabetically rather than by value, so code must not loop over a range or rely on their
    /// order.
    /// </summary>
    public enum CogRectangleStateIDs
    {
        cogRectangle_Area = 0x1019157,
        cogRectangle_CenterX = 0x1019021,
        cogRectangle_CenterY = 0x1019022,
        cogRectangle_Color = 0x101100B,
        cogRectangle_GraphicDOFEnable = 0x101101B,
        cogRectangle_Height = 0x1019024,
        cogRectangle_Interactive = 0x101100F,
        cogRectangle_LineStyle = 0x101100C,
        cogRectangle_LineWidthInScreenPixels = 0x101100D,
        cogRectangle_Perimeter = 0x1019158,
        cogRectangle_SelectedSpaceName = 0x1011009,
        cogRectangle_TipText = 0x1011017,
        cogRectangle_Visible = 0x101100A,
        cogRectangle_Width = 0x1019023,
        cogRectangle_X = 0x1019016,
        cogRectangle_Y = 0x1019020
    }

    /// <summary>
    /// Uses the same DispIds as CogShapeClass for DistanceToPoint, Map, FitToImage,
    /// FitToBoundingBox and EnclosingRectangle, so late-bound callers reach both classes with the
    /// same numbers.
    /// </summary>
    [ComImport, Guid("06CECE6B-9EED-11D4-8F1C-0060083ECB43"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SuppressUnmanagedCodeSecurity]
    public class CogRegionClass : ICogRegion, CogRegion, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019017)]
        public extern virtual double DistanceToPoint([In] double X, [In] double Y);
        /// <summary>
        /// When CopyFlags is omitted, the C# compiler inserts cogCopyShapeAll at the call site, so
        /// changing this default only affects code compiled afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019019)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Omitting both scales passes 1.0 and 1.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190BC)]
        public extern virtual void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190BD)]
        public extern virtual void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019018)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// This DispId matches cogRegion_RLE in CogRegionStateIDs. Omitting both arguments passes
        /// 255 for inside pixels and 0 for outside pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101901D), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRLEBuffer CreateRLE([In] byte InsidePelValue = 0xff, [In] byte OutsidePelValue = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();
    }

    /// <summary>
    /// Values are given explicitly, so 0 selects the bounding-box-with-mask mode, and that is also
    /// what an uninitialized field of this type holds.
    /// </summary>
    public enum CogRegionModeConstants
    {
        cogRegionModePixelAlignedBoundingBoxAdjustMask = 0,
        cogRegionModePixelAlignedBoundingBox = 1,
        cogRegionModeAffineTransform = 2
    }

    public enum CogRegionStateIDs
    {
        /// <summary>
        /// The only state ID listed for regions.
        /// </summary>
        cogRegion_RLE = 0x101901D
    }

    /// <summary>
    /// Declares a single member, with no event source and no persistence interfaces.
    /// </summary>
    [ComImport, Guid("9FBB211D-AB52-42E4-A726-48336E966121"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class CogRenderContext2Class : ICogRenderContext2, CogRenderContext2
    {
        /// <summary>
        /// The [In] attribute on the ref arrays limits marshaling to the inbound direction, so
        /// changes the callee makes to ColorMap or TransparencyMap are not copied back into the
        /// caller's arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011002)]
        public extern virtual void DrawIcon8([In, MarshalAs(UnmanagedType.Interface)] ICogImage8Grey IconData, [In] ref int[] ColorMap, [In] ref byte[] TransparencyMap, [In] double X, [In] double Y, [In] double Scale);
    }

    /// <summary>
    /// FCanCreate marks this class as creatable from its type library. It also implements both
    /// IPersistStream and IPersist, which is why GetClassID appears twice below.
    /// </summary>
    [ComImport, Guid("23FC8DA7-1AA6-11D3-855B-00104B1CAA62"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), SuppressUnmanagedCodeSecurity]
    public class CogRunStatusClass : ICogRunStatus, CogRunStatus, ICogRunStatusInternal, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// Every parameter is marked Optional, so callers may omit any of them; the error string is
        /// marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100E007)]
        public extern virtual void Init([In, Optional] int ErrorCode, [In, MarshalAs(UnmanagedType.BStr), Optional] string ErrorString, [In, Optional] double TimeRaw, [In, Optional] double Time);
        /// <summary>
        /// Takes the same arguments as Init plus ErrorSource, but has no DispId attribute, so it is
        /// not given a fixed dispatch ID here the way Init is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void InitWithSource([In, Optional] int ErrorCode, [In, MarshalAs(UnmanagedType.BStr), Optional] string ErrorString, [In, Optional] double TimeRaw, [In, Optional] double Time, [In, MarshalAs(UnmanagedType.BStr), Optional] string ErrorSource);

        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetLocalComputerName();
        /// <summary>
        /// Returns the base ICogObject interface, so callers cast the copy back to the type they
        /// need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogObject Clone();
        /// <summary>
        /// The identifier is passed as a BSTR and the result comes back as a raw IUnknown object
        /// with no specific interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName together with the let_ prefix marks this as a by-value property setter;
        /// UnmanagedType.Struct marshals the object as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public extern virtual void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Omitting Options passes cogPersistOptionAll, inserted at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        /// <summary>
        /// Takes no arguments, unlike PostLoad.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PreLoad();
        /// <summary>
        /// PostLoad receives a flag telling whether the object was created during the load.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PostLoad([In] bool CreatedDuringLoad);

        /// <summary>
        /// This public method serves the IPersistStream slot; the explicit implementation further
        /// down serves IPersist.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void IsDirty();
        /// <summary>
        /// The stream is passed as a COM IStream interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty is a COM BOOL passed as int, so any nonzero value counts as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// The size is returned through a 64-bit unsigned integer structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// An explicit implementation is needed because IPersist and IPersistStream both declare
        /// GetClassID, and each interface slot must be bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// Declares the shape members shared with CogRegionClass, with the same DispIds, but has no
    /// CreateRLE.
    /// </summary>
    [ComImport, Guid("216DDE40-EFD2-4AA5-8554-05D4F78B6CA3"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SuppressUnmanagedCodeSecurity]
    public class CogShapeClass : ICogShape, CogShape, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019017)]
        public extern virtual double DistanceToPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019019)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190BC)]
        public extern virtual void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190BD)]
        public extern virtual void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019018)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();
    }

    /// <summary>
    /// Combines an operation (Execute) with the persistence interfaces and change events, so one
    /// instance can be configured, saved and run.
    /// </summary>
    [ComImport, Guid("8069E650-70E0-4468-A08D-962DD5BD2CD3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SuppressUnmanagedCodeSecurity]
    public class CogShapeExtractClass : ICogShapeExtract, CogShapeExtract, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// ExtractRegion is Optional, so the image is the only required argument; results come back
        /// as a shape model collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1047015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogShapeModelCollection Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, MarshalAs(UnmanagedType.Interface), Optional] ICogRegion ExtractRegion);
        /// <summary>
        /// Same persistence and object members as CogRunStatusClass, declared again because each
        /// coclass wrapper needs its own extern bodies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public extern virtual void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Explicit implementation for the same reason as in CogRunStatusClass: two interfaces
        /// share the GetClassID name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();
    }

    /// <summary>
    /// Values are implicit 0, 1, 2, so DontCare is the default value of the type.
    /// </summary>
    public enum CogShapeExtractClosureConstants
    {
        cogShapeExtractClosureDontCare,
        cogShapeExtractClosureOpen,
        cogShapeExtractClosureClosed
    }

    /// <summary>
    /// Implicitly numbered from 0, so an unset polarity means DontCare.
    /// </summary>
    public enum CogShapeExtractPolarityConstants
    {
        cogShapeExtractPolarityDontCare,
        cogShapeExtractPolarityLightOnDark,
        cogShapeExtractPolarityDarkOnLight
    }

    /// <summary>
    /// Implicitly numbered: Perimeter is 0 and therefore the default ranking choice.
    /// </summary>
    public enum CogShapeExtractRankModeConstants
    {
        cogShapeExtractRankModePerimeter,
        cogShapeExtractRankModeContrast,
        cogShapeExtractRankModeProximity
    }

    /// <summary>
    /// Like the other state ID enums, these are sparse identifiers in alphabetical order, not a
    /// sequence.
    /// </summary>
    public enum CogShapeExtractStateIDs
    {
        cogShapeExtract_ApproximationTolerance = 0x1047006,
        cogShapeExtract_Closure = 0x1047009,
        cogShapeExtract_ConnectTolerance = 0x1047004,
        cogShapeExtract_ContrastThreshold = 0x1047005,
        cogShapeExtract_MaxNumShapes = 0x104700E,
        cogShapeExtract_PerimeterLimitMax = 0x104700C,
        cogShapeExtract_PerimeterLimitMin = 0x104700B,
        cogShapeExtract_PerimeterLimitsEnabled = 0x1047012,
        cogShapeExtract_Polarity = 0x104700A,
        cogShapeExtract_ProximityShape = 0x1047013,
        cogShapeExtract_RankMode = 0x104700D,
        cogShapeExtract_Vocabulary = 0x1047007
    }

    /// <summary>
    /// The shape values are distinct powers of two, so OR-ing them gives unique masks; for example
    /// Circle | LineSegment is 3. All is -1, which has every bit set in two's complement, so it
    /// includes every listed shape.
    /// </summary>
    public enum CogShapeExtractVocabularyConstants
    {
        cogShapeExtractVocabularyAll = -1,
        cogShapeExtractVocabularyCircle = 2,
        cogShapeExtractVocabularyCircularArc = 8,
        cogShapeExtractVocabularyEllipse = 4,
        cogShapeExtractVocabularyEllipticalArc = 0x10,
        cogShapeExtractVocabularyLineSegment = 1
    }
}
