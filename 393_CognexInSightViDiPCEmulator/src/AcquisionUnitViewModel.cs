/*
 * Wraps one camera's emulation settings object for data binding. Most properties read and write
 * straight through to that object and raise a change notification only when the value actually
 * differs. Width and height are the exception: they live in their own fields, parsed once from the
 * "WxH" resolution string, and changing either one rewrites the resolution string. A command opens
 * a directory-picker dialog through Broadcast and stores the chosen path back into the settings.
 */
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Mvvm;
using Cognex.Platform;
using System.Threading.Tasks;

namespace Cognex.InSight.ViDi.PC.Emulator
{
    public class AcquisionUnitViewModel : StandaloneViewModel
    {
        readonly CamEmulation _cameraEmulation;
        private int _width = 640;
        private int _height = 480;

        public AcquisionUnitViewModel(CamEmulation emuSettings)
        {
            _cameraEmulation = emuSettings;
            // Both this line and the next assign the settings' own current value, so the setters
            // return early and raise no notification.
            IsEnabled = emuSettings.Enabled;
            Resolution = emuSettings.Resolution;
            string[] splits = emuSettings.Resolution.Split('x');
            // Anything other than exactly one 'x' keeps the 640x480 defaults.
            if (splits.Length == 2)
            {
                // TryParse overwrites _width even when parsing fails, so the ternary restores 640.
                // For "800x600" this gives width 800, and an unparseable width part gives 640.
                _width = int.TryParse(splits[0].JustTheNumber(), out _width) ? _width : 640;
                _height = int.TryParse(splits[1].JustTheNumber(), out _height) ? _height : 480;
            }
            // Going through the setter writes the backslash form back into the settings object. It
            // notifies only when a forward slash was actually replaced.
            Directory = emuSettings.Directory.Replace('/', '\\');

            SelectFolderCmd = new AsyncDelegateCommand(OnSelectDirectory);
        }

        //IS ENABLED FLAG
        public bool IsEnabled
        {
            get { return _cameraEmulation.Enabled; }
            set
            {
                if (_cameraEmulation.Enabled == value)
                    return;

                _cameraEmulation.Enabled = value;
                FirePropertyChanged(nameof(IsEnabled));
            }
        }

        public string Id => _cameraEmulation.CamSlot;

        public string Resolution
        {
            get { return _cameraEmulation.Resolution; }
            set
            {
                // Assigning the same value does nothing.
                if (_cameraEmulation.Resolution == value)
                    return;

                _cameraEmulation.Resolution = value;
                FirePropertyChanged(nameof(Resolution));
            }
        }

        public int Width
        {
            get { return _width; }
            set
            {
                // The resolution string is rebuilt only when SetField reports a change. Setting
                // Resolution directly does not re-parse it, so these fields can drift from it.
                if (SetField(ref _width, value, nameof(Width)))
                {
                    // This rebuilds the string from both fields, so changing only the width of
                    // "800x600" to 1024 gives "1024x600". It goes through the Resolution setter.
                    Resolution = $"{_width}x{_height}";
                }
            }
        }

        public int Height
        {
            get { return _height; }
            set
            {
                if (SetField(ref _height, value, nameof(Height)))
                {
                    Resolution = $"{_width}x{_height}";
                }
            }
        }

        public bool IsResolutionChangeSupported => _cameraEmulation.IsResolutionChangeSupported;

        public string Directory
        {
            get { return _cameraEmulation.Directory; }
            set
            {
                if (_cameraEmulation.Directory == value)
                    return;

                _cameraEmulation.Directory = value;
                FirePropertyChanged(nameof(Directory));
            }
        }

        public AsyncDelegateCommand SelectFolderCmd { get; }

        private async Task OnSelectDirectory()
        {
            // The picker starts at the directory currently configured for this camera.
            SelectDirectoryViewModel selectDirVM = new SelectDirectoryViewModel()
            {
                Message = string.Format(Properties.Resources.SelectDirectory, Id),
                Heading = "Cognex In-Sight ViDi PC",
                DefaultDirectory = _cameraEmulation.Directory,
            };

            var result = await Broadcast(selectDirVM);
            // The directory is replaced only when the dialog result is true. Otherwise the current
            // path stays.
            if (result)
                Directory = selectDirVM.SelectedDirectory;
        }
    }
}
