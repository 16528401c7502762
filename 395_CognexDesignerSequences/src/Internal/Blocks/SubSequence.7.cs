using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences.Properties;
using Newtonsoft.Json;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
  [TypeName("SubSequence")]
  [Category(typeof(Resources), "Structure")]
  [Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
  [DisplayName(typeof(Resources), "SubSequence")]
  [Published("SubSequence")]
  public class SubSequence : Sequence
  {
    private void ChildBlocks_PinOrderChanged(object sender, EventArgs e)
    {
      // Raise PinOrderChanged for SubSequence inputs and outputs.
      // This is fine even if it wasn't an input/output block that raised it.

      GetInputsBlock().Outputs.NotifyPinOrderChanged();
      GetOutputsBlock().Outputs.NotifyPinOrderChanged();
    }

    [Saved]
    public override PinCollection Inputs
    {
      get { return (base.Inputs); }
      set
      {
        // Pre-assign parent while properly maintaining pins.

        foreach (var pin in value)
        {
          // Parent is set before Add so each pin is added already owned by this block. The pins
          // are merged into the existing collection rather than replacing it.
          pin.Value.Parent = this;
          Inputs.Add(pin.Key, pin.Value);
        }
      }
    }

    [Saved]
    public override PinCollection Outputs
    {
      get { return (base.Outputs); }
      set
      {
        // Pre-assign parent while properly maintaining pins.

        foreach (var pin in value)
        {
          pin.Value.Parent = this;
          Outputs.Add(pin.Key, pin.Value);
        }
      }
    }

    public InputsBlock GetInputsBlock()
    {
      // Create, position and configure a new block if one doesn't exist.

      InputsBlock block = ChildComponents.SingleOrDefault(p => p is InputsBlock) as InputsBlock;
      if(block == null)
      {
        var inOutBlocks = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();

        double offsetX = 500;
        double offsetY = 500;

        if (inOutBlocks.Any())
        {
          // Example: blocks at X 200 and 900 with Y 100 and 300 give X = max(200 - 300, 0) = 0 and
          // Y = max(200, 500) = 500, so the block never goes left of zero or above Y 500.
          offsetX = Math.Max(inOutBlocks.Min(p => (p as IBlock).OffsetX) - 300, 0);
          offsetY = Math.Max(inOutBlocks.Average(p => (p as IBlock).OffsetY), 500);
        }

        block = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, offsetX, offsetY, "GetInputsBlock");

        AddChild(block);
      }
      return (block);
    }

    public OutputsBlock GetOutputsBlock()
    {
      // Create, position and configure a new block if one doesn't exist.

      OutputsBlock block = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;
      if (block == null)
      {
        // Position the new block to the right of all existing blocks //

        var inOutBlocks = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();

        double offsetX = 800;
        double offsetY = 500;
        if (inOutBlocks.Any())
        {
          // Example: blocks at X 200 and 900 put the outputs block at 1200. With no other blocks
          // it stays at the default 800, 500.
          offsetX = inOutBlocks.Max(p => (p as IBlock).OffsetX) + 300;
          offsetY = Math.Max(inOutBlocks.Average(p => (p as IBlock).OffsetY), 500);
        }

        block = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetX, offsetY, "GetOutputsBlock");

        AddChild(block);
      }
      return (block);
    }

    protected override void OnAddingChild(IProjectComponent component)
    {
      // Each inputs, outputs or value block type may appear at most once. This keeps the
      // SingleOrDefault lookups from throwing on a duplicate.
      if (component is SubSequenceInOutBlock && ChildComponents.Any(p => p.GetType() == component.GetType()))
        throw new ApplicationException("An input, an output or a value block has been added more than once.");

      base.OnAddingChild(component);
    }

    protected override void OnRegisterComplete()
    {
      // Base registration runs first, then the inputs and outputs blocks are ensured, so a loaded
      // sub-sequence always ends up with both.
      base.OnRegisterComplete();

      // Make sure inputs and outputs block are created and valid.

      GetInputsBlock();
      GetOutputsBlock();
    }

    public void ReArrange()
    {
      // Rearrange inputs and outputs blocks on the left/right edge. //

      var inOutBlocks = ChildComponents.Where(p => !(p is SubSequenceInOutBlock) && p is IBlock).Select(p => p as IBlock);

      // Max, Min and Average throw on an empty sequence, so this needs at least one block besides
      // the inputs and outputs blocks. The inputs block goes 300 left of the leftmost block and
      // the outputs block 300 right of the rightmost, both at the mean Y.
      double maxX = inOutBlocks.Max(p => p.OffsetX);
      double minX = inOutBlocks.Min(p => p.OffsetX);
      double averageY = inOutBlocks.Average(p => p.OffsetY);

      GetOutputsBlock().OffsetX = maxX + 300;
      GetOutputsBlock().OffsetY = averageY;

      GetInputsBlock().OffsetX = minX - 300;
      GetInputsBlock().OffsetY = averageY;

      UpdateOrder();
    }
  }
}
