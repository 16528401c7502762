/*
 * Declares managed wrappers for two native COM classes, a polygon vertex handle graphic and a
 * run-length buffer, together with the enums and packed structs that travel with them. Neither
 * class has managed method bodies: every method is extern with InternalCall, so the runtime routes
 * each call to the COM object behind the wrapper, arguments go straight to native code, and a
 * failing HRESULT comes back as an exception because no method uses PreserveSig. Both classes name
 * ICogChangeEvent through ComSourceInterfaces, so .NET handlers attached through
 * ICogChangeEvent_Event are hooked to the native change event. The two structs fix a byte layout
 * shared with native code, so their field order and packing must stay as declared.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Runtime-callable wrapper class: ComImport together with the Guid makes `new` ask COM to
    /// create the object by that class ID. ClassInterfaceType.None means no class interface is
    /// produced, so COM clients reach members only through the listed interfaces. The
    /// ComSourceInterfaces string is a list of interface names split by nulls and ended by a double
    /// null, here naming one event source. FHidden only hides the type in type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.Guid("F0CDFA2F-44AA-4370-93FE-CA072FAE83D4")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogPolygonVertexHandleClass : ICogPolygonVertexHandle, CogPolygonVertexHandle, ICogChangeEvent_Event, ICogGraphicInteractiveHandle, ICogChangeEventConfiguration
    {
        
        // Methods
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1011005)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Returns an ICogGraphic interface pointer wrapped for managed use; the wrapper makes no
        /// null checks, so a null Transform or MapInfo reaches native code as a null interface
        /// pointer, and native code accepts or rejects it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1011023)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// The DispId is used only by late-bound IDispatch callers; early-bound calls through an
        /// interface go through its vtable slot instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1011007)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        /// <summary>
        /// Unlike the methods around it, CopyBase has no FHidden flag and stays visible in
        /// type-library browsers; CopyFlags crosses as the enum's integer value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1011062)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// The distance is computed entirely in native code; the managed side adds no range or NaN
        /// checks on XLoc and YLoc.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1011051)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// All seven parameters are marked In, so no value comes back through them; of the
        /// arguments, only MapInfo and Animation refer to objects that native code could modify in
        /// place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1011052)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        /// <summary>
        /// Takes the same argument list as DragAnimate without the trailing Animation collection,
        /// so switching a call between the two only means dropping that last argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1011053)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// bool parameters in these COM signatures use the default COM interop marshalling for
        /// bool, VARIANT_BOOL, so true crosses as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1011054)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);
        [System.Runtime.InteropServices.DispId(0x10110af)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Shape coordinates are doubles but screen coordinates are ints, so a caller holding
        /// fractional screen positions must convert them explicitly before the call, because C#
        /// does not convert double to int implicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1011029)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        /// <summary>
        /// Takes no arguments, and the wrapper keeps no record of a prior AdviseHighlighter call,
        /// so any required pairing between the two is enforced only by native code, if at all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x101102a)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// Lock comes first and Visible second; since both are bool, swapped arguments compile
        /// without any warning.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x10190df)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.In] bool Lock, [System.Runtime.InteropServices.In] bool Visible);
        /// <summary>
        /// Both coordinates come back through out parameters in a single native call rather than
        /// through a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103f031)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXY([System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double X, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double Y);
        [System.Runtime.InteropServices.DispId(0x103f032)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXY([System.Runtime.InteropServices.In] double NewX, [System.Runtime.InteropServices.In] double NewY);
        /// <summary>
        /// Same as GetXY plus an int Index, with all three values returned through out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103f033)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXYIndex([System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double X, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out double Y, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional] out int Index);
        /// <summary>
        /// Writes position and index in one call; NewIndex is passed on unchecked, so native code
        /// decides what happens with an out-of-range index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103f034)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXYIndex([System.Runtime.InteropServices.In] double NewX, [System.Runtime.InteropServices.In] double NewY, [System.Runtime.InteropServices.In] int NewIndex);
        /// <summary>
        /// This and the following explicit implementations re-declare the
        /// ICogGraphicInteractiveHandle members: a call through a reference of that interface type
        /// binds here, while a call on the class reference binds to the public virtual versions
        /// above, and both reach the same native object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern Cognex.VisionPro.Interop.CogRectangle Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Keeps the FHidden TypeLibFunc flag like the public Draw above.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        /// <summary>
        /// Like the public CopyBase, this explicit version carries no FHidden flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.CopyBase([System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// Same parameter list and In-only direction as the public DragAnimate.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.ShowHandles([System.Runtime.InteropServices.In] bool On);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Same mix of double shape and int screen coordinates as the public AdviseHighlighter.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.UnadviseHighlighter();
        /// <summary>
        /// Carries only the MethodImpl attribute, with no TypeLibFunc flag, matching the public
        /// SetLockAndVisible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractiveHandle.SetLockAndVisible([System.Runtime.InteropServices.In] bool Lock, [System.Runtime.InteropServices.In] bool Visible);
        /// <summary>
        /// Paired by name with ResumeAndFireEvent; neither takes arguments, and the wrapper keeps
        /// no state between the calls, so nothing on the managed side detects a missing resume.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
    /// <summary>
    /// Three state IDs stored as plain int values; they are consecutive, with Index lowest and Y
    /// highest.
    /// </summary>
    public enum CogPolygonVertexHandleStateIDs
    {
        
        cogPolygonVertexHandle_Index = 17035309,
        
        cogPolygonVertexHandle_X = 17035310,
        
        cogPolygonVertexHandle_Y = 17035311,
    }
    /// <summary>
    /// Only 0 and 1 are defined, so default(CogProfileCameraDirectionConstants) is
    /// cogProfileCameraDirectionLensToLaser, and a cast from any other int yields a value that
    /// Enum.IsDefined rejects.
    /// </summary>
    public enum CogProfileCameraDirectionConstants
    {
        
        cogProfileCameraDirectionLensToLaser = 0,
        
        cogProfileCameraDirectionLaserToLens = 1,
    }
    /// <summary>
    /// The numbering skips 1 and uses -1 for the unknown member: (CogProfileCameraFamilyConstants)1
    /// compiles but has no name, so ToString gives "1". An uninitialized field holds the 0 member,
    /// not cogProfileCameraFamilyUnknown.
    /// </summary>
    public enum CogProfileCameraFamilyConstants
    {
        
        cogProfileCameraFamilyDS1000 = 0,
        
        cogProfileCameraFamilyL4000 = 2,
        
        cogProfileCameraFamilyL38 = 3,
        
        /// <summary>
        /// Negative value, so code that treats the family as an index or as unsigned must handle
        /// this member separately.
        /// </summary>
        cogProfileCameraFamilyUnknown = -1,
    }
    /// <summary>
    /// Three defined values, 0 to 2; default(CogProfileCameraPeakDetectionModeConstants) is
    /// cogProfileCameraPeakDetectionModeMax.
    /// </summary>
    public enum CogProfileCameraPeakDetectionModeConstants
    {
        
        cogProfileCameraPeakDetectionModeMax = 0,
        
        cogProfileCameraPeakDetectionModeClosest = 1,
        
        cogProfileCameraPeakDetectionModeFarthest = 2,
    }
    /// <summary>
    /// Two defined values; a field left uninitialized holds cogProfileCameraTriggerSignalOpto, the
    /// 0 member.
    /// </summary>
    public enum CogProfileCameraTriggerSignalConstants
    {
        
        cogProfileCameraTriggerSignalOpto = 0,
        
        cogProfileCameraTriggerSignalDifferential = 1,
    }
    /// <summary>
    /// FCanCreate marks this coclass creatable, so `new CogRLEBufferClass()` asks COM to create an
    /// instance by the Guid below, and it throws a COMException if that class is not registered.
    /// Besides the buffer methods it implements the object, archive and IPersistStream/IPersist
    /// interfaces, so one instance can be saved to a stream and loaded from one.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.Guid("8EA7D150-CDD6-11D3-AE10-00104B1CAA62")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogRLEBufferClass : ICogRLEBuffer, CogRLEBuffer, ICogChangeEvent_Event, ICogRLEData, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        // Methods
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x101900a)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage8Grey CreateImage8Grey();
        /// <summary>
        /// Both trailing parameters are Optional with no stated default, so a C# call that leaves
        /// them out passes default values: DrawIntoImage8Grey(img) is the same as
        /// DrawIntoImage8Grey(img, false, 0).
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x101916b)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawIntoImage8Grey([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage8Grey Image, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional] bool TransparencyEnabled, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional] byte TransparencyValue);
        /// <summary>
        /// Map is a byte array passed by ref, which COM interop marshals as a SAFEARRAY by default;
        /// the In attribute limits copying to the inward direction, so changes native code makes to
        /// the array are not copied back to the caller.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1019011)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogRLEBuffer PixelMap([System.Runtime.InteropServices.In] ref byte[] Map);
        /// <summary>
        /// SubImage goes in as an interface pointer and Map in the same ref-array form as in
        /// PixelMap; leaving out TransparencyValue passes 0.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1019010)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogRLEBuffer Combine([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRLEBuffer SubImage, [System.Runtime.InteropServices.In] ref byte[] Map, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional] byte TransparencyValue);
        /// <summary>
        /// The result arrives as a BSTR, which the marshaller copies into a managed string and then
        /// frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// The copy is returned typed as ICogObject, so a caller needing the buffer interface must
        /// cast, which performs a QueryInterface and throws InvalidCastException if the object does
        /// not support it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// Returns a bare IUnknown wrapped as object; casting it to a concrete interface performs
        /// the QueryInterface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName with the let_ prefix marks this as the by-value property put accessor. The
        /// object argument is marshalled as a VARIANT through UnmanagedType.Struct, so boxed
        /// primitives and COM objects convert, while values with no VARIANT form fail in the
        /// marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Options defaults to cogPersistOptionAll in C#, so Persist(archive) behaves the same as
        /// passing that option explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        /// <summary>
        /// CreatedDuringLoad is the only input PostLoad receives; PreLoad takes none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);
        /// <summary>
        /// The Guid is filled through an out parameter by native code, not read from the Guid
        /// attribute on this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        /// <summary>
        /// With no PreserveSig, the runtime turns a failing HRESULT into an exception and discards
        /// a success code, so the call returns nothing to inspect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save take an IStream interface, so a .NET Stream has to be wrapped in an object
        /// that implements IStream before it can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty follows the IPersistStream convention: nonzero asks the object to clear its
        /// dirty state after saving, and 0 leaves it unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        /// <summary>
        /// The bound is returned in a _ULARGE_INTEGER, the 64-bit unsigned size type used by
        /// IPersistStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Calls through an IPersist reference bind to this explicit version, while calls through
        /// the class or IPersistStream use the public GetClassID above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        /// <summary>
        /// Same argument-free pair as on the vertex handle class, again with no managed state kept
        /// between the calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
    /// <summary>
    /// Declaration order is not numeric order: cogRLEBuffer_Binary, at 16879623, lies between
    /// cogRLEBuffer_Initted, at 16879616, and cogRLEBuffer_X, at 16879624. The values also have
    /// gaps, so code must not walk them by incrementing an int.
    /// </summary>
    public enum CogRLEBufferStateIDs
    {
        
        cogRLEBuffer_Initted = 16879616,
        
        cogRLEBuffer_X = 16879624,
        
        cogRLEBuffer_Y = 16879625,
        
        cogRLEBuffer_Width = 16879627,
        
        cogRLEBuffer_Height = 16879628,
        
        cogRLEBuffer_Pixel = 16879629,
        
        cogRLEBuffer_Binary = 16879623,
        
        cogRLEBuffer_NumRuns = 16879634,
    }
    /// <summary>
    /// Sequential layout with Pack=8 keeps the declared order: X, Y, Width, Height and NumRuns fill
    /// offsets 0 to 19, and FreeRuns takes 20 and 21. Padding then moves pRuns to offset 24 on both
    /// 32-bit and 64-bit processes, so the struct is 28 bytes on 32-bit and 32 bytes on 64-bit, and
    /// native code sees the same offsets either way.
    /// </summary>
    [System.Runtime.InteropServices.ComConversionLoss()]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    public struct CogRLEData
    {
        
        // Fields
        public int X;
        
        public int Y;
        
        public int Width;
        
        public int Height;
        
        public int NumRuns;
        
        /// <summary>
        /// FreeRuns is the only 2-byte field; the two padding bytes after it exist only because of
        /// pRuns' alignment, so changing this field's type moves pRuns.
        /// </summary>
        public short FreeRuns;
        
        /// <summary>
        /// pRuns is a raw pointer with no managed ownership: the struct frees nothing, and
        /// ComConversionLoss records that the pointed-to type was lost in conversion. If it points
        /// at CogRLERun entries, reading them means Marshal.PtrToStructure stepping 2 bytes at a
        /// time.
        /// </summary>
        [System.Runtime.InteropServices.ComConversionLoss()]
        public System.IntPtr pRuns;
    }
    /// <summary>
    /// Pack=1 puts Value at offset 0 and Length at offset 1 with no padding, so Marshal.SizeOf
    /// returns 2 and n runs take 2n bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
    public struct CogRLERun
    {
        
        // Fields
        public byte Value;
        
        /// <summary>
        /// A byte, so each run's Length, like its Value, is limited to 0 through 255.
        /// </summary>
        public byte Length;
    }
}
