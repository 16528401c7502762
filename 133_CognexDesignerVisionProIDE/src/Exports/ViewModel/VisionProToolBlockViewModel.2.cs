/*
 * Exports a shared tool block view model for VisionProToolBlock. The parameterless constructor
 * passes a null model so composition can create it without one.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(VisionProToolBlockViewModel), typeof(VisionProToolBlock))]
    public class VisionProToolBlockViewModel : ToolBlockViewModel<VisionProToolBlock>
    {
        public VisionProToolBlockViewModel() : this(null)
        {
        }

        public VisionProToolBlockViewModel(VisionProToolBlock model) : base(model)
        {
        }
    }
}
