#pragma warning disable 1685
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 1572
#pragma warning disable 1570
#pragma warning disable 618
using System.Drawing.Design;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// The runtimemode type denotes the PatMax Align search order
    /// </summary>
    [CogDocSummary("Enumeration of runtime modes. The modes specify the search order for the patterns.")]
    public enum CogPMAlignMultiRuntimeModeConstants
    {

        /// <summary>
        /// Tool performs a sequential search. If the
        ///    stopping condition is met during a search of any pattern in the queue,
        ///    no further searches are done and the tool returns the appropriate
        ///    results.
        /// </summary>
        [CogDocSummary("In sequential modes, the patterns are run in a predefined order (queue) until the stopping condition is met. <para> The stopping condition is met when enough results from a single pattern are found with the following criteria: <list type=\"bullet\"> <item> The score of each result must be greater than or equal to the StopSequentialThreshold, and </item> <item> The total numbers of results found must be greater than or equal to the ApproximateNumberToFind.</item> </list> </para> <para> The results returned will differ depending on the ReportResultsFromOnePatternOnly value, and whether the stopping condition is met:<list type=\"bullet\"> <item>If ReportResultsFromOnePatternOnly is false and the stopping condition is met, the cumulative results when the stopping condition is met are returned. </item> <item> If ReportResultsFromOnePatternOnly is false and the stopping condition is not met, the results from the pattern with the highest score are returned. </item><item> If ReportResultsFromOnePatternOnly is true and the stopping condition is met, only the results from the single pattern where the stopping condition is met are returned. </item><item>If ReportResultsFromOnePatternOnly is true and the stopping condition is not met, the pattern with the most results that have scores greater than or equal to the AcceptThreshold will be returned. In the event of a tie, results from the pattern with the highest single score will be returned.</item></list></para>")]
        Sequential,

        /// <summary>
        /// Tool performs a sequential search, moving
        ///    the pattern that has the stopping condition to the front of the pattern
        ///    queue.
        /// </summary>
        [CogDocSummary("This mode is a variant on sequential mode. In this mode, the order of the patterns in the queue is evaluated and perhaps modified based on the results from the sequential search. <para> The order of the patterns in the queue is determined as follows: <list type=\"bullet\"> <item>The list of results from the most recent search is first reduced to a set of results where the score is greater than or equal to the StopSequentialThreshold. Only the highest scoring instance of each pattern is retained.</item> <item>If the reduced list is empty, the order of the patterns in the queue stays the same. </item> <item>If the reduced list is not empty, the highest scoring pattern is pushed to the front of queue; the pattern with the second highest score is placed in the second position, and so on.</item><item>The highest scoring pattern is pushed to the front of queue, and the rest of patterns are ordered in terms of score. </item></list> </para> ")]
        SequentialMostRecentlySuccessful,

        /// <summary>
        /// Tool performs a sequential search. In this mode, the search order is modified based on the
        /// histogram of the highest scoring results from the previous N searches.
        /// </summary>
        [CogDocSummary("This mode is a variant on sequential mode. In this mode, the order of the patterns in the queue is evaluated and perhaps modified based on the results from the previous N searches. N is a user defined integer specified by the property ResultStatisticWindowLength.<para> The results from the previous N search runs are tabulated in a histogram. For each pattern, the histogram records the number of instances found in the last N runs whose score is greater than or equal to the StopSequentialThreshold. </para><para> Notes about the histogram: <list type=\"bullet\"> <item><para> The histogram is updated after each run, for all modes: <list type=\"bullet\"> <item>The oldest results (over N) is thrown out</item><item>New results are added only if the score is greater than or equal to the StopSequentialThreshold</item></list> </para></item> <item> The histogram is cleared only when the ResultStatisticWindowLength is changed, or by calling ResetResultStatistics.</item></list> </para> <para> The order of the pattern in the queue is determined as follows: The pattern with the highest count in the histogram is pushed to the front of the queue. The pattern with the second highest count is second, and so on. </para>")]
        SequentialMostSuccessful,

        /// <summary>
        /// Tool performs an exhaustive search with
        ///    all of the patterns.
        /// </summary>
        [CogDocSummary("This mode allows the user to attempt to locate all patterns in the queue. <para>Exhaustive mode can take advantage of parallel processing. The patterns in the multi-model queue can be executed simultaneously, in parallel, using as many cores as are enabled by the PellaRioToolMultiThreading object.</para> <para>The results returned will differ depending on the ReportResultsFromOnePatternOnly value, and whether the scores are greater or equal to the AcceptThreshold:<list type=\"bullet\"> <item>If ReportResultsFromOnePatternOnly is false, and all scores are greater or equal to the AcceptThreshold, results found from all patterns are returned. </item><item>If ReportResultsFromOnePatternOnly is false, and all scores are less than the AcceptThreshold, results found from all patterns are returned. </item><item>If ReportResultsFromOnePatternOnly is true, and all scores are greater or equal to the AcceptThreshold, the results from the pattern with the most results scoring above the AcceptThreshold are returned. In the event of a tie, then the higher scoring pattern will be returned. </item><item>If ReportResultsFromOnePatternOnly is true, and all scores are less than the AcceptThreshold, the results from the pattern with the highest scoring results are returned if none of the score are above the AcceptThreshold. In the event of a tie, results from the first pattern in the result list are returned.</item></list> </para> ")]
        Exhaustive,
    }
}
#pragma warning restore 1572
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 1685
