using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// XOR block view model class.
    /// </summary>
    [System.Composition.Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(XORBlockViewModel), typeof(XORBlock))]
    public class XORBlockViewModel : BooleanLogicBlockViewModel<XORBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XORBlockViewModel"/> class.
        /// </summary>
        public XORBlockViewModel() :
            this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XORBlockViewModel"/> class.
        /// </summary>
        /// <param name="model">the block to which this view model is bound to.</param>
        public XORBlockViewModel(XORBlock model)
            : base(model)
        {
        }
    }
}
