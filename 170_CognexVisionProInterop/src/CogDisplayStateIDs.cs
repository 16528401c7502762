/*
 * Numeric identifiers for display state items, one per member. Many of them equal dispatch ids in
 * ICogDisplay. For example, cogDisplay_ImagePanAnchor (16859185) and cogDisplay_ScreenPanAnchor
 * (16859186) match GetImagePanAnchor and GetScreenPanAnchor, and the color map entries match the
 * Image8GreyColorMap, Image16GreyColorMap and related accessors. Changing a value here therefore
 * breaks that correspondence.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogDisplayStateIDs
	{
		/// <summary>
		/// -501 equals the standard OLE dispatch id for BackColor (DISPID_BACKCOLOR), which is why
		/// it sits outside the 1685xxxx range the other entries share.
		/// </summary>
		cogDisplay_BackColor = -501,
		cogDisplay_Image = 16859140,
		cogDisplay_HorizontalScrollBar = 16859141,
		cogDisplay_VerticalScrollBar = 16859142,
		cogDisplay_PopupMenu = 16859143,
		cogDisplay_DrawingEnabled = 16859150,
		cogDisplay_PanX = 16859154,
		cogDisplay_PanY = 16859155,
		cogDisplay_Zoom = 16859156,
		cogDisplay_MouseMode = 16859165,
		cogDisplay_ScalingMethod = 16859168,
		cogDisplay_TouchDistance = 16859171,
		cogDisplay_MultiSelectionEnabled = 16859172,
		cogDisplay_RenderEngine = 16859174,
		cogDisplay_LiveDisplayRunning = 16859178,
		cogDisplay_GridColor = 16859181,
		cogDisplay_SubPixelGridColor = 16859182,
		cogDisplay_GridEnabled = 16859183,
		cogDisplay_SubPixelGridEnabled = 16859184,
		cogDisplay_ImagePanAnchor = 16859185,
		cogDisplay_ScreenPanAnchor = 16859186,
		cogDisplay_PanXMin = 16859187,
		cogDisplay_PanXMax = 16859189,
		cogDisplay_PanYMin = 16859190,
		cogDisplay_PanYMax = 16859191,
		cogDisplay_InteractiveGraphicTipsEnabled = 16859196,
		cogDisplay_MouseCursor = 16859198,
		cogDisplay_Selection = 16859214,
		cogDisplay_AttentionGraphic = 16859241,
		cogDisplay_Enabled = 16859267,
		cogDisplay_AutoFit = 16859268,
		cogDisplay_Image8GreyColorMap = 16859271,
		cogDisplay_Image16GreyColorMap = 16859277,
		cogDisplay_ClearImage16GreyColorMap = 16859278,
		cogDisplay_Image8GreyWholeColorMap = 16859279,
		cogDisplay_ClearImage8GreyColorMap = 16859280,
		cogDisplay_AutoFitWithGraphics = 16859281,
		cogDisplay_MaintainZoom = 16859282,
		cogDisplay_Image16RangeColorMap = 16859283,
		cogDisplay_ClearImage16RangeColorMap = 16859284,
		cogDisplay_VisiblePixelMaskEnable = 16859285,
		cogDisplay_VisiblePixelMaskColor = 16859286
	}
}
