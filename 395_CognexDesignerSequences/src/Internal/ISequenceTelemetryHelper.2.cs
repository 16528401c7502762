/*
 * Declares one operation that takes a service name, a task count and a collection of blocks.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.Internal
{
    public interface ISequenceTelemetryHelper
    {
        void TrackBlockUsage(string serviceName, int taskCount, IEnumerable<IBlock> blockComponents);
    }
}
