/*
 * Shared view model for AndBlock, exported under its own type, IBlockViewModel and AndBlock. Its
 * behaviour comes from BooleanLogicBlockViewModel.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;
    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;

    [Shared]
    [ExportAsBlockViewModel(new[] { typeof(IBlockViewModel), typeof(AndBlockViewModel), typeof(AndBlock) })]
    public class AndBlockViewModel : BooleanLogicBlockViewModel<AndBlock>
    {
        // Chains to the model constructor with a null model.
        public AndBlockViewModel()
            : this(null)
        {
        }

        public AndBlockViewModel(AndBlock model)
            : base(model)
        {
        }
    }
}
