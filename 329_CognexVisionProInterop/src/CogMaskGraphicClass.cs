/*
 * Wraps a natively created mask graphic for .NET code. The ComImport attributes bind the class to
 * a registered COM class, so `new` creates the native object. Every method is extern, so the
 * runtime forwards each call to that object instead of running managed code. One object carries
 * several interface surfaces at once: change events, archiving, stream persistence, drawing and
 * interactive dragging. The TransparencyMap accessors share their dispatch id with
 * cogMaskGraphic_TransparencyMap in CogMaskGraphicStateIDs, and the enums that follow supply the
 * values callers pass in and read back.
 */
using System;

namespace Cognex.VisionPro.Interop
{
		/// <summary>
		/// ClassInterfaceType.None means no class interface is generated, so the object is reached
		/// only through the interfaces listed on the declaration, and adding or removing one
		/// changes which casts succeed. The ComSourceInterfaces string separates the event
		/// interface names with null characters and ends with a double null, which the runtime
		/// needs in order to split the list.
		/// </summary>
		[System.Runtime.InteropServices.ComImport]
		[System.Runtime.InteropServices.Guid("82F6AFED-F8CF-4D61-A6FB-32546E0C3F3E")]
		[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
		[System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveE" +
			"vents\0\0")]
		[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public class CogMaskGraphicClass : ICogMaskGraphic, CogMaskGraphic, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
		{
				// Methods
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[System.Runtime.CompilerServices.SpecialName]
				[System.Runtime.InteropServices.DispId(16879692)]
				public virtual extern void set_TransparencyMap([System.Runtime.InteropServices.In] byte MaskVal, [System.Runtime.InteropServices.In] CogMaskGraphicTransparencyConstants Transparency);
				/// <summary>
				/// Together with set_TransparencyMap above, this forms an indexed TransparencyMap
				/// property keyed by a byte, so keys run from 0 to 255. SpecialName marks both as
				/// accessors, and their shared DispId 16879692 equals
				/// cogMaskGraphic_TransparencyMap. For example, get_TransparencyMap(0xff) reads the
				/// entry for the value CogMaskPixelConstants names cogMaskPixelCare, typed as a
				/// transparency constant such as 50.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[System.Runtime.CompilerServices.SpecialName]
				[System.Runtime.InteropServices.DispId(16879692)]
				public virtual extern CogMaskGraphicTransparencyConstants get_TransparencyMap([System.Runtime.InteropServices.In] byte MaskVal);
				/// <summary>
				/// The marshaler converts the returned BSTR into a managed string and releases the
				/// native string, so callers have nothing to free.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
				public virtual extern string GetLocalComputerName();
				/// <summary>
				/// The copy comes back typed as ICogObject, so callers must cast it to reach mask
				/// members such as the transparency map.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				public virtual extern ICogObject Clone();
				/// <summary>
				/// The identifier goes out as a BSTR, and the raw IUnknown result is wrapped as a
				/// plain object, which needs a cast or late binding before use.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
				public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
				/// <summary>
				/// UnmanagedType.Struct sends the object as a VARIANT, so any value the marshaler
				/// can convert to a VARIANT may be stored; let_ is the by-value assignment accessor
				/// for that property.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[System.Runtime.CompilerServices.SpecialName]
				public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
				/// <summary>
				/// Omitting Options passes cogPersistOptionAll, so a one-argument call persists
				/// with the all option.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void PreLoad();
				/// <summary>
				/// CreatedDuringLoad is a bool parameter, which COM interop marshals as a
				/// VARIANT_BOOL by default, unlike the int flag taken by Save.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);
				/// <summary>
				/// Fills the out parameter with the class id; this public member is what a
				/// class-typed reference binds to.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void GetClassID(out Guid pClassID);
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void IsDirty();
				/// <summary>
				/// The stream crosses as an IStream interface pointer, so reads go to whatever
				/// native stream the caller supplies.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
				/// <summary>
				/// fClearDirty is a plain 32-bit integer under the IPersistStream contract: passing
				/// 1 asks the object to clear its dirty state after saving, and passing 0 leaves
				/// that state unchanged.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
				/// <summary>
				/// The size comes back in a _ULARGE_INTEGER, a 64-bit unsigned count of bytes.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
				/// <summary>
				/// This explicit implementation is reached only through an IPersist-typed
				/// reference; a call on the class itself binds to the public GetClassID above.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				extern void IPersist.GetClassID(out Guid pClassID);
				/// <summary>
				/// Both this call and ResumeAndFireEvent go straight to the native object, so any
				/// pairing or counting between them is kept there, not in this wrapper.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void SuspendEventDelivery();
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				public virtual extern void ResumeAndFireEvent();
				/// <summary>
				/// FHidden only hides the member from type-library browsers; it stays callable, and
				/// it returns the graphic's rectangle for the mapping described by MapInfo.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
				/// <summary>
				/// Takes a 2D transform and mapping info and returns the result as an ICogGraphic,
				/// so callers cast it to reach type-specific members.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
				/// <summary>
				/// Rendering goes to the supplied CogRenderContext; nothing is drawn through
				/// managed code.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
				/// <summary>
				/// CopyFlags picks which parts of the shape the copy carries, and the copy is
				/// returned as an ICogGraphic.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
				/// <summary>
				/// The explicit ICogGraphicInteractive versions of GraphicRectangle, MapGraphic,
				/// Draw and CopyBase start here. A call through an interface-typed reference
				/// dispatches to these, while a class-typed call goes to the public virtual members
				/// above, so a signature change to one set leaves the other as it was.
				/// </summary>
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				extern CogRectangle ICogGraphicInteractive.GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				extern ICogGraphic ICogGraphicInteractive.MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				extern void ICogGraphicInteractive.Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				extern ICogGraphic ICogGraphicInteractive.CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
				/// <summary>
				/// Takes a point as two doubles and returns the distance as a double.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
				/// <summary>
				/// StartX and StartY mark where the drag began and NowX and NowY its current
				/// position; the animated preview is written into the supplied Animation
				/// collection.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
				/// <summary>
				/// Takes the same start point as DragAnimate but a final end point and no animation
				/// collection; PrimaryGraphic distinguishes the graphic under the pointer from
				/// others dragged with it.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
				/// <summary>
				/// A single bool turns handle display on or off.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);
				/// <summary>
				/// Takes the handle target point as two doubles.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
				/// <summary>
				/// The shape position is given in doubles and the screen position in integer
				/// pixels, and ScreenFromShape is the transform relating the two spaces.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
				/// <summary>
				/// Takes no arguments, so it clears whatever highlighter state the native object
				/// holds rather than one chosen entry.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
				public virtual extern void UnadviseHighlighter();
				/// <summary>
				/// Returns the parent-from-child transform for the mapping in MapInfo, typed as
				/// ICogTransform2D.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
				[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
				public virtual extern ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		}
}
