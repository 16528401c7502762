using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace MivaNix.Display
{
    using Color = System.Drawing.Color;
	/// <summary>
	/// Extension methods for converting between Color32 and Color.
	/// </summary>
	public static class Color32Extensions
	{
		/// <summary>
		/// Converts a Color32 struct to the equivalent .NET Color.
		/// </summary>
		/// <param name="color32">Input Color32 struct to convert.</param>
		/// <returns>The equivalent .NET Color.</returns>
		public static Color ToColor(this Color32 color32)
		{
			// Channels are passed in alpha, red, green, blue order to match the Color.FromArgb
			// overload. Each value carries over unchanged, so A=128, R=255, G=0, B=0 gives a
			// half-transparent red.
			return Color.FromArgb(color32.A, color32.R, color32.G, color32.B);
		}

		/// <summary>
		/// Converts a .NET Color to the equivalent Color32 struct.
		/// </summary>
		/// <param name="color">Input Color to convert.</param>
		/// <returns>The equivalent Color32.</returns>
		public static Color32 ToColor32(this Color color)
		{
			// Only the four channel bytes are copied. A named colour such as Color.Red loses its
			// name here, so converting back gives a Color with the same ARGB value that still does
			// not compare equal to Color.Red.
			return new Color32 { A = color.A, R = color.R, G = color.G, B = color.B };
		}
	}
}

namespace MivaNix.Display
{
    using Color = System.Drawing.Color;
	/// <summary>
	/// Works out whether a control is being hosted by a forms designer instead of running in an
	/// application.
	/// </summary>
	internal static class DesignerHelper
	{
		/// <summary>
		/// Three checks run from cheapest and most direct to broadest, and the first match returns
		/// true. This lets the method give an answer even before the control has a Site, for
		/// example inside a constructor.
		/// </summary>
		internal static bool IsInDesignMode(Control control)
		{
			// The license manager reports design time while the designer is creating the
			// component. This is the only check that can succeed in a constructor, because Site
			// and Parent are not assigned yet at that point.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return true;

			// The chain of parents is walked because a nested control may have no Site of its own,
			// while the form or user control that holds it is sited by the designer. A null Parent
			// ends the walk, so a control with no parent checks only itself.
			while (control != null)
			{
				// A Site can exist without being in design mode, so DesignMode must also be true
				// for this check to succeed.
				if (control.Site != null && control.Site.DesignMode)
					return true;

				// The parameter is reassigned as the loop cursor. The caller's reference is not
				// affected.
				control = control.Parent;
			}

			// Process wraps an operating-system handle, so it is disposed as soon as the name has
			// been read.
			using (Process currentProcess = Process.GetCurrentProcess())
			{
				// ProcessName has no file extension, so it is compared against bare names.
				string fn = currentProcess.ProcessName;
				// This is the fallback for designer host processes in which neither the license
				// mode nor a Site signals design time. The comparison is exact and case-sensitive,
				// so any other process name gives false.
				return fn == "DesignToolsServer" || fn == "WpfSurface";
			}
		}
	}
}

namespace MivaNix.Display
{
    using Color = System.Drawing.Color;
	/// <summary>
	/// Control that can render a cascade image as well as foreground graphics on top of
	/// the image. The image as well as the graphics may be panned and zoomed using the mouse.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(DisplayControl))]
	public class DisplayControl : DisplayControlBase
	{
		/// <summary>
		/// Specifies that the <see cref="AttentionGraphic"/> property is set.
		/// </summary>
		public const long SfAttentionGraphic = 1;
		/// <summary>
		/// Specifies that the <see cref="AutoFitZoom"/> property is set.
		/// </summary>
		public const long SfAutoFit = 2;
		/// <summary>
		/// Specifies that the <see cref="BackgroundColor"/> property is set.
		/// </summary>
		public const long SfBackColor = 4;
		/// <summary>
		/// Specifies that the <see cref="IDisplayControl.EnableDrawing"/> property is set.
		/// </summary>
		public const long SfDrawingEnabled = 8;
		/// <summary>
		/// Specifies that the <see cref="DisplayControlBase.Enabled"/> property is set.
		/// </summary>
		public const long SfEnabled = 16;
		/// <summary>
		/// Specifies that the <see cref="GridColor"/> property is set.
		/// </summary>
		public const long SfGridColor = 32;
		/// <summary>
		/// Specifies that the <see cref="GridEnabled"/> property is set.
		/// </summary>
		public const long SfGridEnabled = 64;
		/// <summary>
		/// Specifies that the <see cref="HorizontalScrollBarEnabled"/> property is set.
		/// </summary>
		public const long SfHorizontalScrollBar = 128;
		/// <summary>
		/// Specifies that the <see cref="Image"/> property is set.
		/// </summary>
		public const long SfImage = 256;
		/// <summary>
		/// Specifies that the <see cref="Image8GreyColorMap"/> property is set.
		/// </summary>
		public const long SfImage8GreyColorMap = 512;
		/// <summary>
		/// Specifies that the <see cref="ImagePanAnchor"/> property is set.
		/// </summary>
		public const long SfImagePanAnchor = 1024;
		/// <summary>
		/// Specifies that the <see cref="IDisplayControl.InteractiveGraphicTipsEnabled"/> property is set.
		/// </summary>
		public const long SfInteractiveGraphicTipsEnabled = 2048;
		/// <summary>
		/// The user defined mouse cursor is no longer supported.
		/// Specifies that the <see cref="UserDefinedMouseCursor"/> property is set.
		/// </summary>
		public new const long SfUserDefinedMouseCursor = 8192;
		/// <summary>
		/// Specifies that the <see cref="MouseMode"/> property is set.
		/// </summary>
		public const long SfMouseMode = 16384;
		/// <summary>
		/// Specifies that the <see cref="MultiSelectionEnabled"/> property is set.
		/// </summary>
		public const long SfMultiSelectionEnabled = 32768;
		/// <summary>
		/// Specifies that the <see cref="PanX"/> property is set.
		/// </summary>
		public const long SfPanX = 65536;
		/// <summary>
		/// Specifies that the <see cref="PanXMax"/> property is set.
		/// </summary>
		public const long SfPanXMax = 131072;
		/// <summary>
		/// Specifies that the <see cref="PanXMin"/> property is set.
		/// </summary>
		public const long SfPanXMin = 262144;
		/// <summary>
		/// Specifies that the <see cref="PanY"/> property is set.
		/// </summary>
		public const long SfPanY = 524288;
		/// <summary>
		/// Specifies that the <see cref="PanYMax"/> property is set.
		/// </summary>
		public const long SfPanYMax = 1048576;
		/// <summary>
		/// Specifies that the <see cref="PanYMin"/> property is set.
		/// </summary>
		public const long SfPanYMin = 2097152;
		/// <summary>
		/// Specifies that the <see cref="PopupMenuEnabled"/> property is set.
		/// </summary>
		public const long SfPopupMenu = 4194304;
		/// <summary>
		/// Specifies that the <see cref="RenderEngine"/> property is set.
		/// </summary>
		public const long SfRenderEngine = 8388608;
		/// <summary>
		/// Specifies that the <see cref="ScalingMethod"/> property is set.
		/// </summary>
		public const long SfScalingMethod = 16777216;
		/// <summary>
		/// Specifies that the <see cref="ScreenPanAnchor"/> property is set.
		/// </summary>
		public const long SfScreenPanAnchor = 33554432;
		/// <summary>
		/// Specifies that the <see cref="SubPixelGridColor"/> property is set.
		/// </summary>
		public const long SfSubPixelGridColor = 134217728;
		/// <summary>
		/// Specifies that the <see cref="SubPixelGridEnabled"/> property is set.
		/// </summary>
		public const long SfSubPixelGridEnabled = 268435456;
		/// <summary>
		/// Specifies that the <see cref="IDisplayControl.TouchDistance"/> property is set.
		/// </summary>
		public const long SfTouchDistance = 536870912;
		/// <summary>
		/// Specifies that the <see cref="VerticalScrollBarEnabled"/> property is set.
		/// </summary>
		public const long SfVerticalScrollBar = 1073741824;

		/// <summary>
		/// Specifies that the <see cref="Zoom"/> property is set.
		/// </summary>
		public const long SfZoom = 2147483648;

		/// <summary>
		/// Specifies that the <see cref="MouseWheelMode"/> property is set.
		/// </summary>
		public const long SfMouseWheelMode = 4294967296;
		/// <summary>
		/// Specifies that the <see cref="MouseWheelSensitivity"/> property is set.
		/// </summary>
		public const long SfMouseWheelSensitivity = 8589934592;
		/// <summary>
		/// Specifies that the <see cref="Image16GreyColorMap"/> property is set.
		/// </summary>
		public const long SfImage16GreyColorMap = 17179869184;
		/// <summary>
		/// Specifies that the <see cref="ClearImage16GreyColorMap"/> property is set.
		/// </summary>
		public const long SfClearImage16GreyColorMap = 34359738368;
		/// <summary>
		/// Specifies that the <see cref="ColorMapPredefined"/> property is set.
		/// </summary>
		public const long SfColorMapPredefined = 68719476736;
		/// <summary>
		/// Specifies that the <see cref="ColorMapLowerRoiLimit"/> property is set.
		/// </summary>
		public const long SfColorMapLowerRoiLimit = 137438953472;
		/// <summary>
		/// Specifies that the <see cref="ColorMapUpperRoiLimit"/> property is set.
		/// </summary>
		public const long SfColorMapUpperRoiLimit = 274877906944;
		/// <summary>
		/// Specifies that the <see cref="ColorMapLowerClipColor"/> property is set.
		/// </summary>
		public const long SfColorMapLowerClipColor = 549755813888;
		/// <summary>
		/// Specifies that the <see cref="ColorMapUpperClipColor"/> property is set.
		/// </summary>
		public const long SfColorMapUpperClipColor = 1099511627776;
		/// <summary>
		/// Specifies that the <see cref="ClearImage8GreyColorMap"/> property is set.
		/// </summary>
		public const long SfClearImage8GreyColorMap = 2199023255552;
		/// <summary>
		/// Specifies that the <see cref="AutoFitZoomIncludeGraphics"/> property is set.
		/// </summary>
		public const long SfAutoFitWithGraphics = 4398046511104;
		/// <summary>
		/// Specifies that the <see cref="MaintainImageRegion"/> property is set.
		/// </summary>
		public const long SfMaintainImageRegion = 8796093022208;
		/// <summary>
		/// Specifies that the <see cref="VisiblePixelMaskEnabled"/> property is set.
		/// </summary>
		public const long SfShowVisiblePixelMask = 17592186044416;
		/// <summary>
		/// Specifies that the <see cref="VisiblePixelMaskColor"/> property is set.
		/// </summary>
		public const long SfVisiblePixelMaskColor = 35184372088832;
		/// <summary>
		/// Specifies that the <see cref="Image16RangeColorMap"/> property is set.
		/// </summary>
		public const long SfImage16RangeColorMap = 70368744177664;
		/// <summary>
		/// Specifies that the <see cref="ClearImage16RangeColorMap"/> property is set.
		/// </summary>
		public const long SfClearImage16RangeColorMap = 140737488355328;
		/// <summary>
		/// Specifies that the <see cref="DoubleTapZoomSensitivity"/> property is set.
		/// </summary>
		public const long SfDoubleTapZoomSensitivity = 281474976710656;
		/// <summary>
		/// Specifies that the <see cref="DoubleTapZoomCycleLength"/> property is set.
		/// </summary>
		public const long SfDoubleTapZoomCycleLength = 562949953421312;

		/// <summary>
		/// Specifies that the <see cref="IndependentStatusBarControlEnabled"/> property is set.
		/// </summary>
		public const long SfStatusBarEnabled = 1125899906842624;

		/// <summary>
		/// Specifies that the <see cref="IndependentStatusBarControlPixelValueEnabled"/> property is set.
		/// </summary>
		public const long SfStatusBarPixelValueEnabled = 2251799813685248;

		/// <summary>
		/// Specifies that the <see cref="IndependentStatusBarControlZoomEnabled"/> property is set.
		/// </summary>
		public const long SfStatusBarZoomEnabled = 4503599627370496;

		/// <summary>
		/// Specifies that the <see cref="IndependentStatusBarControlSpaceName"/> property is set.
		/// </summary>
		public const long SfStatusBarSpaceName = 9007199254740992;

		/// <summary>
		/// Specifies that the <see cref="NudgeDistance"/> property is set.
		/// </summary>
		public const long SfNudgeDistance = 18014398509481984;

		/// <summary>
		/// The flag constants above are single distinct bits, each a power of two. This means they
		/// can be combined with bitwise OR and tested with AND in a long, for example SfPanX |
		/// SfPanY == 589824.
		/// </summary>
		public DisplayControl()
		{
			// The private display object is created only outside design mode, so the designer
			// never builds the runtime rendering machinery. Code that uses _rbbtDisplayBase
			// therefore cannot assume it was assigned by this constructor when the control is in a
			// designer.
			if (!IsDesignMode)
			{
				// This constructor assigns the object only here, after the base constructor has
				// run, so the base class is already initialised when it is created.
				_rbbtDisplayBase = new Private.RbbtDisplayControl();
			}
		}
	}
}
