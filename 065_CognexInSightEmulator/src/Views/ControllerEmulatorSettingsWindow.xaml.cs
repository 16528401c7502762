/*
 * A WPF dialog edits an emulator configuration through a view model and hands the result back to
 * its caller. The constructor uses the emulator's default configuration when none is given and
 * binds a new view model as the data context. After the dialog closes, the caller reads
 * EmulatorConfiguration, rebuilt from the view model's current state, and SettingsName. OK asks
 * before overwriting an existing settings file, and Cancel closes with a false result.
 */
using System.IO;
using System.Linq;
using System.Windows;
using Cognex.InSight.Emulator.ViewModels;

namespace Cognex.InSight.Emulator.Views
{
    /// <summary>
    /// Interaction logic for ControllerEmulatorSettingsWindow.xaml
    /// </summary>
    public partial class ControllerEmulatorSettingsWindow
    {
        /// <summary>
        /// Folder searched for existing settings files; when null, as from the parameterless
        /// constructor, the overwrite prompt is skipped.
        /// </summary>
        private readonly string _settingsFolder;
        private ControllerEmulatorSettingsViewModel _viewModel;

        public ControllerEmulatorSettingsWindow():
            this(null)
        {

        }

        public ControllerEmulatorSettingsWindow(string settingsFolder ,EmulatorConfiguration configuration = null)
        {
            _settingsFolder = settingsFolder;
            InitializeComponent();

            if (configuration == null)
            {
                configuration = VisionControllerEmulator.DefaultConfiguration;
            }

            DataContext = _viewModel = new ControllerEmulatorSettingsViewModel(configuration);

        }

        public object EmulatorConfiguration
        {
            get
            {
                var configuration = new EmulatorConfiguration();
                configuration.IsEnabled = _viewModel.IsEmulatorEnabled;
                configuration.Cameras = new System.Collections.Generic.List<EmulatorCameraSettings>();
                // Cameras are added in SequentialNumber order, so the output list follows that
                // number rather than the view model's collection order.
                foreach (EmulatorCameraSettingsViewModel camera in from c in _viewModel.Cameras
                                                                   orderby c.SequentialNumber
                                                                   select c)
                {
                    configuration.Cameras.Add(new EmulatorCameraSettings()
                    {
                        Model = camera.CameraType,
                        ImageDatabase = camera.ImageSource,
                    });

                }

                return configuration;
            }
        }

        public string SettingsName
        {
            get
            {
                return _viewModel?.SettingsName;
            }
        }
        private void ControllerEmulatorSettingsWindow_OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            bool closeSender = true;
            // The file checked is the settings name plus ".json"; the name "__autogenconfig__"
            // never triggers the prompt, even if its file exists.
            if (_settingsFolder != null && File.Exists(Path.Combine(_settingsFolder, SettingsName + ".json")) && SettingsName != "__autogenconfig__")
            {
                var result = MessageBox.Show("A setting with a same name already exists. Are you sure you want to override it?", "Existing setting", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.No)
                {
                    // Leaving DialogResult unset keeps the dialog open so the user can choose
                    // another name.
                    closeSender = false;
                }
            }

            if(closeSender)
                DialogResult = true;
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Reports a false result to the caller of ShowDialog.
            DialogResult = false;
            Close();
        }
    }
}
