// (a using of Cognex.Designer.ProjectConverter.DataContracts.VisionPro.MTCI dropped: no part holds it, nothing here uses it)

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks
{
    /// <summary>
    /// Defines the modes that a PCCI Receive Block might run in.
    /// </summary>
    public enum BlockRecordMode
    {
        /// <summary>
        /// Defines the mode where the block will block the execution of the sequence
        /// until the requested data is available.
        /// </summary>
        Synchronous,

        /// <summary>
        /// Defines the mode where the block will not block the execution of the
        /// sequence. The block can then be checked for new data using an addition
        /// block.
        /// </summary>
        Asynchronous
    }
}
