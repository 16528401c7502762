using System;
using System.IO;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Microsoft.Win32;
using Cognex.Designer.Scripting;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Script functions to deal with the file system
    /// </summary>
    internal sealed class FileSystemFunctions
    {
        /// <summary>
        /// Deletes files older than the given time.
        /// </summary>
        /// <param name="folder">folder where files should be deleted.</param>
        /// <param name="time">datetime before it's deleted</param>
        /// <param name="checkRootOnly">Check just the Path top level, or if the function should recurse, checks on files and folders created before timeout.</param>
        [Published]
        [ComponentZone(ComponentZones.Runtime)]
        [Category("FileSystem")]
        public static void DeleteFilesOlderThan(string folder, DateTime time, bool checkRootOnly = false)
        {
            // True removes old top-level files and whole old subfolders; false walks every level,
            // removing old files and then empty folders.
            if (checkRootOnly)
            {
                CleanUpFolders2(folder, time);
            }
            else
            {
                CleanUpFolders(folder, time);
            }
        }

        /// <summary>
        /// Open a UI to let the user select a folder and return the path to the folder.
        /// </summary>
        [Published]
        [ComponentZone(ComponentZones.Runtime)]
        [Category("FileSystem")]
        public static string ShowFolderDialog(string title, string initialDirectory)
        {
            // If conversion fails, the dialog gets the path exactly as passed in.
            try
            {
                initialDirectory = PathConverter.ConvertToAbsoluteFilePath(initialDirectory);
            }
            catch
            {
            }

            using (var dlg = new CommonOpenFileDialog())
            {
                dlg.Title = title;
                dlg.IsFolderPicker = true;
                dlg.InitialDirectory = initialDirectory;

                if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                    return dlg.FileName;
            }

            // Cancel yields an empty string, never null, so callers test for empty.
            return string.Empty;
        }


        /// <summary>
        /// Open file dialog, in the UI for the user to select a file.
        /// Returns the path to the file.
        /// </summary>
        /// <param name="title">title of the dialog.</param>
        /// <param name="initialDirectory">initial folder.</param>
        /// <param name="filter">extension filter of the files in dialog. </param>
        [Published]
        [ComponentZone(ComponentZones.Runtime)]
        [Category("FileSystem")]
        public static string ShowOpenFileDialog(string title, string initialDirectory, string filter)
        {
            // There is no try here, so a conversion failure reaches the script caller.
            initialDirectory = Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(initialDirectory);

            var dlg = new OpenFileDialog();
            dlg.Title = title;
            dlg.InitialDirectory = initialDirectory;
            dlg.Filter = filter;
            // Puts the process current directory back after the dialog closes.
            dlg.RestoreDirectory = true;
            // Only an existing file can be chosen, and Multiselect off means FileName holds
            // exactly one path.
            dlg.CheckFileExists = true;
            dlg.Multiselect = false;

            // ShowDialog returns a nullable bool; only true counts as a choice.
            if (dlg.ShowDialog() == true)
                return dlg.FileName;

            return string.Empty;
        }

        /// <summary>
        /// Open save file dialog, in the UI for the user to select or create a file.
        /// Returns the path to the file.
        /// </summary>
        /// <param name="title">title of the dialog.</param>
        /// <param name="initialDirectory">initial folder.</param>
        /// <param name="initialFilename">initial file name.</param>
        /// <param name="filter">extension filter of the files in dialog. </param>
        [Published]
        [ComponentZone(ComponentZones.Runtime)]
        [Category("FileSystem")]
        public static string ShowSaveFileDialog(string title, string initialDirectory, string initialFilename, string filter)
        {
            initialDirectory = Locator.Current.GetInstance<IEnvironmentPathConverter>().ConvertToAbsoluteFilePath(initialDirectory);

            var dlg = new SaveFileDialog();
            dlg.Title = title;
            dlg.InitialDirectory = initialDirectory;
            dlg.FileName = initialFilename;
            dlg.Filter = filter;
            // Puts the process current directory back after the dialog closes.
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == true)
                return dlg.FileName;

            return string.Empty;
        }

        /// <summary>
        /// Converts a file path with env. variables to absolute path.
        /// </summary>
        /// <param name="pathWithVariables">Path that contains environment variables.</param>
        /// <returns>Absolute file path.</returns>
        [ComponentZone(ComponentZones.Runtime)]
        [Published]
        [Category("FileSystem")]
        public static string ConvertToAbsoluteFilePath(string pathWithVariables)
        {
            return PathConverter.ConvertToAbsoluteFilePath(pathWithVariables);
        }

        /// <summary>
        /// Converts a file path to a path with env. variables.
        /// </summary>
        /// <param name="pathWithVariables">Path to convert.</param>
        /// <returns>File path with environment variables.</returns>
        [ComponentZone(ComponentZones.Runtime)]
        [Published]
        [Category("FileSystem")]
        public static string ConvertToFilePathWithVariables(string pathWithVariables)
        {
            return PathConverter.ConvertToFilePathWithEnviroment(pathWithVariables);
        }

        #region Private

        /// <summary>
        /// Resolved from the locator on first use and reused afterwards.
        /// </summary>
        private static IEnvironmentPathConverter PathConverter => _pathConverter ?? (_pathConverter = Locator.Current.GetInstance<IEnvironmentPathConverter>());

        private static void CleanUpFolders(string baseFolder, DateTime time)
        {
            if (!Directory.Exists(baseFolder))
            {
                return;
            }

            var subfolders = Directory.GetDirectories(baseFolder);
            for (var i = 0; i < subfolders.Length; i++)
            {
                string folder = subfolders[i];
                // Recursing before counting lets a folder emptied by the recursion be removed in
                // the same pass.
                CleanUpFolders(folder, time);
                var filecount = Directory.GetFiles(folder).Length;
                var subsubfoldercount = Directory.GetDirectories(folder).Length;

                // Empty folders are removed whatever their age; baseFolder itself is never
                // removed.
                if (filecount == 0 && subsubfoldercount == 0)
                {
                    try
                    {
                        // Non-recursive delete throws IOException if something appeared in the
                        // folder after the count, and that is ignored.
                        Directory.Delete(folder);
                    }
                    catch (IOException)
                    {
                        // This is fine, folder I/O error, it will be deleted eventually
                    }
                }
            }

            // Then cleanup files
            var files = Directory.GetFiles(baseFolder);
            for (var i = 0; i < files.Length; i++)
            {
                var fileName = files[i];
                // Files created exactly at time are kept: with time 10:00, a file from 10:00 stays
                // and one from 09:59 goes.
                if (File.GetCreationTime(fileName) >= time)
                {
                    continue;
                }

                // Only IOException is swallowed here; any other exception ends the cleanup and
                // reaches the script caller.
                try
                {
                    File.Delete(fileName);
                }
                catch (IOException)
                {
                    // This is fine, file I/O error, it will be deleted eventually
                }
            }
        }
     

        /// <summary>
        /// Each file or folder that fails is logged and skipped, so one failure never stops the
        /// rest.
        /// </summary>
        private static void CleanUpFolders2(string baseFolder, DateTime time)
        {
            if (!Directory.Exists(baseFolder))
            {
                return;
            }

            DirectoryInfo directory = new DirectoryInfo(baseFolder);
            FileInfo[] files = directory.GetFiles();

            //Then cleanup files
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i];
                try
                {
                    // Strictly older only, so a creation time equal to time is kept.
                    if (file.CreationTime < time)
                        file.Delete();
                }
                catch (Exception ex)
                {
                    Logger.WarnException("Failed to delete file with creation date older than " + time.ToString() + " : "+ file.FullName, ex);
                }
            }
            var subfolders = directory.GetDirectories();

            for (int i = 0; i < subfolders.Length; i++)
            {
                DirectoryInfo subfolder = subfolders[i];
                try
                {
                    // The whole subfolder and everything in it is removed on its own creation time
                    // alone, even if it holds newer files.
                    if (subfolder.CreationTime < time)
                        subfolder.Delete(true);
                }
                catch (Exception ex)
                {
                    Logger.WarnException("Failed to delete folder with creation date older than " + time.ToString() + " : " + subfolder.FullName, ex);
                }
            }
        }
        #endregion

        #region Fields
        private static IEnvironmentPathConverter _pathConverter = null;
        private static readonly ILogger Logger = LogManager.GetLogger<FileSystemFunctions>();


        #endregion

    }
}
