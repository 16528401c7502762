/*
 * Registers a shared view model for ModbusClientBlock, with all its behaviour taken from
 * CommunicationBlockViewModel; the parameterless constructor passes a null model to the base.
 */
using System.Composition;
using Cognex.Designer.Modbus.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
  [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ModbusClientBlockViewModel), typeof(ModbusClientBlock))]
  public class ModbusClientBlockViewModel : CommunicationBlockViewModel<ModbusClientBlock>
  {
    public ModbusClientBlockViewModel() : this(null)
    {
    }

    public ModbusClientBlockViewModel(ModbusClientBlock model) : base(model)
    {
    }
  }
}
