/*
 * Shared view model for AddBlock, exported under its own type, IBlockViewModel and AddBlock. Its
 * behaviour comes from NumericLogicBlockViewModel.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;
    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;

    [Shared]
    [ExportAsBlockViewModel(new[] { typeof(IBlockViewModel), typeof(AddBlockViewModel), typeof(AddBlock) })]
    public class AddBlockViewModel : NumericLogicBlockViewModel<AddBlock>
    {
        // Chains to the model constructor with a null model.
        public AddBlockViewModel()
            : this(null)
        {
        }

        public AddBlockViewModel(AddBlock model)
            : base(model)
        {
        }
    }
}
