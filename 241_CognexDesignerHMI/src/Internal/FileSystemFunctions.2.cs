using Cognex.Designer.Core;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.IO;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Represents all methods for the file system script object. 
    /// </summary>
    sealed class FileSystemFunctions
    {
        static IEnvironmentPathConverter _pathConverter;

        private static readonly ILogger Logger = LogManager.GetLogger("FileSystemLogger");

        /// <summary>
        /// Deletes the files older than a certain datetime from a specified folder and its subfolders. The checkRootOnly flag specifies if only the given folder is checked or again includes all actual subfolders. With checkRootOnly is set to true all subfolders will be deleted regardless of age.
        /// </summary>
        [Published, Category("FileSystem"), ComponentZone("Runtime")]
        public static void DeleteFilesOlderThan(string folder, DateTime time, bool checkRootOnly = false)
        {
            // With checkRootOnly set, only the root's own files are checked by age. A subfolder is
            // removed with everything in it when its own creation time is older than time; newer
            // subfolders are left untouched.
            if (checkRootOnly)
                CleanUpFolders2(folder, time);
            else
                CleanUpFolders(folder, time);
        }

        /// <summary>
        /// Shows a folder select dialog for selecting folders. Returns the selected folder path and name.
        /// </summary>
        [Published, Category("FileSystem"), ComponentZone("Runtime")]
        public static string ShowFolderDialog(string title, string initialDirectory)
        {
            // The initial directory may contain variables such as $(PROJECTDIR), so it is made
            // absolute before the dialog sees it.
            initialDirectory = Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(initialDirectory);

            using (var folderBrowserDialog = new CommonOpenFileDialog())
            {
                folderBrowserDialog.Title = title;
                folderBrowserDialog.InitialDirectory = initialDirectory;
                folderBrowserDialog.IsFolderPicker = true;

                // Any result other than Ok, such as Cancel, yields an empty string, so callers test
                // for empty rather than null.
                if (folderBrowserDialog.ShowDialog() != CommonFileDialogResult.Ok)
                    return string.Empty;

                return folderBrowserDialog.FileName;
            }
        }

        /// <summary>
        /// Shows an open file dialog for selecting one file. Returns the selected file path and name.
        /// </summary>        
        [Published, Category("FileSystem"), ComponentZone("Runtime")]
        public static string ShowOpenFileDialog(string title, string initialDirectory, string filter)
        {
            initialDirectory = Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(initialDirectory);

            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = title;
            openFileDialog.InitialDirectory = initialDirectory;
            openFileDialog.Filter = filter;
            openFileDialog.Multiselect = false;
            // This restores the process's current directory after the dialog closes, so relative
            // paths elsewhere keep resolving the same way.
            openFileDialog.RestoreDirectory = true;
            openFileDialog.CheckFileExists = true;

            var result = openFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool. Both null and false count as cancelled and give
            // an empty string.
            if (result == true)
                return openFileDialog.FileName;

            return string.Empty;
        }

        /// <summary>
        /// shows a save file dialog for saving the file. Returns the selected file path and name.
        /// </summary>                       
        [Published, Category("FileSystem"), ComponentZone("Runtime")]
        public static string ShowSaveFileDialog(string title, string initialDirectory,
            string initialFilename, string filter)
        {
            initialDirectory = Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(initialDirectory);

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = title;
            saveFileDialog.InitialDirectory = initialDirectory;
            saveFileDialog.FileName = initialFilename;
            saveFileDialog.Filter = filter;
            saveFileDialog.RestoreDirectory = true;
            var result = saveFileDialog.ShowDialog();
            if (result == true)
                return saveFileDialog.FileName;

            return string.Empty;
        }

        /// <summary>
        /// Converts a file or a folder including environment variables to an absolute file path. Relative paths are converted with regard to the project folder.
        /// </summary>
        /// <param name="pathWithVariables">The file path including variables (without leading https://) to convert, e.g. $(PROJECTDIR)\folder</param>
        /// <returns>A string containing the converted path.</returns>
        [Published, Category("FileSystem"), ComponentZone("Runtime")]
        public static string ConvertToAbsoluteFilePath(string pathWithVariables)
        {
            return PathConverter.ConvertToAbsoluteFilePath(pathWithVariables);
        }

        /// <summary>
        /// Converts a path from an absolute file path to a file path containing variables (without leading https://).
        /// <param name="pathWithVariables">The file path including variables to convert, e.g. $(PROJECTDIR)\folder</param>
        /// <returns>A string containing the converted path.</returns>
        /// </summary>
        [Published, Category("FileSystem"), ComponentZone("Runtime")]
        public static string ConvertToFilePathWithVariables(string pathWithVariables)
        {
            return PathConverter.ConvertToFilePathWithEnviroment(pathWithVariables);
        }

        private static IEnvironmentPathConverter PathConverter
        {
            get
            {
                // The converter is resolved once on first use and then reused. The dialog methods
                // resolve it anew on every call instead.
                if (_pathConverter == null)
                {
                    _pathConverter = Locator.Current.GetInstance<IEnvironmentPathConverter>();
                }
                return _pathConverter;
            }
        }

        private static void CleanUpFolders(string baseFolder, DateTime time)
        {
            // A missing folder is not an error; the call simply does nothing.
            if (!Directory.Exists(baseFolder))
                return;

            string[] folders = Directory.GetDirectories(baseFolder);

            for (int i = 0; i < folders.Length; i++)
            {
                string f = folders[i];
                // The recursion runs before the emptiness check, so a child emptied by the deeper
                // pass can be removed in the same call. Folders are deleted bottom-up.
                CleanUpFolders(f, time);
                // A folder is removed only when it has no files and no subfolders left; its own
                // age is never checked. A folder that still holds newer files survives.
                if ((Directory.GetFiles(f).Length == 0) && (Directory.GetDirectories(f).Length == 0))
                {
                    // Only IOException is swallowed here. Any other exception, for example
                    // UnauthorizedAccessException, leaves this method and stops the rest of the
                    // clean-up.
                    try
                    {
                        Directory.Delete(f);
                    }
                    catch (IOException)
                    {
                    }
                }
            }

            // The base folder's files are handled after its subfolders, and the base folder itself
            // is never deleted, even when it ends up empty.
            string[] files = Directory.GetFiles(baseFolder);

            for (int j = 0; j < files.Length; j++)
            {
                string file = files[j];
                // Age is judged by creation time in local time, not by last write. A file copied
                // in recently counts as new even if its content is old.
                if (File.GetCreationTime(file) < time)
                {
                    // As with folders, only IOException is ignored, so the remaining files are
                    // still tried.
                    try
                    {
                        File.Delete(file);
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private static void CleanUpFolders2(string baseFolder, DateTime time)
        {
            if (!Directory.Exists(baseFolder))
                return;

            var directory_info = new DirectoryInfo(baseFolder);
            FileInfo[] files = directory_info.GetFiles();

            for (int j = 0; j < files.Length; j++)
            {
                FileInfo file = files[j];
                // Every exception is caught and logged per file, so one locked or protected file
                // does not stop the loop.
                try
                {
                    if (file.CreationTime < time)
                    {
                        file.Delete();
                    }
                }
                catch (Exception e)
                {
                    Logger.WarnException("FileSystemFunctions: Couldn't delete: " + file.FullName + ". Do the rights allow it?", e);
                }
            }

            // Files are deleted before the subfolders are listed. Only direct subfolders are
            // examined; their inner files are not checked by age.
            DirectoryInfo[] sub_folders = directory_info.GetDirectories();

            for (int i = 0; i < sub_folders.Length; i++)
            {
                DirectoryInfo current_folder = sub_folders[i];
                try
                {
                    if (current_folder.CreationTime < time)
                    {
                        // The recursive delete removes all contents whatever their age. One
                        // failing entry aborts that folder and is logged, and later subfolders are
                        // still tried.
                        current_folder.Delete(true);
                    }
                }
                catch (Exception e)
                {
                    Logger.WarnException("FileSystemFunctions: Couldn't delete: " + current_folder.FullName + ". Do the rights allow it?", e);
                }
            }
        }
    }
}
