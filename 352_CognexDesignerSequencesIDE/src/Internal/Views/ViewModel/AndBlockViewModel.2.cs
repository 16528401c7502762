/*
 * Exposes AndBlock models to the IDE as shared boolean logic block view models; the parameterless
 * constructor passes a null model to the base.
 */
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;


namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [System.Composition.Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(AndBlockViewModel), typeof(AndBlock))]
    public class AndBlockViewModel : BooleanLogicBlockViewModel<AndBlock>
    {
        public AndBlockViewModel()
            : this(null)
        { }
        
        public AndBlockViewModel(AndBlock model)
            : base(model)
        {}

    }
}
