/*
 * Reports block-usage telemetry for a solution. When the telemetry service is enabled,
 * TrackBlockUsage adds the blocks nested inside sequence blocks to the blocks it was given;
 * UnrollToBlocksInSequence finds these recursively. It then groups all blocks by runtime type name
 * and sends one tracked event with the grouped counts and a few specific counts. Any exception
 * raised inside the method body is logged rather than rethrown.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Internal.Blocks;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// A telemetry helper to report the Designer's telemetry in this package.
    /// </summary>
    [Export(typeof(ISequenceTelemetryHelper))]
    public class SequenceTelemetryHelper : ISequenceTelemetryHelper
    {
        private static readonly Diagnostics.Logging.ILogger Logger = Diagnostics.Logging.LogManager.GetLogger(typeof(SequenceTelemetryHelper));
        private static readonly ITelemetryService TelemetryService = TelemetryServiceManager.GetInstance();

        /// <summary>
        /// Track the telemetry of service usage in Vision Design Backend Package.
        /// </summary>
        /// <param name="serviceName">The name of the service.</param>
        /// <param name="taskCount">The number of tasks used in the solution.</param>
        /// <param name="blockComponents">The block components used in the solution.</param>
        public void TrackBlockUsage(string serviceName, int taskCount, IEnumerable<IBlock> blockComponents)
        {
            try
            {
                if (TelemetryService.Enabled)
                {
                    // Unroll the sequences inside a sequence
                    var seqBlocks = UnrollToBlocksInSequence(blockComponents);

                    // Top-level sequences stay in the list, so a sequence is counted as a block
                    // alongside its contents.
                    blockComponents = blockComponents.Concat(seqBlocks);

                    var blocks = blockComponents.ToList();
                    var totalVproBlocks = blocks.Count;

                    // Groups are ordered by descending count; the query is deferred, so each
                    // lookup below enumerates it again.
                    var blockTypeGroups = blocks.GroupBy(block => block.GetType().Name)
                        .Select(group => new
                        {
                            BlockType = group.Key,
                            Count = group.Count()
                        })
                        .OrderByDescending(g => g.Count);

                    // A block type with no instances gives no group, so the null-conditional falls
                    // back to 0; GroupBy keys are unique, so SingleOrDefault never meets two
                    // matches.
                    var countMeasureTool = blockTypeGroups.SingleOrDefault(group => group.BlockType == "MeasureToolBlock")?.Count ?? 0;
                    var countToolGroup = blockTypeGroups.SingleOrDefault(g => g.BlockType == "ToolGroupBlock")?.Count ?? 0;
                    // Only soft event blocks whose SupressError is true are counted.
                    var softTriggerCount = blocks.Where(b => b.GetType().Name == "SoftEventDataBlock" && (b as SoftEventDataBlock)?.SupressError == true)?.Count() ?? 0;

                    // The event name is the service name with "Package" appended, e.g. "Vision"
                    // becomes "VisionPackage".
                    TelemetryService.Track($"{serviceName}Package", new Dictionary<string, object>
                    {
                        {"Block Types", blockTypeGroups },
                    }, new Dictionary<string, double>
                    {
                        {"Custom Solvers Count", taskCount},
                        {"Vpro Blocks Count", totalVproBlocks },
                        {"Measure Tool Blocks Count", countMeasureTool },
                        {"Tool Group Blocks Count", countToolGroup },
                        {"Soft Events Count", softTriggerCount },
                    });
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e.Message, e);
            }
        }

        private IEnumerable<IBlock> UnrollToBlocksInSequence(IEnumerable<IBlock> blocks)
        {
            // Takes only the direct children of the sequences at this level.
            var sequenceBlocks = blocks.Where(b => b is Sequences.Internal.Sequence)
                .SelectMany(b => (b as Sequences.Internal.Sequence).Blocks);

            if (sequenceBlocks.Any(b => b is Sequences.Internal.Sequence))
            {
                // Each recursion moves one nesting level deeper, so every nested level's children
                // are added exactly once, and recursion stops at the first level with no
                // sequences.
                return sequenceBlocks.Concat(UnrollToBlocksInSequence(sequenceBlocks));
            }
            return sequenceBlocks;

        }
    }
}
