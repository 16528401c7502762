namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;

    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;

    /// <summary>
    /// The block view model
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(EqualsBlockViewModel), typeof(EqualsBlock))]
    public class EqualsBlockViewModel : NumericOperationBlockViewModel<EqualsBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EqualsBlockViewModel"/> class.
        /// </summary>
        public EqualsBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="EqualsBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public EqualsBlockViewModel(EqualsBlock model)
            : base(model)
        {
        }
    }
}
