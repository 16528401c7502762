/*
 * A sequence that wraps child blocks into one block, bounded by a single inputs block and a single
 * outputs block. Each getter returns its boundary block, creating and placing it beside the other
 * blocks if it is absent. OnAddingChild rejects a second boundary block of the same type, so the
 * lookups find at most one. Registration ensures both exist, and ReArrange moves them back to
 * either side of the content.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using System;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
	/// <summary>
	/// Represents a sub-sequence.
	/// </summary>
	[Category("Structure")]
	[DisplayName("Sub Sequence")]
	[RequiresFeature("SubSequence")]
	[TypeName("SubSequence")]
	[Description("Encapsulates multiple blocks into a single block")]
	public class SubSequence : Sequence
	{
		/// <summary>
		/// Fetching each block through its getter means a missing boundary block is created before
		/// it is notified.
		/// </summary>
		private void OnPinOrderChanged(object sender, EventArgs e)
		{
			GetInputsBlock().Outputs.NotifyPinOrderChanged();
			GetOutputsBlock().Outputs.NotifyPinOrderChanged();
		}

		/// <summary>
		/// The setter appends the given pins to the current collection rather than replacing it,
		/// and reparents each pin to this sub-sequence.
		/// </summary>
		[Saved]
		/// <summary>
		/// Gets or sets the collection of input pin definitions.
		/// </summary>
		public override PinCollection Inputs
		{
			get { return base.Inputs; }
			set
			{
				foreach (var keyValuePair in value)
				{
					keyValuePair.Value.Parent = this;
					this.Inputs.Add(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}
		[Saved]
		/// <summary>
		/// Gets or sets the collection of output pin definitions.
		/// </summary>
		public override PinCollection Outputs
		{
			get { return base.Outputs; }
			set
			{
				foreach (var keyValuePair in value)
				{
					keyValuePair.Value.Parent = this;
					this.Outputs.Add(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}

		public InputsBlock GetInputsBlock()
		{
			// SingleOrDefault throws if two inputs blocks exist; OnAddingChild keeps this from
			// happening.
			var template = ChildComponents.SingleOrDefault(e => e is InputsBlock) as InputsBlock;
			if (template == null)
			{
				var blocks = this.ChildComponents.Where(e => e is IBlock && !(e is SubSequenceInOutBlock)).ToList();
				// Example: blocks at X 400 and 900 and Y 200 and 600 give X = max(400 - 300, 0) =
				// 100 and Y = max(400, 500) = 500.
				double offsetX = 500, offsetY = 500;
				if (blocks.Any())
				{
					offsetX = Math.Max(blocks.Min(e => (e as IBlock).OffsetX) - 300, 0);
					offsetY = Math.Max(blocks.Average(e => (e as IBlock).OffsetY), 500);
				}
				template = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, offsetX, offsetY, "Start");
				this.AddChild(template);
			}
			return template;
		}

		public OutputsBlock GetOutputsBlock()
		{
			var startPointBlock = ChildComponents.SingleOrDefault(e => e is OutputsBlock) as OutputsBlock;
			if (startPointBlock == null)
			{
				var blocks = this.ChildComponents.Where(e => e is IBlock && !(e is SubSequenceInOutBlock)).ToList();
				double offsetX = 800, offsetY = 500;
				if (blocks.Any())
				{
					// With the same blocks, X = 900 + 300 = 1200 and Y = 500, so the end block
					// sits right of every block.
					offsetX = blocks.Max(e => (e as IBlock).OffsetX) + 300;
					offsetY = Math.Max(blocks.Average(e => (e as IBlock).OffsetY), 500);
				}
				startPointBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetX, offsetY, "End");
				this.AddChild(startPointBlock);
			}
			return startPointBlock;
		}

		protected override void OnAddingChild(IProjectComponent component)
		{
			if (component is SubSequenceInOutBlock)
			{
				// Only boundary blocks are checked, by exact runtime type, so other block types
				// may repeat.
				if (ChildComponents.Any(p => p.GetType() == component.GetType()))
					throw new ApplicationException("Duplicated block type");
			}
			base.OnAddingChild(component);
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			GetInputsBlock();
			GetOutputsBlock();
		}

		/// <summary>
		/// Rearrange all blocks inside the unit and set the input, output left/right 
		/// </summary>
		public void ReArrange()
		{
			// Max, Min and Average throw on an empty sequence, so this needs at least one ordinary
			// block.
			var inputDesignerBlocks = ChildComponents.Where(e => !(e is SubSequenceInOutBlock) && e is IBlock).Select(e => e as IBlock);
			var maxOffsetX = inputDesignerBlocks.Max(e => e.OffsetX);
			var minOffsetX = inputDesignerBlocks.Min(e => e.OffsetX);
			var offsetY = inputDesignerBlocks.Average(e => e.OffsetY);
			GetOutputsBlock().OffsetX = maxOffsetX + 300;
			GetOutputsBlock().OffsetY = offsetY;
			GetInputsBlock().OffsetX = minOffsetX - 300;
			GetInputsBlock().OffsetY = offsetY;
			UpdateOrder();
		}
	}
}
