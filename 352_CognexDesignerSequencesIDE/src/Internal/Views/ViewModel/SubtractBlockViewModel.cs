using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary> 
    /// Represents the view-model of the Subtract block.
    /// </summary>
    [System.Composition.Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SubtractBlockViewModel), typeof(SubtractBlock))]
    public class SubtractBlockViewModel : NumericLogicBlockViewModel<SubtractBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubtractBlockViewModel"/> class.
        /// </summary>
        public SubtractBlockViewModel() :
            this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubtractBlockViewModel"/> class.
        /// </summary>
        /// <param name="model">the block to which this view model is bound to.</param>
        public SubtractBlockViewModel(SubtractBlock model)
            : base(model)
        { 
        }
    }
}
