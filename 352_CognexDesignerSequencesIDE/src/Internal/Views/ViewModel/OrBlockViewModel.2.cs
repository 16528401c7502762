using System.Composition;
using System.Windows;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// OrBlockViewModel represents a logic block.
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(OrBlockViewModel), typeof(OrBlock))]
  public class OrBlockViewModel : BooleanLogicBlockViewModel<OrBlock>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OrBlockViewModel"/> class.
    /// </summary>
    public OrBlockViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OrBlockViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of ORBlockViewModel class.</param>
    public OrBlockViewModel(OrBlock model)
        : base(model)
    {
    }
  }
}
