/*
 * Declares a second COM-imported, dispatchable interface with the same member list, order and
 * DispIds as the radius handle interface. Only its Guid and name differ. .NET callers reach the
 * unmanaged handle through a runtime callable wrapper: they set appearance for the normal,
 * selected and drag states, hit-test and drag the handle, and control event delivery. The vtable
 * slots follow declaration order, so members must keep this sequence and must match the COM
 * interface exactly.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// The Guid must match the COM interface ID, or the wrapper's query for this interface fails.
	/// The type library flags mark it hidden and dispatchable, and because no InterfaceType
	/// attribute is given it binds as a dual interface.
	/// </summary>
	[ComImport, SuppressUnmanagedCodeSecurity, Guid("D139FB27-FD89-4DFC-9A7F-754B2CEBE388"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface ICogEllipticalAnnulusSectionSpanHandle_Disp : ICogGraphicInteractiveHandle
	{
		[DispId(16846857)]
		string SelectedSpaceName
		{
			// The BStr marshaling turns the .NET string into a COM BSTR for the setter and back
			// from one for the getter.
			[return: MarshalAs(UnmanagedType.BStr)] get;
			[param: In, MarshalAs(UnmanagedType.BStr)] set;
		}

		[DispId(16846858)]
		bool Visible
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846859)]
		CogColorConstants Color
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846860)]
		CogGraphicLineStyleConstants LineStyle
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846861)]
		int LineWidthInScreenPixels
		{
			get;
			[param: In]
			set;
		}

		/// <summary>
		/// Hidden methods like this one carry no DispId and are called by vtable position. The
		/// interface pointers they take are marshaled as COM interfaces.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

		[DispId(16846863)]
		bool Interactive
		{
			get;
			[param: In]
			set;
		}

		/// <summary>
		/// TipText keeps its slot between Interactive and Selected even though its DispId is higher
		/// than both. Reordering by DispId would shift every later slot.
		/// </summary>
		[DispId(16846871)]
		string TipText
		{
			[return: MarshalAs(UnmanagedType.BStr)] get;
			[param: In, MarshalAs(UnmanagedType.BStr)] set;
		}

		[DispId(16846864)]
		bool Selected
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846865)]
		CogColorConstants SelectedColor
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846866)]
		CogGraphicLineStyleConstants SelectedLineStyle
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846867)]
		int SelectedLineWidthInScreenPixels
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846868)]
		CogColorConstants DragColor
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846869)]
		CogGraphicLineStyleConstants DragLineStyle
		{
			get;
			[param: In]
			set;
		}

		[DispId(16846870)]
		int DragLineWidthInScreenPixels
		{
			get;
			[param: In]
			set;
		}

		/// <summary>
		/// The picture is passed as an interface pointer in both directions.
		/// </summary>
		[DispId(16846872)]
		[ComAliasName("stdole.IPictureDisp")]
		stdole.IPictureDisp MouseCursor
		{
			[return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
			get;
			[param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
			set;
		}

		[DispId(16847022)]
		CogGraphicDOFConstants GraphicDOFEnableBase
		{
			get;
			[param: In]
			set;
		}

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		double DistanceFrom([In] double XLoc, [In] double YLoc);
		/// <summary>
		/// The animation collection is passed in with the start and current drag points. The final
		/// call, DragStop, takes end points instead.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void ShowHandles([In] bool On);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetHandleTarget([In] double X, [In] double Y);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void UnadviseHighlighter();
		void SetLockAndVisible([In] bool Lock, [In] bool Visible);
		void SuspendEventDelivery();
		void ResumeAndFireEvent();
		/// <summary>
		/// EventDeliverySuspended is read-only here and returns an int, not a bool.
		/// </summary>
		[DispId(16789511)]
		int EventDeliverySuspended
		{
			get;
		}
	}
}
