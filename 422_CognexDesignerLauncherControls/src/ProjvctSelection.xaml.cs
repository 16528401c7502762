/*
 * A WPF dialog that collects a project name and a folder path, checks both when the confirm button
 * is clicked, and reports the first failed check in an error box. The name is checked before the
 * path, and the dialog returns true only once every check passes. The browse button fills the path
 * box from a folder picker, and cancel closes the dialog without a result.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Forms = System.Windows.Forms;

namespace Cognex.Designer.Launcher.Controls
{
    /// <summary>
    /// Interaction logic for ProjectSelection.xaml
    /// </summary>
    public partial class ProjectSelection : Window
    {
        public ProjectSelection()
        {
            InitializeComponent();
            // The path box is focused first and the name box last, so keyboard focus ends in the
            // name box with both boxes scrolled to the end of their text.
            Loaded += (c, d) =>
            {
                ProjectPathTextBox.FocusAndScrollToEnd();
                ProjectNameTextBox.FocusAndScrollToEnd();
            };
        }
        public string ProjectPath
        {
            get { return ProjectPathTextBox.Text; }
            set { ProjectPathTextBox.Text = value; }
        }

        public string ProjectName
        {
            get { return ProjectNameTextBox.Text; }
            set { ProjectNameTextBox.Text = value; }
        }

        private void SimpleButtonClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(ProjectNameTextBox.Text))
            {
                MessageBoxHelper.ShowError("Empty", "Error");
                return;
            }

            // Spaces are rejected along with the platform's invalid file-name characters, so "My
            // Project" fails here.
            if(ProjectName.Any(c => c == ' ' || Path.GetInvalidFileNameChars().Any(i => i == c)))
            {
                MessageBoxHelper.ShowError("Project name is incorrect" + Environment.NewLine + "Invalid characters: " + FileHelper.GetPrintableInvalidFileNameDisplayString(), "Error");
                return;
            }

            if (string.IsNullOrEmpty(ProjectPath))
            {
                MessageBoxHelper.ShowError("Empty", "Error");
                return;
            }

            var hasIncorrectSymbols = ProjectPath.Any(c => Path.GetInvalidPathChars().Any(i => i == c));

            if (hasIncorrectSymbols)
            {
                MessageBoxHelper.ShowError("Incorrect project path" + Environment.NewLine + FileHelper.GetPrintableInvalidPathDisplayString(), "Error");
                return;
            }

            // Only an absolute form passes, so a relative path such as "projects\a" is rejected
            // while "C:\projects" is accepted.
            if (!Uri.TryCreate(ProjectPath, UriKind.Absolute, out _))
            {
                MessageBoxHelper.ShowError("Incorrect project path", "Error");
                return;
            }

            // This is the only place the result is set to true; on a dialog opened with ShowDialog
            // it also closes the window.
            DialogResult = true;
        }

        private void ChoosePathButtonClick(object sender, RoutedEventArgs e)
        {
            var dialog = new Forms.FolderBrowserDialog();

            // Cancelling the picker leaves the current path text as it was.
            if (dialog.ShowDialog() != Forms.DialogResult.OK)
                return;

            ProjectPathTextBox.Text = dialog.SelectedPath;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            // DialogResult is not set here, so a ShowDialog caller gets false.
            Close();
        }
    }
}
