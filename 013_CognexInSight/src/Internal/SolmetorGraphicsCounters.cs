/*
 * Holds a fixed set of static performance counters for GDI+ calls: measuring and drawing strings,
 * drawing images and lines, drawing and filling rectangles, and getting a device context. The
 * static constructor creates each counter from a name and a help text and then registers the class
 * under its own category. The empty Initialize lets callers make that happen at a chosen moment.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <remarks>
	/// Performance counter data to monitor the GDI+ performance in the Framework.
	/// </remarks>
	class SolmetorGraphicsCounters
	{
		/// <summary>
		/// The fields declared as TelvarenPerformanceCounterTimer get names ending in " %", while
		/// the TimePlusPercent ones and the DrawLine counter do not.
		/// </summary>
		public readonly static TelvarenPerformanceCounterTimer
			GraphicsMeasureString;
		public readonly static TelvarenPerformanceCounterTimePlusPercent 
			GraphicsDrawImage;
		public readonly static TelvarenPerformanceCounterTimePlusPercent 
			GraphicsDrawImageTransparent;
		public readonly static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount 
			GraphicsDrawLine;
		public readonly static TelvarenPerformanceCounterTimer 
			GraphicsDrawRectangle;
		public readonly static TelvarenPerformanceCounterTimer 
			GraphicsDrawString;
		public readonly static TelvarenPerformanceCounterTimer 
			GraphicsFillRectangle;
		public readonly static TelvarenPerformanceCounterTimer 
			GraphicsGetDc;

		/// <summary>
		/// Static readonly fields can be set only here, so each new field also needs its creation
		/// added in this constructor.
		/// </summary>
		static SolmetorGraphicsCounters()
		{
			GraphicsMeasureString = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.MeasureString %"),
																   Strings.NL("graphics MeasureString"));
			GraphicsDrawImage = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Graphics.DrawImage"),
																		 Strings.NL("graphics DrawImage"));
			GraphicsDrawImageTransparent = new TelvarenPerformanceCounterTimePlusPercent(
				Strings.NL("Graphics.DrawImageTransparent"),
				Strings.NL("graphics DrawImageTransparent"));
			GraphicsDrawLine = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
				Strings.NL("Graphics.DrawLine"),
				Strings.NL("graphics DrawLine"));
			GraphicsDrawRectangle = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.DrawRectangle %"),
																   Strings.NL("graphics DrawRectangle"));
			GraphicsDrawString = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.DrawString %"),
																Strings.NL("graphics DrawString"));
			GraphicsFillRectangle = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.FillRectangle %"),
																   Strings.NL("graphics FillRectangle"));
			GraphicsGetDc = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.GetDc %"),
														   Strings.NL("graphics GetDc"));

			// Runs after every counter above has been assigned, with the class type as its first
			// argument.
			TelvarenPerformanceCounter.InitializeCategory(typeof(SolmetorGraphicsCounters),
													 Strings.NL("Cognex In-Sight Graphics"),
													 Strings.NL("ISE performance counters"));
		}

		/// <summary>
		/// Has no body; calling it only forces the static constructor to run.
		/// </summary>
		public static void Initialize()
		{
		}
	}
}
