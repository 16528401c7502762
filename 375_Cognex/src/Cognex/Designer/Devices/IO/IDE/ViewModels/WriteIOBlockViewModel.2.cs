/*
 * Registers a shared view model for WriteIOBlock whose behavior all comes from
 * CommunicationBlockViewModel. The parameterless constructor passes a null model to the base
 * class.
 */
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(WriteIOBlockViewModel), typeof(WriteIOBlock))]
    public class WriteIOBlockViewModel : CommunicationBlockViewModel<WriteIOBlock>
    {
        public WriteIOBlockViewModel() : this(null) { }

        public WriteIOBlockViewModel(WriteIOBlock model) : base(model) { }
    }
}
