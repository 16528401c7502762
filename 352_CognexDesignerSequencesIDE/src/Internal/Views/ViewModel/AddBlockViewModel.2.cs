using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;


namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Exported for AddBlock; Shared makes one instance serve all requests, and the parameterless
    /// constructor passes a null model to the base.
    /// </summary>
    [System.Composition.Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(AddBlockViewModel), typeof(AddBlock))]
    public class AddBlockViewModel : NumericLogicBlockViewModel<AddBlock>
    {
        /// <summary>
        /// A parameterless constructor
        /// </summary>
        public AddBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// A constructor with a <see cref="Model"/> being an argument.
        /// </summary>
        /// <param name="model">A <see cref="Model"/>.</param>
        public AddBlockViewModel(AddBlock model)
            : base(model)
        {
        }
    }
}
