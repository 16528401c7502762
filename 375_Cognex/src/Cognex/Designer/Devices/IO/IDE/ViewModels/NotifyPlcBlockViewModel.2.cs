/*
 * Block view model for NotifyPlcBlock, exported for composition under IBlockViewModel, its own
 * type and the block type as one shared instance; the parameterless constructor passes a null
 * model to the base.
 */
using System;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Devices.IO.Blocks;
namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
  [ExportAsBlockViewModel(new Type[] {
    typeof(IBlockViewModel),
    typeof(NotifyPlcBlockViewModel),
    typeof(NotifyPlcBlock)})]
  [Shared]
  public class NotifyPlcBlockViewModel : CommunicationBlockViewModel<NotifyPlcBlock>
  {
    public NotifyPlcBlockViewModel() : this((NotifyPlcBlock)null)
    { }
    public NotifyPlcBlockViewModel(NotifyPlcBlock model) : base(model)
    {
    }
  }
}
