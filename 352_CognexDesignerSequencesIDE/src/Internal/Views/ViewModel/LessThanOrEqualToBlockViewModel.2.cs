using System.Composition;
using Xceed.Wpf.Toolkit;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// LessThanOrEqualToBlockViewModel class
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(LessThanOrEqualToBlockViewModel), typeof(LessThanOrEqualToBlock))]
  public class LessThanOrEqualToBlockViewModel : NumericOperationBlockViewModel<LessThanOrEqualToBlock>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LessThanOrEqualToBlockViewModel"/> class.
    /// </summary>
    public LessThanOrEqualToBlockViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LessThanOrEqualToBlockViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of LessThanOrEqualToBlockViewModel class.</param>
    public LessThanOrEqualToBlockViewModel(LessThanOrEqualToBlock model)
        : base(model)
    {
    }
  }
}
