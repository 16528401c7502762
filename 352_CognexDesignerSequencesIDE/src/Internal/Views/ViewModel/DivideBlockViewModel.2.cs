namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;

    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;

    /// <summary>
    /// The block view model
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DivideBlockViewModel), typeof(DivideBlock))]
    public class DivideBlockViewModel : NumericLogicBlockViewModel<DivideBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DivideBlockViewModel"/> class.
        /// </summary>
        public DivideBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DivideBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public DivideBlockViewModel(DivideBlock model)
            : base(model)
        {
        }
    }
}
