/*
 * Wraps a native COM circle shape as a .NET runtime-callable wrapper. Every member is an extern
 * InternalCall stub, so each call goes through the interop layer to the native object, with
 * arguments converted as the MarshalAs attributes say. One instance implements many interfaces:
 * circle geometry, region operations, archive and COM stream persistence, change-event
 * configuration and interactive dragging, so callers cast the same object to whichever interface
 * they need. The wrapper holds no managed state of its own. All geometry, event and persistence
 * state lives in the native object. The enum at the end gives the bit values for the circle's
 * degrees of freedom.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Because the class is ComImport, constructing it with new asks COM to create the object
    /// registered under this Guid. The ComSourceInterfaces string lists the event source interfaces
    /// separated by \0 and ends with a double \0; the runtime uses this list to hook the .NET
    /// events of the two _Event interfaces to the native connection points.
    /// SuppressUnmanagedCodeSecurity skips the code-access security stack walk on each call.
    /// </summary>
    [ComImport]
    [Guid("97A90131-EA30-11D3-AE21-0060082EB7E8")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    public class CogCircleClass : ICogCircle, CogCircle, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// C# fills in omitted optional arguments at the call site. So MakeShapeModel() with no
        /// arguments sends Weight 1.0, an undefined polarity and CopyShape true to the native
        /// method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(16879800)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogShapeModel MakeShapeModel([In] double Weight = 1.0, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);

        [DispId(16879756)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCenterRadius([In] double CenterX, [In] double CenterY, [In] double Radius);

        /// <summary>
        /// The [Optional] attribute only marks these as optional for COM clients. C# callers must
        /// still pass all three out variables, for example GetCenterRadius(out var x, out var y,
        /// out var r).
        /// </summary>
        [DispId(16879757)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCenterRadius([Optional] out double CenterX, [Optional] out double CenterY, [Optional] out double Radius);

        /// <summary>
        /// The result is typed as an ellipse because a linear transform with unequal scaling or
        /// shear does not, in general, keep a circle circular. CopyFlags defaults to copying
        /// everything.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879758)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogEllipse MapLinear([In] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Copy returns the circle interface type, while CopyBase returns only ICogGraphic. Only
        /// Copy has a default for its copy flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879830)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCircle Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// The native side returns a BSTR. The marshaler copies it into a .NET string and frees the
        /// BSTR, so callers have nothing to release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// The result is typed as ICogObject, so callers must cast it to reach the circle members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The argument goes out as a BSTR and the result comes back as a raw IUnknown wrapped in
        /// object. Callers must cast the result to a known interface or use late binding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// The value is marshaled as a VARIANT, so any .NET value that converts to a VARIANT can be
        /// stored.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// If Options is omitted, it defaults to persisting everything.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// In COM interop a bool argument marshals by default as a VARIANT_BOOL, not a Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Load and Save work on a COM IStream, so a .NET Stream must be wrapped in an IStream
        /// implementation before it is passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is an int used as a Win32 BOOL; under IPersistStream any non-zero value asks
        /// the object to clear its dirty flag after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// Under IPersistStream, the out value is a 64-bit unsigned upper bound on the bytes Save
        /// would write. Callers can use it to size a buffer before saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// This explicit IPersist implementation has the same signature as the public GetClassID
        /// but is bound separately. Calls through an IPersist reference land here, and calls on the
        /// class type go to the public member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// DistanceToPoint, Map, FitToImage, FitToBoundingBox and EnclosingRectangle each appear
        /// twice: once public and once as an explicit ICogRegion implementation. A call's target
        /// depends on whether the reference is typed as the class or as ICogRegion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Both scale factors default to 1.0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In] [MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double ICogRegion.DistanceToPoint([In] double X, [In] double Y);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern ICogShape ICogRegion.Map([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogRegion.FitToImage([In] [MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogRegion.FitToBoundingBox([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern CogRectangle ICogRegion.EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Both pixel values are bytes, so each must lie between 0 and 255. With the defaults,
        /// pixels inside the circle get 255 and pixels outside get 0. FHidden only hides this
        /// member from type-library browsers; C# callers can still use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRLEBuffer CreateRLE([In] byte InsidePelValue = 255, [In] byte OutsidePelValue = 0);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogRectangle GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Like the ICogRegion members above, these explicit ICogGraphicInteractive implementations
        /// duplicate public members with the same signatures and are chosen when the reference is
        /// typed as that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// DistanceFrom is a separate native method from DistanceToPoint, even though both take an
        /// X and Y pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// The drag coordinates pass as doubles together with the map info that relates them to the
        /// display. The caller supplies the Animation collection, so the method has a place to put
        /// its output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);

        /// <summary>
        /// This method mixes double shape coordinates with int screen coordinates, and the caller
        /// passes in the screen-from-shape transform that relates the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }

    /// <summary>
    /// These are bit values for which degrees of freedom are enabled. The enum has no [Flags]
    /// attribute, but C# still allows bitwise |, &amp; and ~ on its values.
    /// </summary>
    public enum CogCircleDOFConstants
    {
        cogCircleDOFNone = 0,
        cogCircleDOFRadius = 1,
        /// <summary>
        /// Position uses only the int sign bit, -2147483648 (int.MinValue), so it cannot overlap
        /// Radius at bit 0. Radius | Position gives -2147483647.
        /// </summary>
        cogCircleDOFPosition = -2147483648,
        /// <summary>
        /// -1 has every bit set, so All &amp; Radius equals Radius and All &amp; Position equals
        /// Position.
        /// </summary>
        cogCircleDOFAll = -1
    }
}
