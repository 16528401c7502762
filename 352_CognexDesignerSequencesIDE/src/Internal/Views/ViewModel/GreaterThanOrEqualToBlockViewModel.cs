using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Registers the view model for GreaterThanOrEqualToBlock models; [Shared] makes the
    /// composition container reuse one instance.
    /// </summary>
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GreaterThanOrEqualToBlockViewModel), typeof(GreaterThanOrEqualToBlock))]
    public class GreaterThanOrEqualToBlockViewModel: NumericOperationBlockViewModel<GreaterThanOrEqualToBlock>
    {
        /// <summary>
        /// Used by the container; the resulting view model has a null model.
        /// </summary>
        public GreaterThanOrEqualToBlockViewModel() : this(null) { }
        public GreaterThanOrEqualToBlockViewModel(GreaterThanOrEqualToBlock model) : base(model) { }
    }
}
