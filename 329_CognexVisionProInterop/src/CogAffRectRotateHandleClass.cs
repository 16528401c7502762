/*
 * Declares the managed class through which .NET code creates and calls one native COM object,
 * identified by the Guid on the class, that implements the interactive-handle, handle,
 * change-event and event-configuration interfaces. None of the members has a managed body. Each is
 * extern with InternalCall, so the runtime's COM interop forwards the call to the native object
 * and marshals every interface-typed argument and result as a COM interface pointer.
 * ClassInterface None means no class interface is generated, so callers reach these members only
 * through the interfaces the class implements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
  /// <summary>
  /// ComSourceInterfaces names ICogChangeEvent as the outgoing interface, which lets the
  /// ICogChangeEvent_Event implementation attach managed handlers to the native object's change
  /// notifications. SuppressUnmanagedCodeSecurity removes the security stack walk on each of these
  /// native calls.
  /// </summary>
  [ComImport, TypeLibType(TypeLibTypeFlags.FHidden), Guid("25C0504B-D205-11D3-972E-0060089571FC"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
  public class CogAffRectRotateHandleClass : ICogGraphicInteractiveHandle, CogAffRectRotateHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
  {
    // Methods and properties
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011005)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011023), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011007), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
    [DispId(0x1011062), MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011051), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
    /// <summary>
    /// DragAnimate takes a start point, a current point and an Animation collection. DragStop, at
    /// the next DispId, takes a start point and an end point and no collection. In both,
    /// PrimaryGraphic and MapInfo pass straight to the native call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011052)]
    public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
    [DispId(0x1011053), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011054)]
    public virtual extern void ShowHandles([In] bool On);
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x10110AF)]
    public virtual extern void SetHandleTarget([In] double X, [In] double Y);
    /// <summary>
    /// AdviseHighlighter takes a position in shape coordinates as doubles, a screen position as
    /// ints, and the ScreenFromShape transform between them. Callers supply all three together, and
    /// UnadviseHighlighter takes nothing.
    /// </summary>
    [DispId(0x1011029), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
    [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x101102A)]
    public virtual extern void UnadviseHighlighter();
    [DispId(0x10190DF), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);
    /// <summary>
    /// Unlike the members above, these two carry neither a DispId nor the hidden type-library flag,
    /// so they have no fixed dispatch identifier declared here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendEventDelivery();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeAndFireEvent();
  }
}
