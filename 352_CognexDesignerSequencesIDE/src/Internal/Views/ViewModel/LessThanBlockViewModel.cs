using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Registers the view model for LessThanBlock models; [Shared] makes the composition container
    /// reuse one instance.
    /// </summary>
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(LessThanBlockViewModel), typeof(LessThanBlock))]
    public class LessThanBlockViewModel: NumericOperationBlockViewModel<LessThanBlock>
    {
        /// <summary>
        /// Used by the container; the model is then null.
        /// </summary>
        public LessThanBlockViewModel() : this(null) { }
        public LessThanBlockViewModel(LessThanBlock model) : base(model) { }
    }
}
