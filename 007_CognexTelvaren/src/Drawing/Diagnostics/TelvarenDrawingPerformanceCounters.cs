/*
 * Declares six static time-plus-percent counters, one per drawing operation, each with a dotted
 * identifier and a display name, and groups them under one category. C# runs the static field
 * initializers before the static constructor body, so all six counters exist by the time
 * InitializeCategory receives this type.
 */
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Drawing.Diagnostics
{
    /// <summary>
    /// Provides instance performance counters for processing in the drawing library.
    /// </summary>
    internal sealed class TelvarenDrawingPerformanceCounters
    {
        public static TelvarenPerformanceCounterTimePlusPercent LineDrawing = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.LineDrawing", "Line drawing");
        public static TelvarenPerformanceCounterTimePlusPercent RegionFilling = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.RegionFilling", "Region filling");
        public static TelvarenPerformanceCounterTimePlusPercent Text = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.Text", "Text");
        public static TelvarenPerformanceCounterTimePlusPercent Image = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.Image", "Image");
        public static TelvarenPerformanceCounterTimePlusPercent Draw3DRoundRectangle = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.Draw3DRoundRectangle", "Draw3DRoundRectangle");
        public static TelvarenPerformanceCounterTimePlusPercent GradientFill = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.GradientFill", "GradientFill");

        static TelvarenDrawingPerformanceCounters()
        {
            // Runs once, on the first use of any member of this class, so touching any counter
            // field triggers the category setup.
            TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenDrawingPerformanceCounters), "TelvarenDrawing", "Telvaren drawing");
        }
    }
}
