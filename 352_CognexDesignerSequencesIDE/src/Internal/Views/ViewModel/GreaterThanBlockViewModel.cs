using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Registers the view model for GreaterThanBlock models; [Shared] makes the composition
    /// container reuse one instance.
    /// </summary>
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GreaterThanBlockViewModel), typeof(GreaterThanBlock))]
    public class GreaterThanBlockViewModel: NumericOperationBlockViewModel<GreaterThanBlock>
    {
        /// <summary>
        /// Used by the container; the model is then null.
        /// </summary>
        public GreaterThanBlockViewModel() : this(null) { }
        public GreaterThanBlockViewModel(GreaterThanBlock model) : base(model) { }
    }
}
