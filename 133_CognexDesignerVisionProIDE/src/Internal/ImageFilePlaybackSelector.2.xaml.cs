/*
 * Lets the user pick an image file or a folder as a playback source. The caller sets ImageSource
 * before showing the window, and on load it appears in the text box as an absolute path. Each
 * picker starts in the folder of the current source, or else in the last used image directory. A
 * pick updates both the text box and that shared setting. Accept copies the text box back into
 * ImageSource and closes with a true result.
 */
using System;
using System.IO;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.VisionPro.CommCard;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
	internal partial class ImageFilePlaybackSelector : Window
	{
        readonly IEnvironmentPathConverter pathConverter;
        bool isInitialized;

        public ImageFilePlaybackSelector(IEnvironmentPathConverter pathConverter)
        {
            this.pathConverter = pathConverter;
            this.InitializeComponent();
            this.InitializeBehavior();
        }

        public string ImageSource
        {
            get;
            set;
        }

        void OnAccept(object sender, RoutedEventArgs e)
        {
            // The text is stored as shown, usually an absolute path, without converting it back
            // through the path converter.
            this.ImageSource = this.txtFileName.Text;
            // Setting DialogResult closes the window when it was opened with ShowDialog.
            base.DialogResult = true;
        }

        void OnChooseFileClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = this.GetInitialDirectory();
            openFileDialog.Filter = Strings.ImageFilePlaybackFilter;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == true)
            {
                this.txtFileName.Text = openFileDialog.FileName;
                // Remembers the chosen file's folder so the next picker opens there.
                VProEnivronmentSettings.ImageDirectory = Path.GetDirectoryName(openFileDialog.FileName);
            }
        }

        void OnChooseFolderClick(object sender, RoutedEventArgs e)
        {
            CommonOpenFileDialog commonOpenFileDialog = new CommonOpenFileDialog();

            commonOpenFileDialog.IsFolderPicker = true;
            commonOpenFileDialog.InitialDirectory = this.GetInitialDirectory();

            if (commonOpenFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                this.txtFileName.Text = commonOpenFileDialog.FileName;
                // For a folder pick, the folder itself becomes the remembered directory.
                VProEnivronmentSettings.ImageDirectory = commonOpenFileDialog.FileName;
            }
        }

        /// <summary>
        /// Reads ImageSource, not the text box: "C:\Images\a.bmp" gives "C:\Images" if that folder
        /// exists. A missing folder or any exception, such as an invalid path, falls back to the
        /// stored setting.
        /// </summary>
        string GetInitialDirectory()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.ImageSource))
                {
                    string directoryName = Path.GetDirectoryName(this.pathConverter.ConvertToAbsoluteFilePath(this.ImageSource));
                    if (Directory.Exists(directoryName))
                    {
                        return directoryName;
                    }
                }
            }
            catch (Exception)
            {
            }
            return VProEnivronmentSettings.ImageDirectory;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.txtFileName.Text = this.pathConverter.ConvertToAbsoluteFilePath(this.ImageSource);
        }

        void InitializeBehavior()
        {
            // Guards against subscribing the handlers twice, which would run each of them twice
            // per event.
            if (!this.isInitialized)
            {
                this.isInitialized = true;
                this.Loaded += this.OnLoaded;
                this.btnAccept.Click += this.OnAccept;
                this.btnChooseFile.Click += this.OnChooseFileClick;
                this.btnChooseFolder.Click += this.OnChooseFolderClick;
            }
        }
    }
}
