/*
 * Creates eight static performance counters, one for each graphics call named in its label, and
 * registers them under one counter category for this type. C# runs static field initializers
 * before the static constructor body, so every counter object already exists when
 * InitializeCategory is called with this type. Of the three counter types used, only DrawLine gets
 * the one that also takes a rate and a count.
 */
namespace Cognex.InSight.Internal
{
    using Cognex.Telvaren.Diagnostics;

    internal class SolmetorGraphicsCounters
    {
        /// <summary>
        /// Each name and description goes through Strings.NL and is used exactly as written. The
        /// plain timer counters have names ending in a percent sign; the time-plus-percent counters
        /// do not.
        /// </summary>
        public static readonly TelvarenPerformanceCounterTimer GraphicsMeasureString = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.MeasureString %"), Strings.NL("graphics MeasureString"));
        public static readonly TelvarenPerformanceCounterTimePlusPercent GraphicsDrawImage = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Graphics.DrawImage"), Strings.NL("graphics DrawImage"));
        public static readonly TelvarenPerformanceCounterTimePlusPercent GraphicsDrawImageTransparent = new TelvarenPerformanceCounterTimePlusPercent(Strings.NL("Graphics.DrawImageTransparent"), Strings.NL("graphics DrawImageTransparent"));
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GraphicsDrawLine = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(Strings.NL("Graphics.DrawLine"), Strings.NL("graphics DrawLine"));
        public static readonly TelvarenPerformanceCounterTimer GraphicsDrawRectangle = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.DrawRectangle %"), Strings.NL("graphics DrawRectangle"));
        public static readonly TelvarenPerformanceCounterTimer GraphicsDrawString = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.DrawString %"), Strings.NL("graphics DrawString"));
        public static readonly TelvarenPerformanceCounterTimer GraphicsFillRectangle = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.FillRectangle %"), Strings.NL("graphics FillRectangle"));
        public static readonly TelvarenPerformanceCounterTimer GraphicsGetDc = new TelvarenPerformanceCounterTimer(Strings.NL("Graphics.GetDc %"), Strings.NL("graphics GetDc"));

        static SolmetorGraphicsCounters()
        {
            TelvarenPerformanceCounter.InitializeCategory(typeof(SolmetorGraphicsCounters), Strings.NL("Cognex In-Sight Graphics"), Strings.NL("ISE performance counters"));
        }

        /// <summary>
        /// Calling this, like touching any static member, makes the runtime run the static
        /// constructor first if it has not run yet. A caller can therefore have the counters
        /// created and the category registered at a chosen point, and the body needs nothing more.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
