/*
 * Exports a shared view model for GetByIndexBlock, built on the data-manipulation block view
 * model. The parameterless constructor passes a null model so composition can create it without
 * one.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GetByIndexBlockViewModel), typeof(GetByIndexBlock))]
    public class GetByIndexBlockViewModel : DataManipulationBlockViewModel<GetByIndexBlock>
    {
        public GetByIndexBlockViewModel() : this(null)
        {
        }

        public GetByIndexBlockViewModel(GetByIndexBlock model) : base(model)
        {
        }
    }
}
