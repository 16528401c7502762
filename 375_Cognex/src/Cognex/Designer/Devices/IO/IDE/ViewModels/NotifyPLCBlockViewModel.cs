/*
 * Registers a shared view model for NotifyPlcBlock that adds nothing to
 * CommunicationBlockViewModel; the parameterless constructor passes a null model to the base.
 */
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NotifyPlcBlockViewModel), typeof(NotifyPlcBlock))]
    [Shared]
    public class NotifyPlcBlockViewModel : CommunicationBlockViewModel<NotifyPlcBlock>
    {
        public NotifyPlcBlockViewModel() : this(null)
        {
        }

        public NotifyPlcBlockViewModel(NotifyPlcBlock model) : base(model)
        {
        }
    }
}
