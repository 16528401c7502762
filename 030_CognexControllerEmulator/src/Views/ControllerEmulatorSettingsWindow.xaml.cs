using System.Windows;
using Cognex.Controller.Emulator.Properties;

namespace Cognex.Controller.Emulator.Views
{ 
    /// <summary>
    /// Interaction logic for ControllerEmulatorSettingsWindow.xaml
    /// </summary>
    public partial class ControllerEmulatorSettingsWindow
    {
        private readonly string _settingsFolder;

        private readonly IEmulatorSettings _emulatorSettings;

        public ControllerEmulatorSettingsWindow()
            : this(null, null)
        {}

        public ControllerEmulatorSettingsWindow(
            string settingsFolder,
            IEmulatorSettings emulatorSettings)
        {
            _settingsFolder = settingsFolder;
            _emulatorSettings = emulatorSettings;
            InitializeComponent();
            // Puts the control built by the settings object into the dialog's content area.
            ContentControl.Content = emulatorSettings.CreateConfigWindow();
        }

        public string SettingsName
        {
            get { return _emulatorSettings.EmulatorConfiguration.Name; }
        }

        private void ControllerEmulatorSettingsWindow_OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            var createConfiguration = true;

            // Short-circuit order means the prompt appears only when the file exists and the name
            // is not the reserved one.
            if ((System.IO.File.Exists(System.IO.Path.Combine(_settingsFolder, SettingsName + ".json")))
                && ((SettingsName != "__autogenconfig__")) &&
                (MessageBox.Show(Properties.Resources.SettingsNameAlreadyExists,
                    Properties.Resources.ExistingSettingsDialogTitle,
                    MessageBoxButton.YesNo) == MessageBoxResult.No))
            {
                createConfiguration = false;
            }

            if (createConfiguration)
            {
                // Setting DialogResult to true closes a window shown with ShowDialog and makes
                // ShowDialog return true.
                DialogResult = true;
            }
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
