/*
 * Exposes the CogToolBlock held by m_ToolBlock as a tag that is always connected and writable.
 * Writing a different instance replaces it only when CanApplyToolBlock allows. Otherwise an error
 * is logged and the kept block is raised again as the value.
 */
using System;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro.ToolBlock;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    partial class ToolBlockTag : Tag
    {
        static ILogger logger = LogManager.GetLogger<ToolBlockTag>();

        protected override Type GetDataType()
        {
            return typeof(CogToolBlock);
        }

        protected override bool GetIsConnected()
        {
            return true;
        }

        protected override bool GetIsReadOnly()
        {
            return false;
        }

        protected override object GetTagValue()
        {
            return (object)this.m_ToolBlock.CurrentToolBlock;
        }

        protected override void SetTagValue(object value)
        {
            // A value that is not a CogToolBlock makes this cast throw; writing the instance
            // already held raises no change.
            CogToolBlock toolBlock = (CogToolBlock)value;
            VisionProToolBlock block = this.m_ToolBlock;
            if (block.CurrentToolBlock != toolBlock)
            {
                if (block.CanApplyToolBlock(block.CurrentToolBlock, toolBlock))
                {
                    block.CurrentToolBlock = toolBlock;
                    RaiseValueChange(value);
                }
                else
                {
                    logger.Error(Properties.Resources.MSG_TOOLBLOCK_TYPE_MISMATCH, new object[] { block.Handle.Name });
                    RaiseValueChange(block.CurrentToolBlock);
                }
            }
        }
    }
}
