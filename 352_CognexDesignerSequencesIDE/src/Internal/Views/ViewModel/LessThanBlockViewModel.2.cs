using System.Composition;
using Xceed.Wpf.Toolkit;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// LessThanBlockViewModel class
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(LessThanBlockViewModel), typeof(LessThanBlock))]
  public class LessThanBlockViewModel : NumericOperationBlockViewModel<LessThanBlock>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LessThanBlockViewModel"/> class.
    /// </summary>
    public LessThanBlockViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LessThanBlockViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of LessThanBlockViewModel class.</param>
    public LessThanBlockViewModel(LessThanBlock model)
        : base(model)
    {
    }
  }
}
