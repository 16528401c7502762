using System;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Record content types infered from CogUserTool last-run-record.
    /// </summary>
    [Flags]
    public enum CogUserToolLastRunRecordConstants
    {
        /// <summary>
        /// No content
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// Contains composite sub tool records
        /// </summary>
        CompositeSubToolRecords = 0x0001,
        /// <summary>
        /// Contains composite sub tool shared graphics
        /// </summary>
        CompositeSubToolSharedGraphics = 0x0002
    }
}
