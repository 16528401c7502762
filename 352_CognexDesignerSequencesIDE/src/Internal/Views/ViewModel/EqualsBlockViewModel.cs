/*
 * Registers the view model for EqualsBlock models; [Shared] makes the composition container reuse
 * one instance.
 */
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(EqualsBlockViewModel), typeof(EqualsBlock))]
    public class EqualsBlockViewModel : NumericOperationBlockViewModel<EqualsBlock>
    {
        /// <summary>
        /// Used by the container; the resulting view model has a null model.
        /// </summary>
        public EqualsBlockViewModel() : this(null) { }
        public EqualsBlockViewModel(EqualsBlock model) : base(model) { }
    }
}
