/*
 * Lets a file path be edited either by typing in a text box or by picking a file through an
 * open-file dialog. Value is a dependency property, and every change to it is copied into the text
 * box. Typing copies the text back into Value, and m_settingTextBoxText keeps that round trip from
 * looping. The browse button starts the dialog in a folder taken from the current Value, and
 * applies Filter and CheckPathExists on each click.
 */
namespace Cognex.Designer.IDE.Controls.Internal
{
    using Cognex.Designer.Core;

    using Microsoft.Win32;

    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;

    public partial class FilePathEditControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(string),
                typeof(FilePathEditControl),
                new FrameworkPropertyMetadata(
                    (object)null,
                    FrameworkPropertyMetadataOptions.None,
                    (PropertyChangedCallback)delegate(DependencyObject o, DependencyPropertyChangedEventArgs args)
                    {
                        ((FilePathEditControl)o).OnValuePropertyChanged();
                    }));

        /// <summary>
        /// True only while OnValuePropertyChanged writes the text box, so the TextChanged handler
        /// skips writing the same text back into Value.
        /// </summary>
        private bool m_settingTextBoxText;
        private bool m_checkPathExists;
        private string m_filter;

        public FilePathEditControl()
        {
            this.InitializeComponent();
        }

        public bool CheckPathExists
        {
            get { return this.m_checkPathExists; }
            set { this.m_checkPathExists = value; }
        }

        public string Filter
        {
            get { return this.m_filter; }
            set { this.m_filter = value; }
        }

        public string Value
        {
            get { return (string)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        private void OnButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (this.Value != null)
            {
                // Any failure in locating the converter or resolving the path is swallowed, so the
                // dialog keeps its default starting folder.
                try
                {
                    var fullFilePath = Cognex.ServiceLocator.Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(this.Value);
                    // A directory value opens the dialog inside it; a file value such as
                    // C:\data\a.txt opens it in C:\data.
                    if (Directory.Exists(fullFilePath))
                    {
                        openFileDialog.InitialDirectory = fullFilePath;
                    }
                    else
                    {
                        var fileInfo = new FileInfo(fullFilePath);
                        openFileDialog.InitialDirectory = fileInfo.DirectoryName;
                    }
                }
                catch(System.Exception)
                {
                }
            }

            openFileDialog.Filter = this.Filter;
            openFileDialog.CheckPathExists = this.CheckPathExists;
            // The one flag drives both checks, so enabling it also requires the chosen file to
            // exist.
            openFileDialog.CheckFileExists = this.CheckPathExists;

            System.Nullable<bool> result = openFileDialog.ShowDialog();
            // A cancelled dialog returns false or null, leaving Value unchanged.
            if (result == true)
            {
                // Setting Value raises the change callback, which shows the chosen path in the
                // text box.
                this.Value = openFileDialog.FileName;
            }
        }

        private void OnTxtFilePath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.m_settingTextBoxText)
            {
                return;
            }

            this.Value = this.TxtFilepath.Text;
        }

        private void OnValuePropertyChanged()
        {
            this.m_settingTextBoxText = true;
            this.TxtFilepath.Text = this.Value;
            this.m_settingTextBoxText = false;
        }
    }
}
