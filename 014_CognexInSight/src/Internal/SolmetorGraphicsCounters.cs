/*
 * Holds eight static performance counters that time graphics operations such as MeasureString,
 * DrawImage, DrawLine and GetDc. The static constructor builds each counter from a name and a
 * description, then registers the category for this type. Because the class has an explicit static
 * constructor, the first access to any static member, including the empty Initialize method, runs
 * that setup exactly once.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	internal class SolmetorGraphicsCounters
	{
		static SolmetorGraphicsCounters()
		{
			// Counters come in three kinds: plain timers, whose names end in " %";
			// time-plus-percent counters for the two DrawImage calls; and, for DrawLine alone, a
			// counter that adds rate and count.
			GraphicsMeasureString = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.MeasureString %"), Strings.NL("graphics MeasureString"));
			GraphicsDrawImage = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Graphics.DrawImage"), Strings.NL("graphics DrawImage"));
			GraphicsDrawImageTransparent = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Graphics.DrawImageTransparent"), Strings.NL("graphics DrawImageTransparent"));
			GraphicsDrawLine = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Graphics.DrawLine"), Strings.NL("graphics DrawLine"));
			GraphicsDrawRectangle = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.DrawRectangle %"), Strings.NL("graphics DrawRectangle"));
			GraphicsDrawString = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.DrawString %"), Strings.NL("graphics DrawString"));
			GraphicsFillRectangle = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.FillRectangle %"), Strings.NL("graphics FillRectangle"));
			GraphicsGetDc = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.GetDc %"), Strings.NL("graphics GetDc"));
			// Category registration is the last step, made only once all eight fields hold their
			// counter instances.
			TelvarenPerformanceCounter.InitializeCategory(typeof(SolmetorGraphicsCounters), Strings.NL("Cognex In-Sight Graphics"), Strings.NL("ISE performance counters"));
		}

		/// <summary>
		/// Initialize the counters.
		/// </summary>
		public static void Initialize()
		{}

		public static readonly TelvarenPerformanceCounterTimer GraphicsMeasureString;
		public static readonly TelvarenPerformanceCounterTimePlusPercent GraphicsDrawImage;
		public static readonly TelvarenPerformanceCounterTimePlusPercent GraphicsDrawImageTransparent;
		public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GraphicsDrawLine;
		public static readonly TelvarenPerformanceCounterTimer GraphicsDrawRectangle;
		public static readonly TelvarenPerformanceCounterTimer GraphicsDrawString;
		public static readonly TelvarenPerformanceCounterTimer GraphicsFillRectangle;
		public static readonly TelvarenPerformanceCounterTimer GraphicsGetDc;
	}
}
