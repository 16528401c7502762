/*
 * Base for view models of blocks that derive from NumericOperationBlock, with the same layout as
 * the numeric logic base: the block name inside the block and a background parsed from a fixed hex
 * string.
 */
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  public abstract class NumericOperationBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : NumericOperationBlock, IBlock
  {
    public NumericOperationBlockViewModel(TBlock model)
      : base(model)
    {
    }

    public override bool IsBlockNameBelowTheBlock
    {
      get
      {
        return false;
      }
    }

    public override Color BackgroundColor
    {
      get
      {
        return (Color)ColorConverter.ConvertFromString("#ffffffff");
      }
    }
  }
}
