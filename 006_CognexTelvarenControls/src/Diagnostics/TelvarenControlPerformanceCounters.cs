//==============================================================================
// File: TelvarenControlPerformanceCounters.cs
//==============================================================================
namespace Cognex.Telvaren.Controls.Diagnostics
{
    using Cognex.Telvaren.Diagnostics;

    /// <summary>
    /// Defines a set of performance counters for rendering in controls.
    /// </summary>
    public static class TelvarenControlPerformanceCounters
    {
        /// <summary>
        /// The category is set up once, before any counter field is used.
        /// </summary>
        static TelvarenControlPerformanceCounters()
        {
            TelvarenPerformanceCounter.InitializeCategory(
                typeof(TelvarenControlPerformanceCounters),
                "TelvarenControls",
                "Performance Counters for TELVAREN controls");
        }

        #region Control drawing counters

        /// <summary>
        /// Gets a performance counter that reports the rate of rendering for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Drawing =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.",
                "Control drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of background rendering for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount PaintBackground =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.PaintBackground.",
                "Control background drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of foreground rendering for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Paint =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.Paint.",
                "Control foreground drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of blit'ing for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount BackToFront =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.BackToFront.",
                "Control blit back buffer to front buffer");

        #endregion

        #region Control drawing sub-counters

        /// <summary>
        /// Gets a performance counter that reports the rate of indent rendering for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Indent =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.Paint.Indent.",
                "Control indent drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of body rendering for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Body =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.Paint.Body.",
                "Control body drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of image rendering for all controls.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Image =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "ControlDrawing.Paint.Image.",
                "Control image drawing");

        #endregion

        #region Specific control counters

        /// <summary>
        /// Gets a performance counter that reports the rate of rendering for 
        /// instances of the <see cref="TelvarenCheckBox"/> control.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercent TelvarenCheckBoxPaint =
            new TelvarenPerformanceCounterTimePlusPercent(
                "ControlDrawing.TelvarenCheckBox",
                "TelvarenCheckBox drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of rendering for 
        /// instances of the <see cref="TelvarenButton"/> control.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercent TelvarenButtonPaint =
            new TelvarenPerformanceCounterTimePlusPercent(
                "ControlDrawing.TelvarenButton",
                "TelvarenButton drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of rendering for 
        /// instances of the <see cref="TelvarenGroupBox"/> control.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercent TelvarenGroupBoxPaint =
            new TelvarenPerformanceCounterTimePlusPercent(
                "ControlDrawing.TelvarenGroupBox",
                "TelvarenGroupBox drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of rendering for 
        /// instances of the <see cref="TelvarenLabel"/> control.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercent TelvarenLabelPaint =
            new TelvarenPerformanceCounterTimePlusPercent(
                "ControlDrawing.TelvarenLabel",
                "TelvarenLabel drawing");

        /// <summary>
        /// Gets a performance counter that reports the rate of rendering for 
        /// instances of the <see cref="TelvarenListBox"/> control.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercent TelvarenListBoxPaint =
            new TelvarenPerformanceCounterTimePlusPercent(
                "ControlDrawing.TelvarenListBox",
                "TelvarenListBox drawing");
        #endregion
    }
}
