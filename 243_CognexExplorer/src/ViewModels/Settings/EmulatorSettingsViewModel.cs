/*
 * Lets the user choose which emulator runs and starts automatically. EmulatorList entries that
 * wrap an emulator are scanned: a running one becomes the selection, and with no selection any
 * process under either Explorer process name is killed. Confirming through OkCommand stops each
 * running listed emulator, then stores the selected one as autostarting, starts it and refreshes
 * the target browser.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Cognex.Explorer.Common.Emulator;
using Cognex.Explorer.Emulators;
using Cognex.Explorer.XProcess;

namespace Cognex.Explorer.ViewModels.Settings
{
    internal class EmulatorSettingsViewModel : ViewModelBase, IEmulatorSettingsViewModel, ISettingsViewModel
    {
        private readonly IEmulatorManager _emulatorManager;
        private readonly ITargetBrowserViewModel _targetBrowser;

        private ICommand _okCommand;

        #region ISettingsViewModel

        public System.Action CloseAction { get; set; }

        /// <summary>
        /// When several listed emulators are running, the last one in list order ends up selected,
        /// because each match overwrites SelectedEmulator.
        /// </summary>
        private void UpdateEmulatorWithSameName()
        {
            foreach (var emulator in EmulatorList)
            {
                if (emulator.Emulator == null)
                {
                    continue;
                }
                if (emulator.Emulator.IsRunning)
                {
                    SelectedEmulator = emulator;
                }
            }

            // The kill step is skipped when a selection already existed before the scan, even if
            // no listed emulator is running now.
            if (SelectedEmulator == null)
            {
                StopEmulatorHavingSameName();
            }
        }

        private static void StopEmulatorHavingSameName()
        {
            foreach (var emulator in Process.GetProcessesByName(Constants.Explorer6Name)
                                            .Union(Process.GetProcessesByName(Constants.Explorer5Name)))
            {
                try
                {
                    // Kill raises Win32Exception when the process cannot be terminated, for
                    // example when access is denied; such a process is left running and the loop
                    // moves on.
                    emulator.Kill();
                }
                catch (Win32Exception)
                {
                }
            }
        }

        /// <summary>
        ///     List of emulators
        /// </summary>
        public List<InternalEmulatorViewModel> EmulatorList { get; }

        /// <summary>
        ///     Sets or gets the selected emulator model object
        /// </summary>
        public InternalEmulatorViewModel SelectedEmulator { get; set; }

        public string DisplayName => Strings.EmulatorSettingsDisplayName;

        public void Save()
        {
        }

        public void Cancel()
        {
        }

        public void OkClicked(object obj)
        {
            // Stopping every running emulator first leaves at most the selected one running after
            // OK.
            foreach (var emulator in EmulatorList)
            {
                if (emulator.Emulator == null)
                {
                    continue;
                }
                if (emulator.Emulator.IsRunning)
                {
                    emulator.Emulator.StopEmulator();
                }
            }

            // With nothing selected, OK only stops emulators and saves no autostart choice.
            if (SelectedEmulator == null || SelectedEmulator.Emulator == null)
            {
                return;
            }

            _emulatorManager.SaveAutostartingEmulator(SelectedEmulator.Emulator, true);
            SelectedEmulator?.Emulator?.Start("");
            // Executing Refresh with a null parameter updates the target browser after the
            // selected emulator has been started.
            _targetBrowser.Refresh.Execute(null);
        }

        public ICommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand<object>(OkClicked));

        #endregion
    }
}
