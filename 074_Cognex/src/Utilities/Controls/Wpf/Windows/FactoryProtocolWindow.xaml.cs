/*
 * Ties the factory-protocols window to FactoryProtocolsViewModel through IViewFor. Its static
 * constructor fills the window's static Aid values from StringResources entries. There is one
 * entry for each area: main window, description, protocol selection, restart warning, restart
 * button, and the two Modbus settings.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Foundations.Wpf;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Mvvm.Wpf.Controls;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Sdk;

    /// <summary>
    /// Interaction logic for FactoryProtocolWindow.xaml
    /// </summary>
    public partial class FactoryProtocolWindow : BaseViewModelWindow, IViewFor<FactoryProtocolsViewModel>
    {        
        /// <inheritdoc />
        static FactoryProtocolWindow() 
        {
            // The static constructor runs once per type, before any instance is created or static
            // member is used, so every window of this type sees these values already set.
            MainWindowAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowMainWindow;
            DescriptionTextAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowFactoryProtocolsDescriptionLabel;
            ProtocolSelectAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowProtocolSelectLabel;
            RestartWarningAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowMessageText;
            RestartDeviceAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowRestartDeviceButton;
            ModbusIdleTimeoutAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowModbusIdleTimeoutLabel;
            ModbusMaxConnectionAid = StringResources.CognexUtilityHMIFactoryProtocolsWindowModbusMaximumConnectionsLabel;
        }
    }
}
