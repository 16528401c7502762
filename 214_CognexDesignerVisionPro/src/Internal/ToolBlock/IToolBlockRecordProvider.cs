using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// Provides the current tool block records.
    /// </summary>
    public interface IToolBlockRecordProvider
    {
        /// <summary>
        /// Gets the current records, keyed by name.
        /// </summary>
        /// <value>The records.</value>
        IReadOnlyDictionary<string, Record> CurrentRecords { get; }
    }
}
