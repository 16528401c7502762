using System;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// NumericOperationBlockViewModel class
  /// </summary>
  /// <typeparam name="TBlock">Type of NumericOperationBlockViewModel.</typeparam>
  public abstract class NumericOperationBlockViewModel<TBlock> : BlockViewModel<TBlock>
      where TBlock : NumericOperationBlock, IBlock
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NumericOperationBlockViewModel{TBlock}"/> class.
    /// </summary>
    /// <param name="model">Model of NumericOperationBlockViewModel class.</param>
    public NumericOperationBlockViewModel(TBlock model)
      : base(model)
    {
    }

    /// <summary>
    /// Gets a value indicating whether block has block name below block
    /// </summary>
    public override bool IsBlockNameBelowTheBlock
    {
      // All comparison block view models derived from this class, such as LessThan and
      // LessThanOrEqualTo, place their name inside the block.
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Gets a color used in block background
    /// </summary>
    public override System.Windows.Media.Color BackgroundColor
    {
      get
      {
        // This is the same background colour as the Not block, so comparison and logic blocks look
        // alike. Changing it here affects every derived comparison view model.
        return Cognex.Designer.Themes.DarkStyle.ColorConstants.NumericAndLogicBlockBackgroundColor;
      }
    }
  }
}
