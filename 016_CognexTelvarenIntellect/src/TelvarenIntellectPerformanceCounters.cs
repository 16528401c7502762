/*
 * Declares the Intellect adapter's performance counters as static fields of one class, registered
 * under a single category. Each field pairs a counter name of the form class and method with a
 * one-line description.
 */
#region Usings

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Intellect.Internal;
#endregion

namespace Cognex.Telvaren.Intellect
{
    /// <summary>
    /// Performance Counters
    /// </summary>
    [CoverageExcludeAttribute()]
    internal class TelvarenIntellectPerformanceCounters
    {
        /// <summary>
        /// C# runs the static field initializers below before this body, so every counter object
        /// already exists when the category is initialized. The class type is passed along with the
        /// category name and help text.
        /// </summary>
        static TelvarenIntellectPerformanceCounters()
        {
            TelvarenPerformanceCounter.InitializeCategory(typeof(TelvarenIntellectPerformanceCounters), "TelvarenIntellect", "Tracks the performance of the TELVAREN Intellect adapter.");
        }

        /// <summary>
        /// The first string is the counter name in Class.Method form, and the second is its
        /// description. The fields that follow use the same pattern.
        /// </summary>
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount InspectionResultsReceived = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
            "TelvarenIntellectSystem.InspectionResultsReceived",
            "Update results set and raise UpdateReceived event.");

        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ProcessImagePacket = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
            "TelvarenIntellectReceivedResults.ProcessImagePacket",
            "Process an incoming image packet.");
        
        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ProcessHistoryPacket = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
            "TelvarenIntellectReceivedResults.ProcessHistoryPacket",
            "Process an incoming history packet.");

        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount ReceivedSocketData = new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
            "TelvarenIntellectBinaryReader.ReceivedSocketData",
            "Poll and Receive data from the Socket.");

        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GetSystemStatus =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "TelvarenIntellectCommandChannel.GetSystemStatus",
                "Query general system status parameters.");

        public static TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount GetProductsInfo =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "TelvarenIntellectCommandChannel.GetProductsInfo",
                "Get a collections of the products in the system.");

        /// <summary>
        /// Unlike the other fields, this one is readonly, so it cannot be reassigned after type
        /// initialization. Its name uses a Discovery prefix instead of a class name.
        /// </summary>
        public static readonly TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount NetBrowsePacket =
            new TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(
                "Discovery.ObvodexNetBrowse",
                "OBVODEX NetBrowse packet processing");
    }
}
