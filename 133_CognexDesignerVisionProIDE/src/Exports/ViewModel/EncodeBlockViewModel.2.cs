/*
 * Exports a shared view model for EncodeBlock, built on the communication block view model. The
 * parameterless constructor passes a null model so composition can create it without one.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(EncodeBlockViewModel), typeof(EncodeBlock))]
    public class EncodeBlockViewModel : CommunicationBlockViewModel<EncodeBlock>
    {
        public EncodeBlockViewModel() : this(null)
        {
        }

        public EncodeBlockViewModel(EncodeBlock model) : base(model)
        {
        }
    }
}
