/*
 * Declares a COM-imported, dispatchable interface that lets .NET code drive an unmanaged
 * interactive graphic handle through a runtime callable wrapper. The Guid is the interface ID the
 * wrapper uses when it queries the COM object. Properties set how the handle is drawn in its
 * normal, selected and drag states. DistanceFrom, DragAnimate and DragStop carry hit testing and
 * dragging, and the last members suspend and resume event delivery. The order of declaration sets
 * the vtable slot of each member, so members must stay in this sequence.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// With no InterfaceType attribute the interface is treated as dual. Calls bind through vtable
	/// slots in declaration order, and the DispId values serve IDispatch callers. Members inherited
	/// from ICogGraphicInteractiveHandle are declared again here because a ComImport interface's
	/// vtable is built only from its own declared members. SuppressUnmanagedCodeSecurity skips the
	/// permission stack walk on each call under code access security.
	/// </summary>
	[ComImport, SuppressUnmanagedCodeSecurity, Guid("5145FE7C-38BB-469D-8A5B-9958D0BC8069"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface ICogEllipticalAnnulusSectionRadiusHandle_Disp : ICogGraphicInteractiveHandle
	{
		[DispId(16846857)]
		string SelectedSpaceName
		{
			// The string crosses as a COM BSTR in both directions. The [In] on the setter means
			// the value is not marshaled back to the caller.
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
		/// Members without a DispId, such as this one, are reached only by their position. Moving
		/// them changes which vtable slot a call lands in.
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
		/// TipText has a higher DispId than the properties around it. Its slot is fixed by where it
		/// is declared, not by its DispId, so members must not be sorted by number.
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
		/// The cursor crosses as an OLE picture interface pointer. ComAliasName only records the
		/// type library name of that type.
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
		/// DragAnimate receives the start and current points of a drag and an animation collection.
		/// DragStop below receives the start and end points without one, and both take the same map
		/// info.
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
		/// This property has only a getter, so callers can read it but cannot assign it through
		/// this interface. Its DispId lies outside the range the other properties use.
		/// </summary>
		[DispId(16789511)]
		int EventDeliverySuspended
		{
			get;
		}
	}
}
