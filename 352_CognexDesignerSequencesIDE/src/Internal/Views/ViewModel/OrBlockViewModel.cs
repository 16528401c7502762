/*
 * Registers the view model for boolean OR blocks; layout and colors come from
 * BooleanLogicBlockViewModel, and the parameterless constructor passes a null model.
 */
using System.Composition;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(OrBlockViewModel), typeof(OrBlock))]
  [Shared]
  public class OrBlockViewModel : BooleanLogicBlockViewModel<OrBlock>
  {
    public OrBlockViewModel()
      : this(null)
    {
    }
    public OrBlockViewModel(OrBlock model)
      : base(model)
    {
    }
  }
}
