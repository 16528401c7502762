/*
 * Declares the managed class for a second native COM object, distinguished only by its Guid, that
 * implements the same four interfaces as the rotate handle wrapper. Every member is an extern
 * InternalCall, so the runtime forwards each call to the native object and marshals
 * interface-typed values as COM interface pointers. Because ClassInterface is None, the members
 * are reachable only by casting to one of the implemented interfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
  /// <summary>
  /// ComSourceInterfaces lists ICogChangeEvent as the event source, which backs the
  /// ICogChangeEvent_Event implementation. SuppressUnmanagedCodeSecurity skips the per-call stack
  /// walk.
  /// </summary>
  [ComImport, Guid("25C0504A-D205-11D3-972E-0060089571FC"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
  public class CogAffRectSizeHandleClass : ICogGraphicInteractiveHandle, CogAffRectSizeHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
  {
    // Methods and properties
    [DispId(0x1011005), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011023)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011007), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011062)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
    [DispId(0x1011051), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
    /// <summary>
    /// The drag pair splits one gesture. DragAnimate receives the current point and an Animation
    /// collection, while DragStop receives the end point and no collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011052), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011053)]
    public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011054), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ShowHandles([In] bool On);
    [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x10110AF), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetHandleTarget([In] double X, [In] double Y);
    /// <summary>
    /// Shape coordinates arrive as doubles and screen coordinates as ints, and the ScreenFromShape
    /// transform relates the two.
    /// </summary>
    [DispId(0x1011029), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x101102A)]
    public virtual extern void UnadviseHighlighter();
    /// <summary>
    /// SetLockAndVisible and CopyBase lack the hidden flag, so they remain visible in the
    /// type-library view.
    /// </summary>
    [DispId(0x10190DF), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);
    /// <summary>
    /// These two have no DispId, unlike every other member of the class.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendEventDelivery();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeAndFireEvent();
  }
}
