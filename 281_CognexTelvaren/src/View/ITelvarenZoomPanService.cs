using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View
{
	/// <summary>
	/// Identifies the set of choices in which to zoom the displayed image.
	/// </summary>
	[Flags]
	public enum TelvarenZoomMode
	{
        /// <summary>
        /// Each mode has its own bit so that ZoomModesSupported can hold several modes at once; for
        /// example Fit | Fill is 6.
        /// </summary>
        Manual = 1 << 0,
        Fit = 1 << 1,
        Fill = 1 << 2,
        FitToView = Fit,
        ZoomPanToFit = Fit
	}

	/// <summary>
	/// A service provided by a framework component to allow scrolling
	/// and zooming the image displayed in a main view port.
	/// </summary>
	public interface ITelvarenZoomPanService
	{
		/// <summary>
		/// Gets/sets the current zooming scale factor.
		/// </summary>
		float Scale { get; set; }

		/// <summary>
		/// Gets the minimum scale.
		/// </summary>
		float ScaleMin { get; }

		/// <summary>
		/// Gets the maximum scale.
		/// </summary>
		float ScaleMax { get; }

		/// <summary>
		/// Gets/sets the current panning offset.
		/// </summary>
		TelvarenVector2F Offset { get; set; }
		
		/// <summary>
		/// Gets the range that will be used if <see cref="Offset"/> is set.
		/// <para>
		/// The values Left, Top, Right and Bottom represent the inclusive first
		/// x and y values and <b>exclusive</b> last x and y values.
		/// </para>
		/// </summary>
		TelvarenRectangleF OffsetRange { get; }

		/// <summary>
		/// When setting <see cref="Offset"/>, if this value is set the X and Y values
		/// will be truncated to integer values.
		/// </summary>
		bool OffsetIntegerOnly { get; }

		/// <summary>
		/// Gets the current zoom mode.
		/// </summary>
		TelvarenZoomMode ZoomMode { get; set; }

		/// <summary>
		/// Gets the zoom modes that are implemented. This has
		/// the same values that would be returned by <see cref="ITelvarenHost.TelvarenGetService"/>
		/// with a true <paramref name="throwIfMissing"/> parameter for each zoom service
		/// that the device suppports.
		/// </summary>
		TelvarenZoomMode ZoomModesSupported { get; }

		/// <summary>
		/// Raised when the scale, offset or zoom mode changes; handlers should read the current
		/// values again.
		/// </summary>
		event EventHandler ZoomPanChanged;

	}
}
