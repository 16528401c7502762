/*
 * Declares the window that shows a FactoryProtocolsViewModel. Its static constructor runs once,
 * before the first instance is created: it sets the Xceed toolkit license key, then assigns fixed
 * strings to the window's Aid members.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows;

    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Launcher.Controls.ViewModels;

    using Xceed.Wpf.Toolkit;

    /// <summary>
    /// Interaction logic for FactoryProtocolWindow.
    /// </summary>
    public partial class FactoryProtocolWindow : BaseViewModelWindow, IViewFor<FactoryProtocolsViewModel>
    {
        static FactoryProtocolWindow()
        {
            // Runs before any FactoryProtocolWindow exists, so the toolkit's license key is in
            // place before any of this window's UI is built.
            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
#pragma warning disable SA1201 // Elements should appear in the correct order
            RestartDeviceAid = "RestartThisDeviceIfCognexProtocol";
            MainWindowAid = "MainWindowAid";
            RestartWarningAid = "RestartWarningAid";
            DescriptionTextAid = "InformationAid";
            ModbusMaxConnectionAid = "ModbusMaxConnectionAid";
            // Some values differ from their member names; for example, ProtocolSelectAid receives
            // "SelectProtocolAid".
            ProtocolSelectAid = "SelectProtocolAid";
            ModbusIdleTimeoutAid = "ModbusIdleTimeoutAid";
#pragma warning restore SA1201 // Elements should appear in the correct order
        }
    }
}
