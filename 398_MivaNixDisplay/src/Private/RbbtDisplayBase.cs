/*
 * Declares an abstract base for a display wrapper around a native object reached through an
 * interop handle. The image, graphics, pan, zoom, grid, color map, mouse, status bar and event
 * members are all abstract, so a derived class supplies all of that behavior. The only concrete
 * code is identity: hashing and equality key on the native handle address, and the == and !=
 * operators route through Equals with null handling, so two wrappers at one native address compare
 * equal. A set of 64-bit single-bit constants is also declared for combining as masks.
 */
using Rbbt = Cognex.Rbbt;
using System;
using MivaNix;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Display;

namespace MivaNix.Display.Private
{
    using EventArgs = System.EventArgs;
	#region IRbbtDisplay Abstract Class Declaration
	/// <summary>
	/// A derived class must implement Handle, because GetHashCode, Equals and the operators below
	/// all read Handle.Address.
	/// </summary>
	public abstract class RbbtDisplayBase : ShareableBase, MivaNix.IChangedEvent, Rbbt.IObject
	{
		#region Constants
		/// <summary>
		/// Each mask is a single bit, so masks combine with | and are tested with &amp;: SfPanX |
		/// SfZoom is 0x80010000, and (mask &amp; SfZoom) != 0 tests the zoom bit. The highest,
		/// SfNudgeDistance, is bit 54, and SfNone is the empty mask.
		/// </summary>
		public const long SfNone                      = 0x000000000000000;
		public const long SfAttentionGraphic          = 0x000000000000001;
		public const long SfAutoFit                   = 0x000000000000002;
		public const long SfBackColor                 = 0x000000000000004;
		public const long SfDrawingEnabled            = 0x000000000000008;
		public const long SfEnabled                   = 0x000000000000010;
		public const long SfGridColor                 = 0x000000000000020;
		public const long SfGridEnabled               = 0x000000000000040;
		public const long SfHorizontalScrollBar       = 0x000000000000080;
		public const long SfImage                     = 0x000000000000100;
		public const long SfImage8GreyColorMap        = 0x000000000000200;
		public const long SfImagePanAnchor            = 0x000000000000400;
		public const long SfInteractiveGraphicTipsEnabled = 0x000000000000800;
		public const long SfUserDefinedMouseCursor    = 0x000000000002000;
		public const long SfMouseMode                 = 0x000000000004000;
		public const long SfMultiSelectionEnabled     = 0x000000000008000;
		public const long SfPanX                      = 0x000000000010000;
		public const long SfPanXMax                   = 0x000000000020000;
		public const long SfPanXMin                   = 0x000000000040000;
		public const long SfPanY                      = 0x000000000080000;
		public const long SfPanYMax                   = 0x000000000100000;
		public const long SfPanYMin                   = 0x000000000200000;
		public const long SfPopupMenu                 = 0x000000000400000;
		public const long SfRenderEngine              = 0x000000000800000;
		public const long SfScalingMethod             = 0x000000001000000;
		public const long SfScreenPanAnchor           = 0x000000002000000;
		public const long SfSubPixelGridColor         = 0x000000008000000;
		public const long SfSubPixelGridEnabled       = 0x000000010000000;
		public const long SfTouchDistance             = 0x000000020000000;
		public const long SfVerticalScrollBar         = 0x000000040000000;
		public const long SfZoom                      = 0x000000080000000;
		/// <summary>
		/// From here on the masks lie above 32 bits (this one is 2^32), so storing them in an int
		/// would lose them; that is why they are long.
		/// </summary>
		public const long SfMouseWheelMode            = 0x000000100000000;
		public const long SfMouseWheelSensitivity     = 0x000000200000000;
		public const long SfImage16GreyColorMap       = 0x000000400000000;
		public const long SfClearImage16GreyColorMap  = 0x000000800000000;
		public const long SfColorMapPredefined        = 0x000001000000000;
		public const long SfColorMapLowerRoiLimit     = 0x000002000000000;
		public const long SfColorMapUpperRoiLimit     = 0x000004000000000;
		public const long SfColorMapLowerClipColor    = 0x000008000000000;
		public const long SfColorMapUpperClipColor    = 0x000010000000000;
		public const long SfClearImage8GreyColorMap   = 0x000020000000000;
		public const long SfAutoFitWithGraphics       = 0x000040000000000;
		public const long SfMaintainImageRegion       = 0x000080000000000;
		public const long SfShowVisiblePixelMask      = 0x000100000000000;
		public const long SfVisiblePixelMaskColor     = 0x000200000000000;
		public const long SfImage16RangeColorMap      = 0x000400000000000;
		public const long SfClearImage16RangeColorMap = 0x000800000000000;
		public const long SfDoubleTapZoomSensitivity  = 0x001000000000000;
		public const long SfDoubleTapZoomCycleLength  = 0x002000000000000;
		public const long SfStatusBarEnabled          = 0x004000000000000;
		public const long SfStatusBarPixelValueEnabled = 0x008000000000000;
		public const long SfStatusBarZoomEnabled      = 0x010000000000000;
		public const long SfStatusBarSpaceName        = 0x020000000000000;
		public const long SfNudgeDistance             = 0x040000000000000;
		#endregion

		#region Class Methods

		#region Explicit Method Interface
		public abstract void Create(System.IntPtr parentHwnd);

		public abstract void Resize(int width, int height);

		/// <summary>
		/// Fit has four overloads: no argument, a graphicsToo flag, a DisplayFitModeConstants mode,
		/// and a single interactive graphic. Each is abstract, so how they relate is set by the
		/// derived class.
		/// </summary>
		public abstract void Fit();

		public abstract void Fit(bool graphicsToo);

		public abstract void Fit(DisplayFitModeConstants fitMode);

		public abstract void Fit(MivaNix.IGraphicInteractive graphic);

		/// <summary>
		/// The order matters here: the target space toSpace comes before the source space
		/// fromSpace.
		/// </summary>
		public abstract MivaNix.ITransform2D GetTransform(string toSpace, string fromSpace);

		/// <summary>
		/// Each anchor setter takes x, y and a method. The matching getters, GetImagePanAnchor and
		/// GetScreenPanAnchor, return the same three values through out parameters in the same
		/// order.
		/// </summary>
		public abstract void SetScreenPanAnchor(double x, double y, DisplayPanAnchorConstants method);

		public abstract void SetImagePanAnchor(double x, double y, DisplayPanAnchorConstants method);

		public abstract void GetImagePanAnchor(out double x, out double y, out DisplayPanAnchorConstants method);

		public abstract void GetScreenPanAnchor(out double x, out double y, out DisplayPanAnchorConstants method);

		public abstract System.IntPtr GetStandardMouseCursor(MivaNix.StandardCursorConstants cursorConstant);

		/// <summary>
		/// There are two overloads: one for the whole content and one for a given rectangle, each
		/// with a bitmapSize. The result is a raw IntPtr, so the type itself says nothing about who
		/// releases the bitmap.
		/// </summary>
		public abstract System.IntPtr CreateContentBitmap(DisplayContentBitmapConstants content, int bitmapSize);

		public abstract System.IntPtr CreateContentBitmap(DisplayContentBitmapConstants content, MivaNix.Rectangle contentRect, int bitmapSize);

		public abstract void SaveContentToImageFile(string filePath, ImageFileFormatConstants format);

		public abstract void OpenSaveImageDialog();

		/// <summary>
		/// The 8-bit grey map is indexed by byte (0 to 255) and the 16-bit map by UInt16 (0 to
		/// 65535), so the index type alone bounds each map's range. Clearing each map has its own
		/// mask, SfClearImage8GreyColorMap and SfClearImage16GreyColorMap.
		/// </summary>
		public abstract void ClearImage8GreyColorMap();

		public abstract void ClearImage16GreyColorMap();

		public abstract void LoadColorMap(string filepath);

		public abstract void SaveColorMap(string filepath);

		public abstract void OpenColorMapDialog();

		public abstract MivaNix.Color32 GetImage8GreyColorMap(byte index);

		public abstract MivaNix.Color32 GetImage16GreyColorMap(System.UInt16 index);

		/// <summary>
		/// Sets both clip colors in one call, next to the separate ColorMapLowerClipColor and
		/// ColorMapUpperClipColor properties. SetColorMapRoiLimits works the same way beside the
		/// two RoiLimit properties.
		/// </summary>
		public abstract void SetColorMapClipColors(MivaNix.Color32 lowerColor, MivaNix.Color32 upperColor);

		public abstract void SetColorMapRoiLimits(double lowerLimit, double upperLimit);

		public abstract void SetImage8GreyColorMap(byte index, MivaNix.Color32 color);

		public abstract void SetImage16GreyColorMap(System.UInt16 index, MivaNix.Color32 color);

		public abstract void TuneColorMap();

		public abstract void TuneColorMap(int colorMapSize);

		/// <summary>
		/// Resume and suspend of the Changed event are separate calls. ChangedEventSuspended
		/// reports the suspended state as an int, not a bool.
		/// </summary>
		public abstract void ResumeAndRaiseChangedEvent();

		public abstract void SuspendChangedEvent();
		#endregion
		#endregion

		#region Class Properties And Events
		#region Properties

		#region Handle
		/// <summary>
		/// Overrides the handle member inherited through the base types. GetHashCode and Equals
		/// below read its Address, and a null Handle makes them throw ObjectDisposedException.
		/// </summary>
		public abstract override Rbbt.Interop.IInteropHandle Handle {
			get;
		}
		#endregion

		#region Hwnd
		public abstract System.IntPtr Hwnd {
			get;
		}
		#endregion

		#region Image
		public abstract MivaNix.IImage Image {
			get;
			set;
		}

		#endregion

		#region Graphics
		public abstract InteractiveGraphicsContainer Graphics {
			get;
		}

		#endregion

		#region AutoFitWithGraphics
		public abstract bool AutoFitWithGraphics {
			get;
			set;
		}
		#endregion

		#region DrawingEnabled
		public abstract bool DrawingEnabled {
			get;
			set;
		}
		#endregion

		#region Enabled
		public abstract bool Enabled {
			get;
			set;
		}
		#endregion

		#region GridEnabled
		public abstract bool GridEnabled {
			get;
			set;
		}
		#endregion


		#region SubPixelGridEnabled
		public abstract bool SubPixelGridEnabled {
			get;
			set;
		}
		#endregion

		#region BackColor
		public abstract MivaNix.Color32 BackColor {
			get;
			set;
		}
		#endregion

		#region GridColor
		public abstract MivaNix.Color32 GridColor {
			get;
			set;
		}
		#endregion

		#region SubPixelGridColor
		public abstract MivaNix.Color32 SubPixelGridColor {
			get;
			set;
		}
		#endregion

		#region PopupMenu
		public abstract bool PopupMenu {
			get;
			set;
		}
		#endregion

		#region AutoFit
		public abstract bool AutoFit {
			get;
			set;
		}
		#endregion

		#region MaintainImageRegion
		public abstract bool MaintainImageRegion {
			get;
			set;
		}
		#endregion


		#region PanX
		public abstract double PanX {
			get;
			set;
		}
		#endregion

		#region PanY
		public abstract double PanY {
			get;
			set;
		}
		#endregion

		#region PanXMax
		/// <summary>
		/// PanXMax, PanXMin, PanYMax and PanYMin are read-only, unlike PanX and PanY, yet each
		/// still has its own Sf mask.
		/// </summary>
		public abstract double PanXMax {
			get;
		}
		#endregion

		#region PanXMin
		public abstract double PanXMin {
			get;
		}
		#endregion

		#region PanYMax
		public abstract double PanYMax {
			get;
		}
		#endregion

		#region PanYMin
		public abstract double PanYMin {
			get;
		}
		#endregion

		#region Zoom
		public abstract double Zoom {
			get;
			set;
		}
		#endregion

		#region HorizontalScrollBar
		public abstract bool HorizontalScrollBar {
			get;
			set;
		}
		#endregion

		#region VerticalScrollBar
		public abstract bool VerticalScrollBar {
			get;
			set;
		}
		#endregion

		#region ScalingMethod
		public abstract DisplayScalingMethodConstants ScalingMethod {
			get;
			set;
		}
		#endregion

		#region MouseMode
		public abstract DisplayMouseModeConstants MouseMode {
			get;
			set;
		}
		#endregion

		#region MouseWheelSensitivity
		public abstract double MouseWheelSensitivity {
			get;
			set;
		}
		#endregion

		#region MouseWheelMode
		public abstract DisplayMouseWheelModeConstants MouseWheelMode {
			get;
			set;
		}
		#endregion

		#region UserDefinedMouseCursor
		public abstract System.IntPtr UserDefinedMouseCursor {
			get;
			set;
		}
		#endregion

		#region UserDisplayTree
		/// <summary>
		/// Both coordinate space trees are get-only, so neither tree reference can be replaced
		/// through this type.
		/// </summary>
		public abstract MivaNix.CoordinateSpaceTree UserDisplayTree {
			get;
		}
		#endregion

		#region UserPixelTree
		public abstract MivaNix.CoordinateSpaceTree UserPixelTree {
			get;
		}
		#endregion

		#region InteractiveGraphicTipsEnabled
		public abstract bool InteractiveGraphicTipsEnabled {
			get;
			set;
		}
		#endregion

		#region MultiSelectionEnabled
		public abstract bool MultiSelectionEnabled {
			get;
			set;
		}
		#endregion

		#region AttentionGraphic
		public abstract MivaNix.IGraphicInteractive AttentionGraphic {
			get;
		}
		#endregion

		#region IsAttentionGraphicHandle
		public abstract bool IsAttentionGraphicHandle {
			get;
		}
		#endregion

		#region Selection
		public abstract MivaNix.GraphicInteractiveCollection Selection {
			get;
		}
		#endregion

		#region ColorMapPredefined
		public abstract DisplayColorMapPredefinedConstants ColorMapPredefined {
			get;
			set;
		}
		#endregion

		#region ColorMapLowerClipColor
		public abstract MivaNix.Color32 ColorMapLowerClipColor {
			get;
			set;
		}
		#endregion

		#region ColorMapUpperClipColor
		public abstract MivaNix.Color32 ColorMapUpperClipColor {
			get;
			set;
		}
		#endregion

		#region ColorMapLowerRoiLimit
		public abstract double ColorMapLowerRoiLimit {
			get;
			set;
		}
		#endregion

		#region ColorMapUpperRoiLimit
		public abstract double ColorMapUpperRoiLimit {
			get;
			set;
		}
		#endregion

		#region TouchDistance
		public abstract int TouchDistance {
			get;
			set;
		}
		#endregion

		#region DoubleTapZoomCycleLength
		public abstract int DoubleTapZoomCycleLength {
			get;
			set;
		}
		#endregion

		#region DoubleTapZoomSensitivity
		public abstract double DoubleTapZoomSensitivity {
			get;
			set;
		}
		#endregion

		#region StatusBarEnabled
		public abstract bool StatusBarEnabled {
			get;
			set;
		}
		#endregion

		#region StatusBarPixelValueEnabled
		public abstract bool StatusBarPixelValueEnabled {
			get;
			set;
		}
		#endregion

		#region StatusBarZoomEnabled
		public abstract bool StatusBarZoomEnabled {
			get;
			set;
		}
		#endregion

		#region StatusBarSpaceName
		public abstract string StatusBarSpaceName {
			get;
			set;
		}
		#endregion

		#region ChangedEventSuspended
		public abstract int ChangedEventSuspended {
			get;
		}
		#endregion

		#region LostAndFound
		public abstract MivaNix.GraphicInteractiveCollection LostAndFound {
			get;
		}
		#endregion
		#endregion

		#region Events

		#region Changed
		/// <summary>
		/// Changed uses MivaNix.ChangedEventArgs. Click, ContextMenu, DoubleClick and
		/// DraggingStopped use System.EventArgs through the alias declared inside the namespace.
		/// </summary>
		public abstract event EventHandler<MivaNix.ChangedEventArgs> Changed;

		#endregion

		#region Click
		public abstract event EventHandler<EventArgs> Click;
		#endregion

		#region ContextMenu
		public abstract event EventHandler<EventArgs> ContextMenu;
		#endregion

		#region DoubleClick
		public abstract event EventHandler<EventArgs> DoubleClick;
		#endregion


		#region MouseMove
		public abstract event EventHandler<MouseEventArgs> MouseMove;
		#endregion

		#region MouseDown
		public abstract event EventHandler<MouseEventArgs> MouseDown;
		#endregion

		#region MouseUp
		public abstract event EventHandler<MouseEventArgs> MouseUp;
		#endregion

		#region KeyDown
		public abstract event EventHandler<KeyEventArgs> KeyDown;
		#endregion

		#region KeyUp
		public abstract event EventHandler<KeyEventArgs> KeyUp;
		#endregion

		#region KeyPress
		public abstract event EventHandler<KeyPressEventArgs> KeyPress;
		#endregion


		#region DraggingStopped
		public abstract event EventHandler<EventArgs> DraggingStopped;
		#endregion

		#region ShapeClick
		public abstract event EventHandler<ShapeEventArgs> ShapeClick;
		#endregion

		#region ShapeDragStop
		public abstract event EventHandler<ShapeEventArgs> ShapeDragStop;
		#endregion
		#endregion
		#endregion

		#region Class Extenders
		#region Override GetHashCode
		/// <summary>
		/// Hashes the native address, so two wrappers of the same native object share a hash. With
		/// a null Handle it throws ObjectDisposedException instead of returning a value.
		/// </summary>
		public override int GetHashCode() {
			if (Handle == null) {throw new ObjectDisposedException("Handle");}
			return Handle.Address.GetHashCode();
		}
		#endregion

		#region Override Equals
		/// <summary>
		/// Equality compares native addresses. Only a wrapper of this type at the native
		/// address counts as equal.
		/// </summary>
		public override bool Equals(object obj) {
			// The pattern match rejects null and other types before any Handle is touched, so
			// Equals(null) returns false without throwing.
			if (!(obj is RbbtDisplayBase other)) {return false;}
			// Hash codes are compared first, then the address comparison settles any hash
			// collision. Both sides call GetHashCode, so a null Handle on either wrapper throws
			// ObjectDisposedException.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		#endregion
		#endregion

		#region Operators and Conversions
		/// <summary>
		/// Casting to object makes the null tests use reference comparison instead of calling this
		/// operator again. Trace: both null gives true; a null with b set gives false; a set with b
		/// null goes to a.Equals(null), which returns false.
		/// </summary>
		public static bool operator ==(RbbtDisplayBase a, RbbtDisplayBase b) {
			if (((object) a) == null) {return (((object) b) == null);}
			return a.Equals(b);
		}

		/// <summary>
		/// Defined as the negation of ==, so all the null cases stay consistent with it.
		/// </summary>
		public static bool operator !=(RbbtDisplayBase a, RbbtDisplayBase b) {
			return !(a == b);
		}
		#endregion
	}
	#endregion
}
