using Cognex.Designer.Modbus.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    /// <summary>
    /// The view model of a Modbus client block.
    /// </summary>
    [ExportAsBlockViewModel(typeof(Sequences.IDE.Internal.Views.ViewModel.IBlockViewModel), typeof(ModbusClientBlockViewModel), typeof(ModbusClientBlock))]
    [Shared]
    public class ModbusClientBlockViewModel : CommunicationBlockViewModel<ModbusClientBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusClientBlockViewModel"/> class.
        /// </summary>
        public ModbusClientBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusClientBlockViewModel"/> class.
        /// </summary>
        /// <param name="model">A <see cref="ModbusClientBlock"/> representing the view model for the block.</param>
        public ModbusClientBlockViewModel(ModbusClientBlock model)
            : base(model)
        {
        }
    }
}
