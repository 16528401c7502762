/*
 * Creates six time and percent counters for drawing operations when the class is first used, then
 * sets up the "TelvarenDrawing" category for this type. Each field makes two counters, "<name> ms"
 * and "<name> %", so the category holds twelve.
 */
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Drawing.Diagnostics
{
    internal sealed class TelvarenDrawingPerformanceCounters
    {
        /// <summary>
        /// Each field is assigned once in the static constructor; callers pass a start tick to its
        /// Update to time one operation.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercent LineDrawing;
        public static TelvarenPerformanceCounterTimePlusPercent RegionFilling;
        public static TelvarenPerformanceCounterTimePlusPercent Text;
        public static TelvarenPerformanceCounterTimePlusPercent Image;
        public static TelvarenPerformanceCounterTimePlusPercent Draw3DRoundRectangle;
        public static TelvarenPerformanceCounterTimePlusPercent GradientFill;
        // ReSharper disable StringLiteralTypo
        static TelvarenDrawingPerformanceCounters()
        {
            // The first argument prefixes both child counter names; the second is inserted into
            // their help texts.
            LineDrawing = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.LineDrawing", "Line drawing");
            RegionFilling = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.RegionFilling", "Region filling");
            Text = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.Text", "Text");
            Image = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.Image", "Image");
            Draw3DRoundRectangle = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.Draw3DRoundRectangle", "Draw3DRoundRectangle");
            GradientFill = new TelvarenPerformanceCounterTimePlusPercent("TelvarenGraphics.GradientFill", "GradientFill");
            // Every field is assigned before this call, so each counter already exists when the
            // category setup runs.
            TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenDrawingPerformanceCounters), "TelvarenDrawing", "Telvaren drawing");
        }
        // ReSharper restore StringLiteralTypo
    }
}
