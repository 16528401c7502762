/*
 * Sets up a performance counter category, passing this class's type, and holds one shared static
 * counter for the ResultsChanged event.
 */
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.InSight
{
    [CoverageExclude]
    class TelvarenInSightPerformanceCounters
    {
        static TelvarenInSightPerformanceCounters()
        {
            // Static field initializers run before this constructor body, so ResultsChanged is
            // already constructed when the category is initialized.
            TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenInSightPerformanceCounters), "TelvarenInSight", "Tracks the performance of the TELVAREN InSight plugin.");
        }
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ResultsChanged = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
            "TelvarenInSightSystem.ResultsChanged",
            "ResultsChanged event.");
    }
}
