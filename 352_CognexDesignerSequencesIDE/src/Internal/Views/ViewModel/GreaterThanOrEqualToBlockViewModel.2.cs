namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;

    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
    using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

    /// <summary>
    /// The block view model
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GreaterThanOrEqualToBlockViewModel), typeof(GreaterThanOrEqualToBlock))]
    [Shared]
    public class GreaterThanOrEqualToBlockViewModel : NumericOperationBlockViewModel<GreaterThanOrEqualToBlock>
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GreaterThanOrEqualToBlockViewModel"/> class.
        /// </summary>
        public GreaterThanOrEqualToBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GreaterThanOrEqualToBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GreaterThanOrEqualToBlockViewModel(GreaterThanOrEqualToBlock model)
            : base(model)
        {
        }
    }
}
