/*
 * Builds the root entries of the file-management tree as FileManagementRootViewModel collections.
 * GetFolders returns one entry per fixed device path, in table order, each with a display name
 * taken from resources. GetPubfsRoot returns a single entry for "/" with an empty display name.
 * GetUpdatedFolders wraps one directory into a root entry whose path joins its parent's local path
 * and its own. Every call creates new view model instances, so callers never share them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;

namespace Cognex.Designer.Remote.Editor.FileManagement.Helpers
{
    /// <summary>
    /// Device Folders.
    /// </summary>
    public class DeviceFolders
    {
        #region Private fields

        /// <summary>
        /// The root folders
        /// </summary>
        private static readonly Tuple<string, string>[] RootFolders =
        {
            Tuple.Create<string,string>("/media/jobs",Cognex.Designer.Remote.Editor.Properties.Resources.Jobs),
            Tuple.Create<string,string>("/media/user1",Cognex.Designer.Remote.Editor.Properties.Resources.USB),
            Tuple.Create<string,string>("/media/mmcblk2p1",Cognex.Designer.Remote.Editor.Properties.Resources.SdCard),
        };

        /// <summary>
        /// The pubfs root
        /// </summary>
        private static readonly Tuple<string, string> PubfsRoot = Tuple.Create<string, string>("/", "");

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the folders.
        /// </summary>
        /// <returns><see cref="ObservableCollection{FileManagementRootViewModel}"/> collection containing system's root folders.</returns>
        public static ObservableCollection<FileManagementRootViewModel> GetFolders()
        {
            var result = new ObservableCollection<FileManagementRootViewModel>();

            foreach (var folder in RootFolders)
            {
                result.Add(new FileManagementRootViewModel { LocalPath = folder.Item1, DisplayName = folder.Item2 });
            }

            return result;
        }

        public static ObservableCollection<FileManagementRootViewModel> GetPubfsRoot()
        {
            return new ObservableCollection<FileManagementRootViewModel> { new FileManagementRootViewModel { LocalPath = PubfsRoot.Item1, DisplayName = PubfsRoot.Item2 } };
        }

        /// <summary>
        /// Gets the updated folders.
        /// </summary>
        /// <param name="updatedDirectory">The updated directory.</param>
        /// <returns>IEnumerable{FileManagementRootViewModel}.</returns>
        public static IEnumerable<FileManagementRootViewModel> GetUpdatedFolders(FileManagementFileViewModel updatedDirectory)
        {
            // With no parent the result is "/" plus the directory's LocalPath. For example, parent
            // "/media/jobs" and directory "sub" give "/media/jobs/sub".
            var parentPath = "";
            // updatedDirectory itself is dereferenced without a null check, so it must not be
            // null.
            if (updatedDirectory.Parent != null)
                parentPath = updatedDirectory.Parent.FullPath.LocalPath;

            var rootUpdated = new FileManagementRootViewModel
            {
                LocalPath = parentPath + "/" + updatedDirectory.LocalPath,
                DisplayName = updatedDirectory.DisplayName
            };

            // Returned as a one-element array so it can be used wherever a sequence of roots is
            // expected.
            return new[] { rootUpdated };
        }
        #endregion
    }
}
