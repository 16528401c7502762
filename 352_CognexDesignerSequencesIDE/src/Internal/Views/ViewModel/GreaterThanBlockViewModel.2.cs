namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;

    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
    using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

    /// <summary>
    /// The block view model
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GreaterThanBlockViewModel), typeof(GreaterThanBlock))]
    [Shared]
    public class GreaterThanBlockViewModel : NumericOperationBlockViewModel<GreaterThanBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GreaterThanBlockViewModel"/> class.
        /// </summary>
        public GreaterThanBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GreaterThanBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GreaterThanBlockViewModel(GreaterThanBlock model)
            : base(model)
        {
        }
    }
}
