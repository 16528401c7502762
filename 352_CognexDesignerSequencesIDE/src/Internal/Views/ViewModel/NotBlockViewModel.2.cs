using System.Composition;
using System.Windows;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// NotBlockViewModel class represents a logic block.
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NotBlockViewModel), typeof(NotBlock))]
  public class NotBlockViewModel : BlockViewModel<NotBlock>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NotBlockViewModel"/> class.
    /// </summary>
    public NotBlockViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NotBlockViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of NotBlockViewModel class.</param>
    public NotBlockViewModel(NotBlock model)
        : base(model)
    {
    }

    /// <summary>
    /// Gets a value indicating whether block has block name below block
    /// </summary>
    public override bool IsBlockNameBelowTheBlock
    {
      // Logic blocks show their name inside the block, not below it.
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
        // The Not block uses the shared numeric and logic background, so it matches the comparison
        // blocks even though it does not derive from NumericOperationBlockViewModel.
        return Cognex.Designer.Themes.DarkStyle.ColorConstants.NumericAndLogicBlockBackgroundColor;
      }
    }
  }
}
