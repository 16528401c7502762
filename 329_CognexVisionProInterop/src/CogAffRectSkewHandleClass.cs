/*
 * Declares the managed class for a third native COM object, known by its Guid, with the same
 * interface set and member list as the rotate and size handle wrappers. Each method is an extern
 * InternalCall, so the call goes through COM interop to the native object, with interface
 * parameters and results marshalled as interface pointers. With ClassInterface None, the members
 * are used only through the implemented interfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
  /// <summary>
  /// ICogChangeEvent, named in ComSourceInterfaces, is the outgoing interface that
  /// ICogChangeEvent_Event exposes to managed subscribers. SuppressUnmanagedCodeSecurity drops the
  /// stack walk on each native call.
  /// </summary>
  [ComImport, SuppressUnmanagedCodeSecurity, Guid("25C0504C-D205-11D3-972E-0060089571FC"), TypeLibType(TypeLibTypeFlags.FHidden), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), ClassInterface(ClassInterfaceType.None)]
  public class CogAffRectSkewHandleClass : ICogGraphicInteractiveHandle, CogAffRectSkewHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
  {
    // Methods and properties
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011005)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    /// <summary>
    /// MapGraphic takes a transform and map info and returns an ICogGraphic interface reference
    /// from the native side, marshalled as an interface pointer.
    /// </summary>
    [DispId(0x1011023), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011007)]
    public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
    [DispId(0x1011062), MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011051), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
    /// <summary>
    /// DragAnimate takes the current point and an Animation collection. DragStop takes the end
    /// point instead and no collection, and both pass PrimaryGraphic and MapInfo through.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011052), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011053)]
    public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    [DispId(0x1011054), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ShowHandles([In] bool On);
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x10110AF)]
    public virtual extern void SetHandleTarget([In] double X, [In] double Y);
    /// <summary>
    /// AdviseHighlighter mixes double shape coordinates with int screen coordinates and receives
    /// the ScreenFromShape transform between them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x1011029)]
    public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101102A), TypeLibFunc(TypeLibFuncFlags.FHidden)]
    public virtual extern void UnadviseHighlighter();
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190DF)]
    public virtual extern void SetLockAndVisible([In] bool Lock, [In] bool Visible);
    /// <summary>
    /// SuspendEventDelivery and ResumeAndFireEvent declare no DispId or hidden flag, unlike the
    /// rest of the class.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendEventDelivery();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeAndFireEvent();
  }
}
