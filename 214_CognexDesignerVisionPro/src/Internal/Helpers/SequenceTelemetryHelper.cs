/*
 * Sends block-usage figures to the telemetry service, but only when it is enabled. Blocks nested
 * in sequences are added to the list, blocks are counted by type name, and the totals go under
 * "<serviceName>/Use". Exceptions raised while tracking are logged and do not reach the caller.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Internal.Blocks;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    [Export(typeof(ISequenceTelemetryHelper))]

    public class SequenceTelemetryHelper : ISequenceTelemetryHelper
    {
        static readonly ILogger _logger = LogManager.GetLogger(typeof(SequenceTelemetryHelper));
        static readonly ITelemetryService _telemetryService = TelemetryServiceManager.GetInstance();

        public void TrackBlockUsage(string serviceName, int taskCount, IEnumerable<IBlock> blockComponents)
        {
            try
            {
                if (_telemetryService.Enabled)
                {
                    var allSequences = NotifyAllSequences(blockComponents);
                    blockComponents = blockComponents.Concat(allSequences);

                    var blocks = blockComponents.ToList();
                    var totalBlockCount = blocks.Count;
                    // Groups blocks by short runtime type name, so types with the same name in
                    // different namespaces share one count. The query is deferred, so each use
                    // below enumerates it again.
                    var usedCount = blocks.GroupBy(b => b.GetType().Name)
                        .Select(group => new { BlockType = group.Key, Count = group.Count() })
                        .OrderByDescending(g => g.Count);

                    // SingleOrDefault cannot find duplicates here, because grouping gives at most
                    // one group per name. A missing group yields null, which becomes a count of 0.
                    var acquireImageCount = usedCount.SingleOrDefault(group => group.BlockType == "AcquireImage") ?.Count ?? 0;
                    var imageCaptureCount = usedCount.SingleOrDefault(g => g.BlockType == "ImageCapture") ?.Count ?? 0;
                    // Counts ImageCapture blocks that are SoftEventDataBlock instances with
                    // SupressError set. Blocks that fail the cast become null and are not counted.
                    var softErrorStepsCount = blocks.Where(b => { return (b.GetType().Name == "ImageCapture" && (b as SoftEventDataBlock)?.SupressError == true) ? true : false; })?.Count() ?? 0;
                    _telemetryService.Track($"{serviceName}/Use", new Dictionary<string, object> { { "BlockUsedCount", usedCount } },
                    new Dictionary<string, double>
                    {
                    { "TasksCount", taskCount},
                    { "TotalBlocksCount", totalBlockCount },
                    { "AcquireImageCount" , acquireImageCount },
                    { "ImageCpatureCount" , imageCaptureCount },
                    { "SoftErrorStepsCount" , softErrorStepsCount },
                    });
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex.Message, ex);
            }
        }
        IEnumerable<IBlock> NotifyAllSequences(IEnumerable<IBlock> blocks)
        {
            // Takes the direct children of sequences at this level and recurses while any child is
            // itself a sequence. The result holds descendants at every depth but not the top-level
            // blocks. For example, if A contains B and B contains c, the method returns B and then
            // c.
            var children = blocks.Where(b => b is Sequence).SelectMany(b => (b as Sequence).Blocks);
            if (children.Any(b => b is Sequence))
            {
                return children.Concat(NotifyAllSequences(children));
            }
            else
                return children;
        }
    }
}
