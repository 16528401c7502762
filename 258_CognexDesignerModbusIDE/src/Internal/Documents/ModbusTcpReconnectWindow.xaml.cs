/*
 * A WPF window for a Modbus server's or client's TCP reconnect settings: each constructor loads
 * the XAML, wraps the given model in a new view model and binds it as DataContext, so controls
 * edit that view model.
 */
using System.Windows;
using Cognex.Designer.Modbus.IDE.Internal.ViewModels;
using Cognex.Designer.Modbus.Internal.Devices;

namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    public partial class ModbusTcpReconnectWindow : Window
    {
        #region Non-DI Constructor

        public ModbusTcpReconnectWindow(ModbusServer model)
        {
            InitializeComponent();
            _viewModel = new ModbusTcpReconnectWindowViewModel(model);
            DataContext = _viewModel;
        }

        public ModbusTcpReconnectWindow(ModbusClient model)
        {
            InitializeComponent();
            _viewModel = new ModbusTcpReconnectWindowViewModel(model);
            DataContext = _viewModel;
        }
        #endregion

        /// <summary>
        /// Returns the same instance used as DataContext, so values edited through the window's
        /// bindings can be read here.
        /// </summary>
        public ModbusTcpReconnectWindowViewModel Settings => _viewModel;

        private readonly ModbusTcpReconnectWindowViewModel _viewModel;
    }
}
