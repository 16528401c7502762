using System;

#pragma warning disable 1574
namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Characterizes the state of the zoom-pan settings.
	/// </summary>
    [Flags]
    public enum ZoomPanFlags
    {
        /// <summary>
        /// Flags values: Both is Zoom | Pan, so test with HasFlag or a mask, not equality, when
        /// either bit is enough.
        /// </summary>
        None    = 0,
        Zoom    = 1,
        Pan     = 2,
        Both    = Zoom | Pan,
    }

	/// <summary>
	/// A service provided by the standard main view to allow the changing of
	/// the zoom-pan settings on the device.
	/// </summary>
	public interface ITelvarenZoomPanViewControllerService
	{
		/// <summary>
		/// Indicates the current zoom-pan state.
		/// </summary>
		ZoomPanFlags ZoomPanState { get; set; }

		/// <summary>
		/// Raised when ZoomPanState changes.
		/// </summary>
		event EventHandler ZoomPanStateChanged;

		/// <summary>
		/// Determines whether the main view's zoom-pan UI graphic are displayed.
		/// </summary>
		bool ZoomPanGraphicsEnabled { get; set; }

		/// <summary>
		/// Raised when ZoomPanGraphicsEnabled changes.
		/// </summary>
		event EventHandler ZoomPanGraphicsEnabledChanged;

		/// <summary>
		/// Determines whether clicking on the main view zooms or zooms out.
		/// </summary>
		bool ClickToZoomIn { get; set; }

		/// <summary>
		/// Raised when ClickToZoomIn changes.
		/// </summary>
		event EventHandler ClickToZoomInChanged;

		/// <summary>
		/// Requests the main view zoom to fit.
		/// </summary>
		void ZoomToFit();

		/// <summary>
		/// Requests the main view zoom to fill.
		/// </summary>
		void ZoomToFill();

		/// <summary>
		/// Requests the main view zoom to manual mode.
		/// </summary>
		void ZoomManual();

		/// <summary>
		/// Requests the main view zoom.
		/// </summary>
		void ZoomIn();

		/// <summary>
		/// Requests the main view zoom out.
		/// </summary>
		void ZoomOut();

		/// <summary>
		/// Requests the main view zoom reset.
		/// </summary>
		void ZoomReset();

		/// <summary>
		/// Each request event is raised by the matching method above; the main view handles the
		/// event and does the zoom work itself.
		/// </summary>
		event EventHandler ZoomToFitRequest;
		event EventHandler ZoomToFillRequest;
		event EventHandler ZoomManualRequest;
		event EventHandler ZoomResetRequest;
		event EventHandler ZoomInRequest;
		event EventHandler ZoomOutRequest;

		/// <summary>
		/// Requests the main view flip horizontal.
		/// </summary>
		void FlipHorizontal();

		/// <summary>
		/// Requests the main view flip vertical.
		/// </summary>
		void FlipVertical();

		/// <summary>
		/// Requests the main view rotate clockwise.
		/// </summary>
		void RotateClockwise();

		/// <summary>
		/// Requests the main view rotate counter-clockwise.
		/// </summary>
		void RotateCounterClockwise();

		/// <summary>
		/// Raised by the matching flip and rotate methods so the main view can change its image
		/// orientation.
		/// </summary>
		event EventHandler FlipHorizontalRequest;
		event EventHandler FlipVerticalRequest;
		event EventHandler RotateClockwiseRequest;
		event EventHandler RotateCounterClockwiseRequest;
	}
}
