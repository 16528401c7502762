/*
 * Exposes the current tool block held by ToolBlockObject as a writable tag that is always reported
 * as connected. Reads return that block. Writes swap the new block in only when CanApplyToolBlock
 * accepts it; otherwise they log an error and announce the unchanged block again.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using NLog;
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal partial class ToolBlockTag : Tag
    {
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
            return ToolBlockObject.CurrentToolBlock;
        }

        protected override void SetTagValue(object value)
        {
            // A value that is not a CogToolBlock makes this cast throw, while null passes through
            // it.
            var toolBlock = (CogToolBlock)value;

            // Writing the same instance again changes nothing and raises no event.
            if (ToolBlockObject.CurrentToolBlock == toolBlock)
            {
                return;
            }

            if (!ToolBlockObject.CanApplyToolBlock(ToolBlockObject.CurrentToolBlock, toolBlock))
            {
                _log.Error("The tool block parameters do not match ({0}).", ((ApplicationComponent)ToolBlockObject).Handle.Name);
                // Raising the old block lets listeners go back to it after the rejected write.
                RaiseValueChange(ToolBlockObject.CurrentToolBlock);
                return;
            }
            ToolBlockObject.CurrentToolBlock = toolBlock;
            RaiseValueChange(value);
        }

        static Logger _log = SystemLog.GetCurrentClassLogger();
    }
}
