using System;
using System.ComponentModel;
using System.Composition;
// using Cognex.Designer.Sequences.IDE.Language; -- no part holds this namespace and nothing here uses it
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// NumericLogicBlockViewModel class
  /// </summary>
  /// <typeparam name="TBlock">Type of logic block.</typeparam>
  public abstract class NumericLogicBlockViewModel<TBlock> : BlockViewModel<TBlock>
      where TBlock : NumericLogicBlock, IBlock
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NumericLogicBlockViewModel{TBlock}"/> class.
    /// </summary>
    /// <param name="model">Block.</param>
    public NumericLogicBlockViewModel(TBlock model)
      : base(model)
    {
    }

    /// <summary>
    /// Gets a value indicating whether block has block name below block
    /// </summary>
    public override bool IsBlockNameBelowTheBlock
    {
      // Every math block view model derived from this class draws its name inside the block. This
      // class leaves the background colour to the base view model.
      get
      {
        return false;
      }
    }
  }
}
