/*
 * Supplies the context menu entry for emulator configuration: its header text and an open command
 * that is the base class's ConfigureEmulator command. Configuring opens the emulator settings
 * window as a modal dialog owned by the main window.
 */
using System.Windows;
using Cognex.Explorer.Emulators;
using Cognex.Explorer.Views.Settings;

namespace Cognex.Explorer.ViewModels.Emulators
{
    internal class EmulatorSettingsContextMenuViewModel : EmulatorViewModelBase
    {
        private readonly Cognex.Explorer.Emulators.IEmulatorManager _emulatorManager;
        private readonly ITargetBrowserViewModel _targetBrowserModel;
        private readonly MainWindow _mainWindow;

        public string HeaderText => Strings.EmulatorConfiguration;

        public System.Windows.Input.ICommand OpenCommand => ConfigureEmulator;

        /// <summary>
        /// The stopProcess flag is not used here.
        /// </summary>
        protected override void OnConfigureEmulator(bool stopProcess)
        {
            // Create and display the emulator configuration dialog.
            var document = new EmulatorSettingsWindow(_emulatorManager, _targetBrowserModel)
            {
                Owner = _mainWindow
            };

            document.ShowDialog();
        }
    }
}
