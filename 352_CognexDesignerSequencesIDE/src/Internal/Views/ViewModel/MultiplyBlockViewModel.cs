/*
 * Registers the view model for multiply blocks, taking all appearance from the numeric logic base;
 * the parameterless constructor passes a null model.
 */
using System.Composition;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(MultiplyBlockViewModel), typeof(MultiplyBlock))]
  [Shared]
  public class MultiplyBlockViewModel : NumericLogicBlockViewModel<MultiplyBlock>
  {
    public MultiplyBlockViewModel()
      : this(null)
    {
    }
    public MultiplyBlockViewModel(MultiplyBlock model)
      : base(model)
    {
    }
  }
}
