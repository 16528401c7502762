/*
 * Exposes the owning block's current CogToolBlock as a tag that always reports itself as connected
 * and writable. Reads return the owner's current tool block. A write of the same reference does
 * nothing. Any other write is first checked with the owner: if the owner allows it, the new block
 * is applied and announced; if not, an error is logged and the unchanged block is raised again.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
	internal class ToolBlockTag : Tag
	{
		private readonly VisionProToolBlock _owner;

		private static readonly ILogger _logger = LogManager.GetLogger(typeof (ToolBlockTag));

		public ToolBlockTag(VisionProToolBlock owner)
			: base(owner)
		{
			_owner = owner;
		}

		protected override Type GetDataType()
		{
			return typeof (CogToolBlock);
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
			return _owner.CurrentToolBlock;
		}

		protected override void SetTagValue(object value)
		{
			CogToolBlock newToolBlock = (CogToolBlock) value;
			if (_owner.CurrentToolBlock == newToolBlock)
				return;

			// The owner judges the swap from the old block to the new one.
			if (!_owner.CanApplyToolBlock(_owner.CurrentToolBlock, newToolBlock))
			{
				_logger.Error(Res.VisionProToolBlockChangeProhibited, _owner.Handle.Name);
				// The announced value is the block still in effect, not the rejected one.
				RaiseValueChange(_owner.CurrentToolBlock);
				return;
			}

			_owner.CurrentToolBlock = newToolBlock;
			RaiseValueChange(value);
		}
	}
}
