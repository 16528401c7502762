/*
 * Gives a project on the remote controller its delete, copy and cut actions. The relay commands
 * and the WPF Delete, Copy and Cut bindings feed into one delete routine and one data-object
 * builder. The builder downloads the project tree into a local temp folder and offers it as a file
 * drop next to the project path. Copy and cut put that object on the clipboard, while the
 * copy-data command hands it to a callback and then removes the temp folders.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Remote.Internal;

using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Remote.Editor.Projects.ViewModels
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// ViewModel representing a project.
    /// </summary>
    public class ProjectViewModel : ControllerItemViewModel
    {
        private readonly RelayCommand _deleteProjectCommand;
        private readonly RelayCommand<Action<IDataObject>> _getCopyDataCommand;
        private CommandBindingCollection _listingCommandBindings;

        public ProjectViewModel()
        {
            _deleteProjectCommand = new RelayCommand(DeleteProjectHandler);
            _getCopyDataCommand = new RelayCommand<Action<IDataObject>>(GetCopyDataHandler);
            // Maps the standard Delete, Copy and Cut commands onto the same routines the relay
            // commands use.
            _listingCommandBindings = new CommandBindingCollection
            {
                new CommandBinding(ApplicationCommands.Delete, DeleteHandler),
                new CommandBinding(ApplicationCommands.Copy, CopyDataHandler),
                new CommandBinding(ApplicationCommands.Cut, CutDataHandler),
            };
        }

        /// <summary>
        /// Gets the DeleteProjectCommand.
        /// </summary>
        public RelayCommand DeleteProjectCommand => _deleteProjectCommand;

        /// <summary>
        /// Gets the GetCopyDataCommand.
        /// </summary>
        public RelayCommand<Action<IDataObject>> GetCopyDataCommand => _getCopyDataCommand;

        /// <summary>
        /// Deletes only after the user answers Yes to the warning prompt.
        /// </summary>
        private void DeleteProject()
        {
            if (MessageBoxHelper.ShowWarningQuestion(
                    string.Format(Resources.PromptToDeleteProjectFormatString, DisplayName),
                    Resources.CONFIRMDELETION) == MessageBoxResult.Yes)
            {
                // A failed delete shows an error but does not stop the refresh below.
                if (!FileSystem.Delete(FullPath))
                {
                    MessageBoxHelper.ShowError(string.Format(Resources.FailedToDeleteFile, FullPath),
                        Resources.Error);
                }

                // Runs the refresh on a thread-pool thread without awaiting it, so this method
                // returns before the listing is updated.
                Task.Run(FileSystem.Refresh);
            }
        }

        private void DeleteProjectHandler(object parameter = null)
        {
            DeleteProject();
        }

        private void DeleteHandler(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteProject();
        }

        private void CopyDataHandler(object sender, ExecutedRoutedEventArgs e)
        {
            DoCopy();
        }

        private void CutDataHandler(object sender, ExecutedRoutedEventArgs e)
        {
            DoCut();
        }

        private void DoCopy()
        {
            IDataObject dataObject = GetDataObject();

            if (dataObject != null)
            {
                Clipboard.SetDataObject(dataObject);
            }
        }

        private void DoCut()
        {
            IDataObject dataObject = GetDataObject(true);

            if (dataObject != null)
            {
                Clipboard.SetDataObject(dataObject);
            }
        }

        /// <summary>
        /// The callback must finish with the dropped files before it returns, because the temp
        /// folders are deleted right after it.
        /// </summary>
        private void GetCopyDataHandler(Action<IDataObject> are)
        {
            if (are != null)
            {
                var dataObject = GetDataObject();
                are(dataObject);
                var filesList = dataObject.GetData(DataFormats.FileDrop) as string[];
                if (filesList != null)
                {
                    foreach (var temporaryZipName in filesList)
                    {
                        if (Directory.Exists(temporaryZipName))
                        {
                            // Deletes recursively to remove the downloaded project copy.
                            Directory.Delete(temporaryZipName, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the transfer object, and with moveFiles set, also marks it as a cut.
        /// </summary>
        private IDataObject GetDataObject(bool moveFiles = false)
        {
            var resultDataObject = new DataObject(typeof(Uri), FullPath);
            if (moveFiles)
            {
                resultDataObject.SetData("PreferredDropEffect", true);
            }

            // The temp folder is keyed by the project name, so repeated copies of the same project
            // reuse one location.
            var projectTempFolder = Path.Combine(Path.GetTempPath(), "XDisTempFileFolder", FullPath.GetProjectName());

            try
            {
                // Clears the previous download first, so files left from an earlier copy do not
                // mix with the new tree.
                if (Directory.Exists(projectTempFolder))
                {
                    Directory.Delete(projectTempFolder, true);
                }

                FileSystem.DownloadTree(FullPath, projectTempFolder);

                resultDataObject.SetData(DataFormats.FileDrop, new[] { projectTempFolder });

                return resultDataObject;
            }
            catch (Exception)
            {
            }

            // Reached only when clearing the folder or downloading throws; the object then holds
            // just the project path as a Uri, with no FileDrop entry.
            return resultDataObject;
        }
    }
}
