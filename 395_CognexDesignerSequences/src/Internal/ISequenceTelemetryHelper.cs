using System.Collections.Generic;

namespace Cognex.Designer.Sequences.Internal {
    /// <summary>
    /// For use by Cognex Designer team only.
    /// </summary>
    public interface ISequenceTelemetryHelper {
        /// <summary>
        /// Track the usage of blocks by Service.
        /// </summary>
        void TrackBlockUsage(string serviceName, int taskCount, IEnumerable<IBlock> blockComponents);
    }
}
