using System.Composition;
using Xceed.Wpf.Toolkit;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// MultiplyBlockViewModel class
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(MultiplyBlockViewModel), typeof(MultiplyBlock))]
  public class MultiplyBlockViewModel : NumericLogicBlockViewModel<MultiplyBlock>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MultiplyBlockViewModel"/> class.
    /// </summary>
    public MultiplyBlockViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MultiplyBlockViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of MultiplyBlockViewModel class.</param>
    public MultiplyBlockViewModel(MultiplyBlock model)
        : base(model)
    {
    }
  }
}
