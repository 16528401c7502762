/*
 * Exposes the current tool block as a writable tag that always reports itself connected.
 * SetTagValue ignores the instance already held, and refuses a block that CanApplyToolBlock
 * rejects. Otherwise it stores the new block, raising a value change when it refuses or applies.
 */
using System;
using Cognex.VisionPro.ToolBlock;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using NLog;
namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
	internal partial class ToolBlockTag : Tag
	{
		protected override Type GetDataType() => typeof(CogToolBlock);
		protected override bool GetIsConnected() => true;
		protected override bool GetIsReadOnly() => false;
		protected override object GetTagValue() => _toolBlock.CurrentToolBlock;
		protected override void SetTagValue(object value)
		{
			// A value that is not a CogToolBlock makes this cast throw, while null passes through
			// to the checks below.
			var setValue = (CogToolBlock)value;
			// If the same instance is written again, nothing changes and no value change is
			// raised.
			if (ReferenceEquals(_toolBlock.CurrentToolBlock, setValue))
			{
				return;
			}
			if (!_toolBlock.CanApplyToolBlock(_toolBlock.CurrentToolBlock, setValue))
			{
				_logger.Error(ResourceUtils.GetString(126), _toolBlock.Handle.Name);
				// The block that is still current is raised again, so listeners see the value the
				// tag actually keeps.
				RaiseValueChange(_toolBlock.CurrentToolBlock);
				return;
			}
			_toolBlock.CurrentToolBlock = setValue;
			RaiseValueChange(value);
		}
		static ToolBlockTag() { _logger = (Logger)SystemLog.GetCurrentClassLogger(); }
	}
}
