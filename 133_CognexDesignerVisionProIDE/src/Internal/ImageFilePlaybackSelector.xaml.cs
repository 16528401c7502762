/*
 * Shows a modal window for picking an image file or a folder as a playback source, and hands the
 * chosen path back through ImageSource when the user accepts. The constructor attaches the Loaded
 * and button handlers. On load, the incoming ImageSource is converted to an absolute path and
 * shown in the text box, so callers should set ImageSource before showing the window. Both browse
 * buttons open in the current source's folder, or in the saved image directory, and update that
 * saved directory after a choice.
 */
using Cognex.Designer.Core;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Interaction logic for ImageFilePlaybackSelector.xaml
    /// </summary>
    internal partial class ImageFilePlaybackSelector : Window
    {
        private readonly IEnvironmentPathConverter _pathConverter;
        /// <summary>
        /// Guards against attaching the handlers twice, which would make each click run its handler
        /// more than once.
        /// </summary>
        private bool _initialized;
        private string _imageSource;

        public ImageFilePlaybackSelector(IEnvironmentPathConverter pathConverter)
        {
            InitializeComponent();
            _pathConverter = pathConverter;
            AttachEvents();
        }

        public string ImageSource
        {
            get { return _imageSource; }
            set { _imageSource = value; }
        }

        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            // Stores the text box contents as they are, which is the absolute path shown on load
            // or picked, not the original symbolic form.
            ImageSource = txtFileName.Text;
            // Setting DialogResult closes the window and makes ShowDialog return true.
            DialogResult = true;
        }

        private void Choose_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Filter = StringResources.ImageFilter;
            fileDialog.InitialDirectory = GetCurrentImageDirectory();

            var result = fileDialog.ShowDialog();
            if (result == true)
            {
                txtFileName.Text = fileDialog.FileName;
                // Remembers the folder containing the picked file, not the file itself.
                VProEnivronmentSettings.ImageDirectory = Path.GetDirectoryName(fileDialog.FileName);
            }

        }

        private void ChooseFolder_Click(object sender, RoutedEventArgs e)
        {
            var folderBrowserDialog = new CommonOpenFileDialog();
            folderBrowserDialog.IsFolderPicker = true;
            folderBrowserDialog.InitialDirectory = GetCurrentImageDirectory();
            var result = folderBrowserDialog.ShowDialog();
            if (result == CommonFileDialogResult.Ok)
            {
                txtFileName.Text = folderBrowserDialog.FileName;

                // Update the default image directory
                VProEnivronmentSettings.ImageDirectory = folderBrowserDialog.FileName;
            }
        }

        private string GetCurrentImageDirectory()
        {
            // Any failure to convert or parse the path is ignored, so the method falls back to the
            // saved directory.
            try
            {
                if (!string.IsNullOrEmpty(ImageSource))
                {
                    var directory = Path.GetDirectoryName(_pathConverter.ConvertToAbsoluteFilePath(ImageSource));
                    if (Directory.Exists(directory)) return directory;
                }
            }
            catch (System.Exception)
            {
            }

            return VProEnivronmentSettings.ImageDirectory;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Try to resolve the symbolic path

            txtFileName.Text = _pathConverter.ConvertToAbsoluteFilePath(ImageSource);
        }

        private void AttachEvents()
        {
            if (!_initialized)
            {
                this.Loaded += Window_Loaded;
                btnAccept.Click += Accept_Click;
                btnChooseFile.Click += Choose_Click;
                btnChooseFolder.Click += ChooseFolder_Click;

                _initialized = true;
            }
        }
    }
}
