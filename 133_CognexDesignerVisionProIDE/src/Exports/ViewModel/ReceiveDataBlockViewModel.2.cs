/*
 * Exports a shared view model for ReceiveDataBlock, built on the communication block view model.
 * The parameterless constructor passes a null model so composition can create it without one.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ReceiveDataBlockViewModel), typeof(ReceiveDataBlock))]
    public class ReceiveDataBlockViewModel : CommunicationBlockViewModel<ReceiveDataBlock>
    {
        public ReceiveDataBlockViewModel() : this(null)
        {
        }

        public ReceiveDataBlockViewModel(ReceiveDataBlock model) : base(model)
        {
        }
    }
}
