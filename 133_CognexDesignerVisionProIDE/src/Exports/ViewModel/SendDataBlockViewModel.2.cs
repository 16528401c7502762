/*
 * Exports a shared view model for SendDataBlock, built on the communication block view model. The
 * parameterless constructor passes a null model so composition can create it without one.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SendDataBlockViewModel), typeof(SendDataBlock))]
    public class SendDataBlockViewModel : CommunicationBlockViewModel<SendDataBlock>
    {
        public SendDataBlockViewModel() : this(null)
        {
        }

        public SendDataBlockViewModel(SendDataBlock model) : base(model)
        {
        }
    }
}
