/*
 * Shared base for the view models of numeric math blocks, whose type must be both an IBlock and a
 * NumericLogicBlock. It places the block name inside the block and fixes a background color parsed
 * from a hex string; MultiplyBlockViewModel is one subclass.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.IDE.Controls.Internal.Theming;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.DragDrop;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;
using Cognex.Designer.Sequences.Internal.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  public abstract class NumericLogicBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : IBlock, NumericLogicBlock
  {
    public NumericLogicBlockViewModel(TBlock model)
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
