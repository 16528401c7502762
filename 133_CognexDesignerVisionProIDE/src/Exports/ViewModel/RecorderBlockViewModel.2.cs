/*
 * Exports a shared view model for RecorderBlock, built on the data storage block view model. The
 * parameterless constructor passes a null model so composition can create it without one.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(RecorderBlockViewModel), typeof(RecorderBlock))]
    public class RecorderBlockViewModel : DataStorageBlockViewModel<RecorderBlock>
    {
        public RecorderBlockViewModel() : this(null)
        {
        }

        public RecorderBlockViewModel(RecorderBlock model) : base(model)
        {
        }
    }
}
