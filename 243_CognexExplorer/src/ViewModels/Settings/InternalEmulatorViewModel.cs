using System.Windows.Input;

using Cognex.Explorer.Common.Emulator;
using Cognex.Explorer.Emulators;
using Cognex.Explorer.Internal;
using Cognex.Explorer.ViewModels;
using Cognex.Explorer.XProcess;

namespace Cognex.Explorer.ViewModels.Settings
{
    /// <summary>
    ///     A class to encapsulate an emulator and perform any window level hosting operations.
    /// </summary>
    internal class InternalEmulatorViewModel
    {
        /// <summary>
        ///     Container for windows created via COM exports from functions like
        ///     <see cref="IVideoCapture.CreateConfigurationControl" />
        /// </summary>
        private readonly EmulatorWindowHost _emulatorWindowHost;

        /// <summary>
        ///     Internal emulator with additional API like <see cref="IInternalEmulator.StopEmulator" />
        /// </summary>
        private readonly IInternalEmulator _emulator;

        /// <summary>
        ///     Command to launch the configuration UI.
        /// </summary>
        private ICommand _configureCommand;

        /// <summary>
        ///     The caption for the row in the table in the settings page.
        /// </summary>
        private string _caption;

        /// <summary>
        ///     Create a new instance of an <see cref="InternalEmulatorViewModel" />.
        /// </summary>
        /// <param name="emulator">An emulator.</param>
        /// <param name="emulatorWindowHost">The emulator window host.</param>
        public InternalEmulatorViewModel(IInternalEmulator emulator, EmulatorWindowHost emulatorWindowHost)
        {
            _emulatorWindowHost = emulatorWindowHost;
            _emulator = emulator;

            Caption = emulator.Info.Name;
        }

        /// <summary>
        ///     The <see cref="IInternalEmulator" />.
        /// </summary>
        public IInternalEmulator Emulator => _emulator;

        /// <summary>
        ///     The caption to be used in the List in the settings page.
        /// </summary>
        public string Caption
        {
            get => _caption;
            private set => _caption = value;
        }

        /// <summary>
        ///     Command to launch the configuration UI.
        /// </summary>
        public ICommand Configure
        {
            get
            {
                // The command is created on first access and reused after that, so every binding
                // shares one instance.
                return _configureCommand ?? (_configureCommand = new RelayCommand<object>(o =>
                {
                    // The host window stays disabled until the emulator reports its configuration
                    // window closed; the close handler is what enables it again, so nothing else
                    // does.
                    XProcess.Win32.EnableWindow(_emulatorWindowHost.WindowHandle, false);
                    var s = Emulator;
                    if (s != null)
                    {
                        s.OpenConfiguration(Properties.Resources.FaceMaskGN251);
                    }

                    if (Emulator != null)
                    {
                        // The handler is attached after OpenConfiguration returns. If the window
                        // closed during that call, the event was missed and the host stays
                        // disabled. The handler removes itself, so each open adds at most one live
                        // subscription.
                        Emulator.ConfigurationWindowClosed += Emulator_ConfigurationWindowClosed;
                    }
                }));
            }
        }

        /// <summary>
        ///     Event handler for when an emulator exposed to COM completes its configuration.
        /// </summary>
        /// <param name="result">A string (encoded as XML) that contains the configuration result.</param>
        private void Emulator_ConfigurationWindowClosed(string result)
        {
            // The emulator is stopped before the handler is removed and before input returns to
            // the host window. The result string is not read here.
            Emulator.StopEmulator();

            Emulator.ConfigurationWindowClosed -= Emulator_ConfigurationWindowClosed;

            XProcess.Win32.EnableWindow(_emulatorWindowHost.WindowHandle, true);
        }
    }
}
