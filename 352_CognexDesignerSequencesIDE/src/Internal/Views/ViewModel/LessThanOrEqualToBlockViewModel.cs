using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Registers the view model for LessThanOrEqualToBlock models; [Shared] makes the composition
    /// container reuse one instance.
    /// </summary>
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(LessThanOrEqualToBlockViewModel), typeof(LessThanOrEqualToBlock))]
    public class LessThanOrEqualToBlockViewModel: NumericOperationBlockViewModel<LessThanOrEqualToBlock>
    {
        /// <summary>
        /// Used by the container; the resulting view model has a null model.
        /// </summary>
        public LessThanOrEqualToBlockViewModel() : this(null) { }
        public LessThanOrEqualToBlockViewModel(LessThanOrEqualToBlock model) : base(model) { }
    }
}
