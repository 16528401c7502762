/*
 * Declares the display's performance counters as static fields and creates them all in the static
 * constructor. Each counter takes two strings, a dotted counter name and a readable label. The
 * names nest, so "Display.Grid.Lines." and "Display.Grid.Selection." sit under "Display.Grid.".
 * Once every field is assigned, the whole type is handed to InitializeCategory under one category
 * name and description. Callers never construct this class; they read the static fields, or call
 * Initialize, which runs the static constructor first.
 */
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Performance counters for the display.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class SolmetorDisplayCounters
    {
        /// <summary>
        /// The three counter kinds differ by type name only. Pick the matching type when adding a
        /// counter, and assign the field in the static constructor, since static readonly fields
        /// can be set nowhere else.
        /// </summary>
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount Display;
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount DisplayResultsChanged;
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount DisplayUpdateControls;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayImage;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayGraphics;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayChartGraphics;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayLightenBackground;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayGrid;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayGridLines;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayGridSelection;
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount DisplayGridControls;
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount DisplayUpdateControlBounds;
        public static readonly TelvarenPerformanceCounterTimer DisplayGridControlsDrawing;
        public static readonly TelvarenPerformanceCounterTimePlusPercent DisplayOverlay;
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount DisplayBackToFront;

        // Static class constructor
        static SolmetorDisplayCounters()
        {
            // Every counter is created before InitializeCategory runs, so no field it can reach
            // through the type is still null. A new counter must also be assigned above that call.
            Display = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "Display.", "display");
            DisplayResultsChanged = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "Display ResultsChanged", "display results changed");
            DisplayUpdateControls = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "Display.UpdateControls.", "display update controls");
            DisplayImage = new TelvarenPerformanceCounterTimePlusPercent(
                "Display.Image.", "display image rendering");
            DisplayGraphics = new TelvarenPerformanceCounterTimePlusPercent(
                "Display.Graphics.", "display graphics rendering");
            DisplayChartGraphics = new TelvarenPerformanceCounterTimePlusPercent(
                Strings.NL("Display.ChartGraphics."), Strings.NL("display chart graphics rendering"));
            DisplayLightenBackground = new TelvarenPerformanceCounterTimePlusPercent(
                Strings.NL("Display.LightenBackground."), Strings.NL("display lighten background"));
            DisplayGrid = new TelvarenPerformanceCounterTimePlusPercent(
                Strings.NL("Display.Grid."), Strings.NL("display grid rendering"));
            DisplayGridLines = new TelvarenPerformanceCounterTimePlusPercent(
                Strings.NL("Display.Grid.Lines."), Strings.NL("display grid lines"));
            DisplayGridSelection = new TelvarenPerformanceCounterTimePlusPercent(
                Strings.NL("Display.Grid.Selection."), Strings.NL("display grid selection"));
            DisplayGridControls = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                Strings.NL("Display.Grid.Controls."), Strings.NL("display grid controls"));
            DisplayUpdateControlBounds = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                Strings.NL("Display.Grid.Controls.UpdateBounds."), Strings.NL("display update control bounds"));
            // This is the only plain timer in the set. Its name ends in " %" rather than a bare
            // dot, unlike its sibling names.
            DisplayGridControlsDrawing = new TelvarenPerformanceCounterTimer(
                Strings.NL("Display.Grid.Controls.Drawing. %"), Strings.NL("display grid controls drawing"));
            DisplayOverlay = new TelvarenPerformanceCounterTimePlusPercent(
                Strings.NL("Display.Overlay."), Strings.NL("display overlay"));
            DisplayBackToFront = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                Strings.NL("Display.BackToFront."), Strings.NL("display back-to-front"));

            // This runs once per application domain, as part of the static constructor. An
            // exception thrown here surfaces as a TypeInitializationException on the first use of
            // any member.
            TelvarenPerformanceCounter.InitializeCategory(typeof(SolmetorDisplayCounters),
                Strings.NL("Cognex In-Sight Display"), Strings.NL("In-Sight Display performance counters"));
        }

        /// <summary>
        /// The empty body is deliberate: calling it is a static member access, and the runtime runs
        /// the static constructor first. That creates and registers the counters at a point the
        /// caller chooses rather than on first use.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
