/*
 * Runs child blocks repeatedly while a boolean expression stays true, checking the expression
 * again before each pass. Each pass runs, in order, only the enabled blocks that this region
 * controls, setting their link values first; a block that ends with Error status stops the loop by
 * throwing BlockExecutionException.
 */
namespace Cognex.Designer.Sequences.Internal.Regions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Expressions;

	using NLog;

	/// <summary>
	/// While loop sequence region.
	/// </summary>
	[Category("Structure")]
    [Core.Internal.Attributes.Ignore]
    [Core.Internal.Attributes.Managed]
    [DisplayName("While Loop")]
	public class WhileRegion : ControlRegion
	{
		private static readonly Logger sLog = SystemLog.GetCurrentClassLogger();

		public WhileRegion()
		{
		}

		[Saved]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
		[DisplayName("While Condition")]
		[Category("Behavior")]
		[Editable(false)]
		[TypeEditor("ExpressionEditor", typeof(bool))]
		public ExpressionData WhileCondition { get; set; }

		protected override void ExecuteBlocks(IEnumerable<IBlock> blocks)
		{
			// If the condition is not connected, the region runs no blocks at all.
			if (!WhileCondition.ExpressionTree.IsConnected)
			{
				return;
			}

			// The blocks are turned into an array once, so later passes do not enumerate the
			// sequence again.
			var blockArray = blocks as IBlock[] ?? blocks.ToArray();
			while (Convert.ToBoolean(WhileCondition.ExpressionTree.Value))
			{
				foreach (var block in blockArray)
				{
					if (block.Controller != this || !block.Enabled)
					{
						continue;
					}

					SetLinkValues(block);
					// Stays empty unless Execute throws; it then holds the caught exception's
					// message.
					var blockExceptionInfo = string.Empty;
					try
					{
						if (sLog.IsTraceEnabled)
						{
							sLog.Trace("Executing Block -> " + block.Handle.ShortName);
						}

						block.Execute();
					}
					catch (Exception ex)
					{
						blockExceptionInfo = "Block" + Handle.ShortName + ":" + block.Handle.ShortName + " has exception: ";
						sLog.WarnException(blockExceptionInfo, ex);
						blockExceptionInfo += ex.Message;
					}

					// A caught exception alone does not end the loop; only an Error result does.
					if (block.Status.Result != BlockResultStatus.Error)
					{
						continue;
					}

					if (string.IsNullOrEmpty(blockExceptionInfo))
					{
						blockExceptionInfo = "Block" + block.Handle.Name + " has exception: ";
					}

					throw new BlockExecutionException(blockExceptionInfo);
				}
			}
		}
	}
}
