using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.IDE.Recoder.Internal.Windows
{
    using IdeResources = Cognex.Designer.InSight.IDE.Properties.Resources; // the window's own Resources property would hide the name Resources

    public partial class RemoteFolderBrowserDialog
    {
        private readonly IRemoteConnection m_Connection;
        private static readonly ILogger m_log = LogManager.GetLogger(typeof(RemoteFolderBrowserDialog));
        private string m_SelectedPath;
        private readonly List<string> m_IgnoreFilters = new List<string> {"System Volume Information", "RECYCLER"};
        private IStartupInfo m_StartupInfo;
        private ControllerInfo m_ControllerInfo;

        /// <summary>
        /// Gets or sets the SelectedPath.
        /// </summary>
        /// <value>The SelectedPath.</value>
        public string SelectedPath
        {
            get
            {
                if (m_SelectedPath == @"\")
                {
                    return @"\";
                }

                // m_SelectedPath always carries one extra leading backslash added by the setter,
                // so the getter strips the first backslash; "\\Data\Images" comes back as
                // "\Data\Images". The root "\" is kept as is because stripping it would give an
                // empty string.
                return m_SelectedPath.Remove(m_SelectedPath.IndexOf(@"\"), @"\".Length);
            }
            set { m_SelectedPath = @"\" + value; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteFolderBrowserDialog"/> class.
        /// </summary>
        public RemoteFolderBrowserDialog()
        {
            var rcs = ServiceLocator.Locator.Current.GetInstance<IRemoteConnectionService>();
            m_Connection = rcs.GetDefaultConnection();
            
            // Without a connection the controls are not created and the dialog closes with a false
            // result as soon as it is shown.
            if (m_Connection == null)
            {
                m_log.Error("Connection is null");
                CloseWithFalseResult();
                return;
            }

            InitializeComponent();

            m_StartupInfo = ServiceLocator.Locator.Current.GetInstance<IStartupInfo>();
            m_ControllerInfo = new ControllerInfo(m_StartupInfo.Get("Recipe.Controller"));
            HeaderText.Text = string.Format(IdeResources.FTPFolderOf0IPAddress1, m_ControllerInfo.Name ?? IdeResources.Controller, rcs.DefaultIPAddress);

            LoadFolders();
            FolderTreeView.SelectedItemChanged += OnSelectedItemChanged;

            // Resetting after LoadFolders means the first load searched with a null path, which
            // falls back to the root.
            m_SelectedPath = @"\";
            OkButtonClicked += OnOkButtonClicked;
            ThirdButtonClicked += OnCreateNewFolderClicked;
        }

        /// <summary>
        /// Handles a new item being selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Tags already hold the stored form with the extra backslash, so they go straight into
            // the field and bypass the property setter.
            m_SelectedPath = FolderTreeView.SelectedItem != null ? ((TreeViewItem)FolderTreeView.SelectedItem).Tag.ToString() : @"\";
        }

        /// <summary>
        /// Handle the 'Create New Folder' button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCreateNewFolderClicked(object sender, RoutedEventArgs e)
        {
            SimpleTextInputDialog dlg = new SimpleTextInputDialog()
            {
                Title = IdeResources.AddNewFolder,
                SubHeading = string.Format(IdeResources.EnterTheNameOfTheFolderToBeCreatedIn0, SelectedPath),
                Owner = Window.GetWindow(this),
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                InputValidator = ValidateFolderName
            };

            var result = WindowManager.ShowCenteredDialog(dlg);
            if (result.GetValueOrDefault(false))
            {
                string path = (SelectedPath == @"\" ? string.Empty : SelectedPath) + @"\" + dlg.UserInput;

                // create folder
                try
                {
                    // The path passed to the controller gets one more leading backslash, matching
                    // the form used for tree item tags and for m_SelectedPath.
                    m_Connection.Post("CreateFolderV2", new object[] { @"\" + path }).Wait();

                    // refresh folders
                    if (DirectoryExists(@"\" + path))
                    {
                        m_log.Info(string.Format(IdeResources.FolderSuccessfullyCreatedAtPath0, path));
                        // Setting through the property re-adds the extra leading backslash, so
                        // LoadFolders can match this path against the new item's tag and select
                        // it.
                        SelectedPath = path;
                        LoadFolders();
                    }
                }
                catch (Exception ex)
                {
                    m_log.ErrorException(string.Format(IdeResources.ErrorOccurredWhileCreatingFolderAtPath0, path), ex);
                }
            }
        }

        /// <summary>
        /// Handles OK being clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Closes the dialog with a false result, waiting until it is shown if needed.
        /// </summary>
        private void CloseWithFalseResult()
        {
            if (IsLoaded)
            {
                DialogResult = false;
            }
            else
            {
                Loaded += (sender, args) => DialogResult = false;
            }
        }

        /// <summary>
        /// Loads the file folders and selects the current path
        /// </summary>
        private void LoadFolders()
        {
            // A null path falls back to the root so FindFolder always has something to match.
            string path = m_SelectedPath ?? @"\";
            TreeViewItem selection = null;

            FolderTreeView.Items.Clear();
            TreeViewItem root = new TreeViewItem
            {
                Header = m_ControllerInfo.Name ?? IdeResources.ControllerFTP,
                Tag = @"\"
            };

            // If listing the root fails, an empty root item is still shown and selected so the
            // user can confirm "\".
            try
            {
                object[] subDirs = GetSubFolders(@"\");
                AddSubFolders(subDirs, root);
            }
            catch (Exception e)
            {
                m_log.ErrorException("Could not load folders on remote controller", e);
            }

            FolderTreeView.Items.Add(root);
            root.IsExpanded = true;

            // When the path is not found, for example after a failed create, the root is selected
            // instead.
            selection = FindFolder(root, path);
            if (selection == null)
            {
                root.IsSelected = true;
                return;
            }

            selection.IsSelected = true;
            ExpandParents(selection);
        }

        /// <summary>
        /// Adds the given sub folders, and their own sub folders, to the tree item.
        /// </summary>
        /// <param name="subDirs"></param>
        /// <param name="root"></param>
        private void AddSubFolders(object[] subDirs, TreeViewItem root)
        {
            string name;
            string fullPath;
            subDirs = RemoveIgnoredFolders(subDirs);
            for (int i = 0; i < subDirs.Length; i++)
            {
                name = (string)subDirs[i];
                // Tags are built by joining the parent tag and the name, so a child of the root
                // "\" gets "\\Name"; FindFolder and m_SelectedPath depend on this same form.
                fullPath = root.Tag + @"\" + name;

                var subDir = new TreeViewItem
                {
                    Header = name,
                    Tag = fullPath
                };

                object[] moreSubDirs;
                try
                {
                    moreSubDirs = GetSubFolders(fullPath);
                }
                catch (Exception ex)
                {
                    m_log.ErrorException("Malformed path on the remote device", ex);
                    // A failure under any folder closes the whole dialog with a false result
                    // rather than showing a partial tree.
                    CloseWithFalseResult();
                    throw;
                }

                // Only folders that have children recurse, so the whole remote tree is loaded up
                // front with one request per folder.
                if (moreSubDirs.Length > 0)
                {
                    AddSubFolders(moreSubDirs, subDir);
                }

                root.Items.Add(subDir);
            }
        }

        /// <summary>
        /// Removes the folders from subDirs specified by IgnoreFilters
        /// </summary>
        /// <param name="subDirs"></param>
        /// <returns></returns>
        private object[] RemoveIgnoredFolders(object[] subDirs)
        {
            // Except compares the object entries with the string filters by value and also drops
            // duplicate folder names; only exact, case-sensitive name matches are removed.
            return subDirs.ToList().Except(m_IgnoreFilters).ToArray();
        }

        /// <summary>
        /// Returns the list of subfolders for a specific path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private object[] GetSubFolders(string path)
        {
            // The request blocks the UI thread until the controller answers; the reply is expected
            // to be an array of folder names.
            return (object[])m_Connection.Post("GetDirectoriesInFolder", new object[] { path, string.Empty }).Result;
        }

        /// <summary>
        /// Checks if a folder exists at the given path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool DirectoryExists(string path)
        {
            return (bool) m_Connection.Post("DirectoryExists", new object[] { path}).Result;
        }

        /// <summary>
        /// Finds the given folder path
        /// </summary>
        /// <param name="root"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static TreeViewItem FindFolder(TreeViewItem root, string path)
        {
            TreeViewItem tvi = null;

            if (string.IsNullOrEmpty(path))
            {
                // no path to search
                return null;
            }

            //check the root itself
            if (root.Tag.ToString() == path)
            {
                //we found it!
                return root;
            }

            // Depth-first search; the first match in tree order is returned.
            foreach (TreeViewItem subi in root.Items)
            {
                if (subi.Tag.ToString().Equals(path))
                {
                    tvi = subi;
                }
                else
                {
                    tvi = FindFolder(subi, path);
                }

                if (tvi != null)
                {
                    return tvi;
                }
            }

            return tvi;
        }

        #region Utility
        /// <summary>
        /// Expands the given item and its parent folders below the top level.
        /// </summary>
        /// <param name="root"></param>
        private static void ExpandParents(TreeViewItem root)
        {
            // Stops at the top-level item, whose Parent is the TreeView, so the root itself is
            // expanded separately in LoadFolders.
            while (root != null && root.Parent is TreeViewItem)
            {
                root.IsExpanded = true;
                root = (TreeViewItem)root.Parent;
            }
        }

        /// <summary>
        /// Checks the new folder entered
        /// </summary>
        /// <param name="folder"></param>
        private static string ValidateFolderName(string folder)
        {
            // An empty string return means the name is accepted; any other text is shown as the
            // validation error.
            if (string.IsNullOrWhiteSpace(folder))
            {
                return IdeResources.FolderNameCanNotBeEmptyOrWhitespace;
            }

            // Characters invalid in a file name are rejected, separators and wildcards among
            // them, so a name makes one folder.
            if (folder.Where(c => Path.GetInvalidFileNameChars().Contains(c)).ToList().Any())
            {
                return IdeResources.FolderNameContainsIllegalCharacters;
            }

            return string.Empty;
        }
        #endregion
    }
}
