#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using stdole;
    
    /// <summary>
    /// Class CogLineClass
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("924DBC1A-F791-4AE4-B7D1-6EE8F2B27748")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicIn" +
        "teractiveEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogLineClass : ICogLine, CogLine, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// Method MakeShapeModel
        /// </summary>
        [DispId(16879792)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShapeModel MakeShapeModel([In, Optional, DefaultParameterValue(1d)] double Weight, [In, Optional, DefaultParameterValue(CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined)] CogShapeModelPolarityConstants Polarity, [In, Optional, DefaultParameterValue(true)] bool CopyShape);
        
        /// <summary>
        /// Method SetXYRotation
        /// </summary>
        [DispId(16880014)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetXYRotation([In] double X, [In] double Y, [In] double Rotation);
        
        /// <summary>
        /// Method GetXYRotation
        /// </summary>
        [DispId(16880015)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetXYRotation([Optional] out double X, [Optional] out double Y, [Optional] out double Rotation);
        
        /// <summary>
        /// Method SetDistanceRotation
        /// </summary>
        [DispId(16880016)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDistanceRotation([In] double Distance, [In] double Rotation);
        
        /// <summary>
        /// Method GetDistanceRotation
        /// </summary>
        [DispId(16880031)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetDistanceRotation([Optional] out double Distance, [Optional] out double Rotation);
        
        /// <summary>
        /// Method SetFromLineSegment
        /// </summary>
        [DispId(16880017)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFromLineSegment([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment LineSegment);
        
        /// <summary>
        /// Method SetFromStartXYEndXY
        /// </summary>
        [DispId(16880018)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFromStartXYEndXY([In] double X0, [In] double Y0, [In] double X1, [In] double Y1);
        
        /// <summary>
        /// Method MapLinear
        /// </summary>
        [DispId(16880011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLine MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Method Copy
        /// </summary>
        [DispId(16880012)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLine Copy([In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Method GetLocalComputerName
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Method Clone
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// Method CreateObject
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Property Tag
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Method Persist
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In, Optional, DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options);
        
        /// <summary>
        /// Method PreLoad
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// Method PostLoad
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        
        /// <summary>
        /// Method GetClassID
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        /// <summary>
        /// Method IsDirty
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Method Load
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// Method Save
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        
        /// <summary>
        /// Method GetSizeMax
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Explicit implementation for IPersist, kept apart from the public GetClassID that also
        /// takes an out Guid. Under C# interface mapping, an explicit member takes priority over a
        /// public one with the same signature, so calls made through an IPersist reference bind
        /// here while the public GetClassID serves the other interfaces that declare it. If this
        /// declaration were removed, the public method would silently take over the IPersist slot
        /// as well. Any change to the out Guid parameter here must be matched on the IPersist
        /// declaration, or the class will no longer satisfy that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        /// <summary>
        /// Method SuspendEventDelivery
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Method ResumeAndFireEvent
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Method DistanceToPoint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);
        
        /// <summary>
        /// Method Map
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Method FitToImage
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In, Optional, DefaultParameterValue(1d)] double XScale, [In, Optional, DefaultParameterValue(1d)] double YScale);
        
        /// <summary>
        /// Method FitToBoundingBox
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Method EnclosingRectangle
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In, Optional, DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Method GraphicRectangle
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Explicit ICogGraphicInteractive copy of GraphicRectangle, paired with the public virtual
        /// member just above it. Because an explicit implementation wins the interface mapping, a
        /// caller holding an ICogGraphicInteractive reference reaches this member, while the public
        /// one answers through the class and any other interface that declares the same signature.
        /// Both forward to COM, and the attribute set, including FHidden and the interface
        /// marshalling of the return and the CogGraphicMapInfo argument, is repeated so both paths
        /// marshal in the same way. Dropping either one would change which declaration an interface
        /// call lands on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Method MapGraphic
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Explicit ICogGraphicInteractive slot for MapGraphic, the counterpart of the public
        /// MapGraphic above. A call made through ICogGraphicInteractive binds here, and a call made
        /// through the class or another declaring interface binds to the public virtual one. Both
        /// take the transform and the map info as COM interfaces and return an ICogGraphic
        /// marshalled as an interface, so any change to the parameters or the MarshalAs attributes
        /// must be made on both declarations and on the interface itself. Otherwise the signatures
        /// stop matching and the explicit mapping no longer compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method Draw
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Explicit ICogGraphicInteractive slot for Draw, following the same pairing as
        /// GraphicRectangle and MapGraphic. Rendering calls made through an ICogGraphicInteractive
        /// reference resolve to this member, and calls made through the public Draw resolve to the
        /// virtual member above. Both pass the CogRenderContext as a COM interface and return
        /// nothing. Because C# interface mapping prefers the explicit member, removing it would
        /// route ICogGraphicInteractive callers to the public Draw with no compiler warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Method CopyBase
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Explicit ICogGraphicInteractive slot for CopyBase, the last of the members that this
        /// class maps separately for that interface. The CopyFlags argument is passed by value as
        /// the enum's underlying int, and the copy comes back as an ICogGraphic interface pointer.
        /// Unlike the explicit Draw, GraphicRectangle and MapGraphic members, this one and its
        /// public twin carry no FHidden flag. That flag is type library metadata and does not
        /// affect which declaration a call reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Method DistanceFrom
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        
        /// <summary>
        /// Method DragAnimate
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Method DragStop
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method ShowHandles
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        
        /// <summary>
        /// Method SetHandleTarget
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        
        /// <summary>
        /// Method AdviseHighlighter
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Method UnadviseHighlighter
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Method GetParentFromChildTransform
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
    
    /// <summary>
    /// Enum CogLineDOFConstants
    /// </summary>
    public enum CogLineDOFConstants : int {
        
        /// <summary>
        /// Zero, the value with no bits set. A bitwise test such as (value &amp; cogLineDOFNone) !=
        /// 0 is always false, so checks for this member must compare with equality instead.
        /// </summary>
        cogLineDOFNone = 0,
        
        /// <summary>
        /// Lowest bit, 0x1. It can be tested with (value &amp; cogLineDOFRotation) != 0; for
        /// example, cogLineDOFAll &amp; cogLineDOFRotation gives 1, so the test is true for All.
        /// </summary>
        cogLineDOFRotation = 1,
        
        /// <summary>
        /// Only the top bit of a 32-bit int, 0x80000000, which is int.MinValue and therefore
        /// written as a negative literal. Combining it with Rotation gives -2147483648 | 1 =
        /// -2147483647, a value that matches no named member. The enum has no Flags attribute, so
        /// ToString on such a combination prints the number rather than joined names.
        /// </summary>
        cogLineDOFPosition = -2147483648,
        
        /// <summary>
        /// All 32 bits set, 0xFFFFFFFF, so any bit test against Rotation or Position succeeds. It
        /// is not equal to Rotation | Position, which is -2147483647, so code that compares
        /// combined values with equality must not treat that pair as All.
        /// </summary>
        cogLineDOFAll = -1,
    }
    
    /// <summary>
    /// Class CogLineRotateHandleClass
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2AA7D5F2-A4D3-40F9-B33E-257424C558EB")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogLineRotateHandleClass : ICogGraphicInteractiveHandle, CogLineRotateHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Method GraphicRectangle
        /// </summary>
        [DispId(16846853)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method MapGraphic
        /// </summary>
        [DispId(16846883)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method Draw
        /// </summary>
        [DispId(16846855)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Method CopyBase
        /// </summary>
        [DispId(16846946)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Method DistanceFrom
        /// </summary>
        [DispId(16846929)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        
        /// <summary>
        /// Method DragAnimate
        /// </summary>
        [DispId(16846930)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Method DragStop
        /// </summary>
        [DispId(16846931)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method ShowHandles
        /// </summary>
        [DispId(16846932)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        
        /// <summary>
        /// Method SetHandleTarget
        /// </summary>
        [DispId(16847023)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        
        /// <summary>
        /// Method AdviseHighlighter
        /// </summary>
        [DispId(16846889)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Method UnadviseHighlighter
        /// </summary>
        [DispId(16846890)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Method SetLockAndVisible
        /// </summary>
        [DispId(16879839)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        
        /// <summary>
        /// Method SuspendEventDelivery
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Method ResumeAndFireEvent
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
    }
}
#pragma warning restore 1591
