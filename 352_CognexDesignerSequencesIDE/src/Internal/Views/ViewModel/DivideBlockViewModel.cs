/*
 * Registers the view model for DivideBlock models; [Shared] makes the composition container reuse
 * one instance.
 */
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{

    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DivideBlockViewModel), typeof(DivideBlock))]
    public class DivideBlockViewModel : NumericLogicBlockViewModel<DivideBlock>
    {
        /// <summary>
        /// Used by the container; the resulting view model has a null model.
        /// </summary>
        public DivideBlockViewModel() : this(null) { }
        public DivideBlockViewModel(DivideBlock model) : base(model) { }
    }
}
