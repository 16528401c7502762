/*
 * Models a nestable sequence whose ordinary child blocks sit between one InputsBlock and one
 * OutputsBlock, which it creates on demand. Once registration completes, it makes sure both
 * boundary blocks exist, placing new ones to the left and right of the other blocks. The saved
 * Inputs and Outputs setters reparent each incoming pin to this sequence and add it to the
 * inherited collections. ReArrange moves both boundary blocks to flank the current blocks and then
 * calls UpdateOrder.
 */
using Cognex.Designer.Core;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
  [TypeName("SubSequence")]
  [Category(typeof(Properties.Resources), "Structure")]
  [DisplayName(typeof(Properties.Resources), "SubSequence")]
  [Description(typeof(Properties.Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
  [Published(new[] { "SubSequence" })]
  public class SubSequence : Sequence
  {
    public SubSequence(Cognex.Designer.Core.Internal.IRegister register, ISystemInformation systemInformation = null, [System.Composition.ImportMany] System.Collections.Generic.IEnumerable<ITaskContentVerifier> taskContentVerifiers = null)
      : base(register, systemInformation, taskContentVerifiers)
    {
    }

    #region Public (interface-inherited) Properties (crosscutting)

    [Saved]
    public override PinCollection Inputs
    {
      get
      {
        return base.Inputs;
      }
      set
      {
        // Pins are added to the existing collection rather than replacing it, and each pin's
        // Parent is set first so it points at this sequence.
        foreach (var input in value)
        {
          input.Value.Parent = this;
          base.Inputs.Add(input.Key, input.Value);
        }
      }
    }

    [Saved]
    public override PinCollection Outputs
    {
      get
      {
        return base.Outputs;
      }
      set
      {
        foreach (var output in value)
        {
          output.Value.Parent = this;
          Outputs.Add(output.Key, output.Value);
        }
      }
    }

    #endregion

    #region Protected Methods

    protected override void OnAddingChild(IProjectComponent component)
    {
      var inOutBlock = component as SubSequenceInOutBlock;

      // A SubSequenceInOutBlock is rejected only if a child of the very same type is already
      // present; every other component goes to the base handling.
      if (inOutBlock != null && ChildComponents.Any(p => p.GetType() == component.GetType()))
      {
         throw new ApplicationException(Properties.Resources.ExceptionStringSubSequenceCanNOtBeAddedToSubSequence);
      }
      else
      {
        base.OnAddingChild(component);
      }
    }

    protected override void OnRegisterComplete()
    {
      base.OnRegisterComplete();

      // These calls are made only for their side effect of creating any missing boundary block
      // once the children are registered.
      GetInputsBlock();
      GetOutputsBlock();
    }

    #endregion

    private void OnInputsBlockOrderChanged(object sender, EventArgs e)
    {
      GetInputsBlock().Outputs.NotifyPinOrderChanged();
      GetOutputsBlock().Outputs.NotifyPinOrderChanged();
    }

    public InputsBlock GetInputsBlock()
    {
      InputsBlock inputsBlock;
      // SingleOrDefault throws if more than one InputsBlock child exists; a null result means none
      // exists yet, so one is created.
      var scriptableInputBlocks = this.ChildComponents.SingleOrDefault(p => p is InputsBlock);

      if (scriptableInputBlocks != null)
      {
        inputsBlock = scriptableInputBlocks as InputsBlock;
      }
      else
      {
        var otherBlocks = this.ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();

        if (false == otherBlocks.Any())
        {
          // With no ordinary blocks, the fixed positions put the inputs block 300 units left of
          // the outputs block's default X of 800.
          var offsetX = 500d;
          var offsetY = 500d;

          inputsBlock = (InputsBlock) SequenceService.CreateBlock(typeof(InputsBlock), this, offsetX, offsetY, "InputsBlock");
          AddChild(inputsBlock);
        }
        else
        {
          // Set Offset
          var blocksMinX = otherBlocks.Min(p => (p as IBlock).OffsetX);

          // The block goes 300 left of the leftmost block, clamped at 0, at the average Y but not
          // below 500; blocks at X 200 and 600 with Y 100 and 300 give X 0 and Y 500.
          var offsetX = Math.Max(blocksMinX - 300, 0);
          var offsetY = Math.Max(otherBlocks.Average(p => (p as IBlock).OffsetY), 500);

          inputsBlock = (InputsBlock) SequenceService.CreateBlock(typeof(InputsBlock), this, offsetX, offsetY, "InputsBlock");
          AddChild(inputsBlock);
        }
      }

      return inputsBlock;
    }

    public OutputsBlock GetOutputsBlock()
    {
      OutputsBlock outputsBlock;
      var scriptableOutputBlocks = this.ChildComponents.SingleOrDefault(p => p is OutputsBlock);

      if (scriptableOutputBlocks != null)
      {
        outputsBlock = scriptableOutputBlocks as OutputsBlock;
      }
      else
      {
        var otherBlocks = this.ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();

        if (false == otherBlocks.Any())
        {
          var offsetX = 800d;
          var offsetY = 500d;

          outputsBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetX, offsetY, "OutputsBlock");
          AddChild(outputsBlock);
        }
        else
        {
          // Set Offset
          var blocksMaxX = otherBlocks.Max(p => (p as IBlock).OffsetX);

          // This mirrors the inputs placement with no clamp on X, so a rightmost block at X 600
          // puts the outputs block at 900.
          var offsetX = blocksMaxX + 300;
          var offsetY = Math.Max(otherBlocks.Average(p => (p as IBlock).OffsetY), 500);

          outputsBlock = (OutputsBlock) SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetX, offsetY, "OutputsBlock");
          AddChild(outputsBlock);
        }
        
      }

      return outputsBlock;
    }

    public void ReArrange()
    {
      // Boundary blocks are excluded so their own positions don't feed the calculation.
      var blocks =
          ChildComponents.Where(p => !(p is SubSequenceInOutBlock) && p is IBlock)
                         .Select(p => p as IBlock);

      if (!blocks.Any())
      {
        return;
      }

      var blocksMaxX = blocks.Max(p => p.OffsetX);
      var blocksMinX = blocks.Min(p => p.OffsetX);

      // Unlike at creation, X has no floor and Y has no 500 minimum, so a leftmost block at X 100
      // moves the inputs block to -200.
      var blocksMinY = blocks.Average(p => p.OffsetY);

      GetOutputsBlock().OffsetX = blocksMaxX + 300;
      GetOutputsBlock().OffsetY = blocksMinY;

      GetInputsBlock().OffsetX = blocksMinX - 300;
      GetInputsBlock().OffsetY = blocksMinY;

      UpdateOrder();
    }

  }
}
