using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// A tag for the VisionPro ToolBlock
    /// </summary>
    internal partial class ToolBlockTag : Tag
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockTag));

        private VisionProToolBlock toolBlock;

        /// <summary>
        /// Gets the data type of tag.
        /// </summary>
        /// <returns>The data type of tag.</returns>
        protected override Type GetDataType()
        {
            return typeof(CogToolBlock);
        }

        /// <summary>
        /// Gets the connected status (always true for this tag).
        /// </summary>
        /// <returns>The connected flag.</returns>
        protected override bool GetIsConnected()
        {
            // This tag has no source that can disconnect, so it always reports connected and
            // writable.
            return true;
        }

        /// <summary>
        /// Gets the read only status.
        /// </summary>
        /// <returns>The read only flag.</returns>
        protected override bool GetIsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Gets the tag value.
        /// </summary>
        /// <returns>The tag value.</returns>
        protected override object GetTagValue()
        {
            return toolBlock.CurrentToolBlock;
        }

        /// <summary>
        /// Sets the tag value.
        /// </summary>
        /// <param name="value">Object that contains the value to set.</param>
        protected override void SetTagValue(object value)
        {
            // A value that is not a CogToolBlock throws here; null passes the cast and goes on to
            // the comparison.
            CogToolBlock cogToolBlock = (CogToolBlock)value;
            // Reference comparison: assigning the same instance again does nothing and raises no
            // change.
            if ((object)toolBlock.CurrentToolBlock == (object)cogToolBlock)
            {
                return;
            }
            // A rejected block still raises a change with the current block, so any caller that
            // showed the rejected value falls back to the one actually held.
            if (toolBlock.CanApplyToolBlock(toolBlock.CurrentToolBlock, cogToolBlock))
            {
                toolBlock.CurrentToolBlock = cogToolBlock;
                base.RaiseValueChange(value);
            }
            else
            {
                Logger.Error("The tool block cannot be applied to tag '{0}'.", new object[] { Handle.Name });
                base.RaiseValueChange(toolBlock.CurrentToolBlock);
            }
        }
    }
}
