/*
 * COM interface of the display, declared dual so it can be called through its vtable or through
 * IDispatch using the dispatch ids shown. It covers fitting, live display from an acquisition
 * FIFO, image and screen pan anchors, coordinate transforms, grey and range color maps, and bitmap
 * capture of the content. For a ComImport interface the runtime binds calls by declaration order.
 * Members must stay in the COM vtable order, because reordering or inserting one silently calls
 * the wrong method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("B7E7503F-5441-4A68-8D05-4E63AC97C0CA")]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogDisplay
	{
		/// <summary>
		/// GraphicsToo defaults to false when omitted.
		/// </summary>
		[DispId(16859170), MethodImpl(MethodImplOptions.InternalCall)]
		void Fit([In] bool GraphicsToo = false);

		/// <summary>
		/// AcqFifo is passed as an IDispatch pointer, so any object exposing IDispatch fits the
		/// signature, and Own defaults to false.
		/// </summary>
		[DispId(16859166), MethodImpl(MethodImplOptions.InternalCall)]
		void StartLiveDisplay([In][MarshalAs(UnmanagedType.IDispatch)] object AcqFifo, [In] bool Own = false);

		[DispId(16859167), MethodImpl(MethodImplOptions.InternalCall)]
		void StopLiveDisplay();

		/// <summary>
		/// All three outputs are optional out parameters with defaults 0, 0 and absolute. The
		/// dispatch id equals cogDisplay_ScreenPanAnchor, while SetScreenPanAnchor uses a different
		/// id.
		/// </summary>
		[DispId(16859186), MethodImpl(MethodImplOptions.InternalCall)]
		void GetScreenPanAnchor([Optional][DefaultParameterValue(0d)] out double X, [Optional][DefaultParameterValue(0d)] out double Y, [Optional][DefaultParameterValue(CogDisplayPanAnchorConstants.cogDisplayPanAnchorAbsolute)] out CogDisplayPanAnchorConstants Method);

		[DispId(16859177), MethodImpl(MethodImplOptions.InternalCall)]
		void SetScreenPanAnchor([In] double X, [In] double Y, [In] CogDisplayPanAnchorConstants Method);

		/// <summary>
		/// Same shape as GetScreenPanAnchor, with an id equal to cogDisplay_ImagePanAnchor.
		/// </summary>
		[DispId(16859185), MethodImpl(MethodImplOptions.InternalCall)]
		void GetImagePanAnchor([Optional][DefaultParameterValue(0d)] out double X, [Optional][DefaultParameterValue(0d)] out double Y, [Optional][DefaultParameterValue(CogDisplayPanAnchorConstants.cogDisplayPanAnchorAbsolute)] out CogDisplayPanAnchorConstants Method);

		[DispId(16859180), MethodImpl(MethodImplOptions.InternalCall)]
		void SetImagePanAnchor([In] double X, [In] double Y, [In] CogDisplayPanAnchorConstants Method);

		[DispId(16859149), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		object QueryRenderCaps([In][MarshalAs(UnmanagedType.BStr)] string RenderCapability);

		/// <summary>
		/// The target space comes first and the source space second.
		/// </summary>
		[DispId(16859173), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogTransform2D GetTransform([In][MarshalAs(UnmanagedType.BStr)] string ToSpace, [In][MarshalAs(UnmanagedType.BStr)] string FromSpace);

		/// <summary>
		/// The get_ and set_ pair marked SpecialName shares one dispatch id, forming an indexed COM
		/// property that C# sees as two methods. GreyValue, being a byte, covers 0 to 255.
		/// </summary>
		[DispId(16859271), MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_Image8GreyColorMap([In] byte GreyValue, [In] CogColorConstants pColor);

		[DispId(16859271), MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		CogColorConstants get_Image8GreyColorMap([In] byte GreyValue);

		/// <summary>
		/// The SAFEARRAY of VT_INT is passed by ref, so the COM side may replace the array the
		/// caller holds.
		/// </summary>
		[DispId(16859277), MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_Image16GreyColorMap([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] ref int[] pVal);

		[DispId(16859277), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
		[SpecialName]
		int[] get_Image16GreyColorMap();

		/// <summary>
		/// Clearing is a separate method with its own id, matching
		/// cogDisplay_ClearImage16GreyColorMap.
		/// </summary>
		[DispId(16859278), MethodImpl(MethodImplOptions.InternalCall)]
		void ClearImage16GreyColorMap();

		[DispId(16859283), MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_Image16RangeColorMap([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] ref int[] pVal);

		[DispId(16859283), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
		[SpecialName]
		int[] get_Image16RangeColorMap();

		[DispId(16859284), MethodImpl(MethodImplOptions.InternalCall)]
		void ClearImage16RangeColorMap();

		[DispId(16859279), MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_Image8GreyWholeColorMap([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] ref int[] pVal);

		[DispId(16859279), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
		[SpecialName]
		int[] get_Image8GreyWholeColorMap();

		[DispId(16859280), MethodImpl(MethodImplOptions.InternalCall)]
		void ClearImage8GreyColorMap();

		[DispId(16859272), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		CogGraphicMapInfo CreateMapInfo();

		/// <summary>
		/// Returns an OLE picture; ContentRect may be omitted, and BitmapSize defaults to 0.
		/// </summary>
		[DispId(16859274), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IPictureDisp")]
		stdole.IPictureDisp CreateContentBitmap([In] CogDisplayContentBitmapConstants Content, [In][Optional][MarshalAs(UnmanagedType.Interface)] CogRectangle ContentRect, [In] int BitmapSize = 0);
	}
}
