using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro.ToolBlock;
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// This tag provides access to a vision pro toolblock tool set.
    /// </summary>
    internal partial class ToolBlockTag : Tag
    {
        /// <summary>
        /// Gets the data type of the tag.
        /// </summary>
        /// <returns>The data type of the tag.</returns>
        protected override Type GetDataType()
        {
            return typeof(CogToolBlock);
        }

        /// <summary>
        /// This is an internal tag so is always connected
        /// </summary>
        protected override bool GetIsConnected()
        {
            return true;
        }

        /// <summary>
        /// This tag is not read only
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Gets the value of the tag.
        /// </summary>
        /// <returns>The value of the tag.</returns>
        protected override object GetTagValue()
        {
            // The value is always read from the shared tool block holder, so a swap made elsewhere
            // shows up here too.
            return visionProToolBlock.CurrentToolBlock;
        }

        /// <summary>
        /// Sets the value of the tag.
        /// </summary>
        /// <param name="value">The new value of the tag.</param>
        protected override void SetTagValue(object value)
        {
            // A value that is not a CogToolBlock throws here. A null value passes the cast and is
            // compared like any other block.
            CogToolBlock newToolBlock = (CogToolBlock) value;

            // Setting the same block again does nothing and raises no change.
            if (visionProToolBlock.CurrentToolBlock != newToolBlock)
            {
                // The current and proposed blocks are both passed in, so the holder can reject a
                // swap between incompatible blocks.
                bool isApplied = visionProToolBlock.CanApplyToolBlock(visionProToolBlock.CurrentToolBlock, newToolBlock);

                if (isApplied)
                {
                    visionProToolBlock.CurrentToolBlock = newToolBlock;
                    RaiseValueChange(value);
                }
                else
                {
                    log.Error("Unable to apply the tool block for tag {0}", new object[] { Handle.Name });
                    // On rejection the current block is raised again, so bound views go back to
                    // showing the block still in use.
                    RaiseValueChange(visionProToolBlock.CurrentToolBlock);
                }
            }
        }

        /// <summary>
        /// Initializes the logger for the tag.
        /// </summary>
        static ToolBlockTag()
        {
            // The logger is set up once per type, before any instance uses it.
            log = LogManager.GetLogger(typeof(ToolBlockTag));
        }

        /// <summary>
        /// Logger for the tag.
        /// </summary>
        private static readonly ILogger log;
    }
}
