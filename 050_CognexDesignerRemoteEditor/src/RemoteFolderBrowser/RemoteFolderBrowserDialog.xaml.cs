namespace Cognex.Designer.Remote.Editor.RemoteFolderBrowser
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using Cognex.Designer.Core;
  using Cognex.Designer.Remote;
  using Cognex.Designer.Remote.FileSystem;
  using Cognex.Designer.Themes.Controls;
  using Cognex.Designer.UI.Utils;
  using Cognex.Diagnostics.Logging;
  using ILogger = Cognex.Diagnostics.Logging.ILogger;

  /// <summary>
  /// Interaction logic for RemoteFolderBrowserDialog.xaml.
  /// </summary>
  public partial class RemoteFolderBrowserDialog : DesignerDialogWindow
  {
    /// <summary>
    /// LogManager.
    /// </summary>
    private static readonly ILogger logger = LogManager.GetLogger(typeof(RemoteFolderBrowserDialog));

    /// <summary>
    /// List of host IP addresses (to be excluded).
    /// </summary>
    private readonly List<string> hostAddresses;

    /// <summary>
    /// IStartupInfo instance.
    /// </summary>
    private IStartupInfo startupInfo;

    /// <summary>
    /// The remote connection.
    /// </summary>
    private readonly IRemoteConnection connection;

    /// <summary>
    /// The controller info.
    /// </summary>
    private ControllerInfo controllerInfo;

    /// <summary>
    /// The FullPath to chooose.
    /// </summary>
    private string fullPathChoose;

    /// <summary>
    /// Gets or sets the selected path.
    /// </summary>
    public string SelectedPath
    {
      get
      {
        if (this.fullPathChoose == "/")
        {
          return "/";
        }
        else
        {
          // Tree tags carry a doubled leading slash, so removing only the first "/" gives the
          // plain remote path, e.g. "//a/b" becomes "/a/b".
          return this.fullPathChoose.Remove(this.fullPathChoose.IndexOf("/"), "/".Length);
        }        
      }

      set
      {
        // Adds the slash that the getter strips, so a value read from SelectedPath round-trips
        // into the same tag form, e.g. "/a" is stored as "//a".
        this.fullPathChoose = "/" + value;
      }
    }

    /// <summary>
    ///   Gets the full path of the selected directory.
    /// </summary>
    public string FullPath
    {
      get
      {
        return this.fullPathChoose;
      }
    }

    /// <summary>
    ///   Stores the path of the selected tree view item.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event arguments.</param>
    private void OnTreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      // With no selection, the path falls back to the root tag "/".
      this.fullPathChoose = (TreeViewItem)this.FolderTreeView.SelectedItem != null ? ((TreeViewItem)this.FolderTreeView.SelectedItem).Tag.ToString() : "/";
    }

    /// <summary>
    /// Handles the Click event to add a new folder.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void OnAddFolderClick(object sender, RoutedEventArgs e)
    {
      var inputPopup = new SimpleTextInputDialog { Title = Remote.Editor.Properties.Resources.AddNewFolder, SubHeading = string.Format(Remote.Editor.Properties.Resources.EnterTheNameOfTheFolderToBeCreatedIn0, this.SelectedPath) };
      inputPopup.Owner = Window.GetWindow(this);
      inputPopup.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      // The validator returns an empty string for an acceptable name and a message otherwise.
      inputPopup.InputValidator = (x) => IsInvalidFolderName(x);

      var isUserClickedSave = WindowManager.ShowCenteredDialog(inputPopup);
      if (isUserClickedSave == true)
      {
        var name = inputPopup.UserInput;
        // Worked example: SelectedPath "/a" and name "new" give "/a/new". The extra "/" prefix
        // below turns this into "//a/new", the same form the tree tags use.
        var fullPath = (this.SelectedPath == "/" ? string.Empty : this.SelectedPath) + @"/" + name;
        try
        {
          // Wait blocks the UI thread until the device answers. A failure surfaces as an exception
          // caught below.
          this.connection.Post("CreateFolder", new object[] { "/" + fullPath }).Wait();
          // The tree is rebuilt only after the device confirms the folder exists, so it never
          // shows a folder that was not created.
          if (this.PathExitOnRemote("/" + fullPath))
          {
            logger.Info($"Create new folder in:{fullPath}");
            // Selecting the new folder first lets AddDir find and highlight it after the rebuild.
            this.SelectedPath = fullPath;
            this.AddDir();
          }
        }
        catch (Exception ex)
        {
          logger.ErrorException("Create folder failed.", ex);
        }
      }
    }

    /// <summary>
    /// Handles the Click event of the ok control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void OnOkClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
      this.Close();
    }

    /// <summary>
    ///   Populates the tree view with the remote folders and selects the current path.
    /// </summary>
    private void AddDir()
    {      
      // Read before the items are cleared, so the rebuilt tree can restore this selection.
      string pathselected = this.fullPathChoose ?? "/";

      this.FolderTreeView.Items.Clear();

      TreeViewItem root = new TreeViewItem();
      root.Header = this.controllerInfo.Name ?? Remote.Editor.Properties.Resources.ControllerFTP;
      root.Tag = "/";

      try
      {
        // Listing failures are logged and the root is still added, so the dialog always shows at
        // least the controller node.
        object[] dirs = this.GetSubdirectoires("/");

        this.AddDirs(dirs, root);
      }
      catch (Exception exceptionString)
      {
        logger.ErrorException("Populate tree view failed.", exceptionString);
      }

      this.FolderTreeView.Items.Add(root);
      root.IsExpanded = true;

      // If the previous path no longer exists in the rebuilt tree, the selection falls back to the
      // root.
      TreeViewItem selectedItem = FindInTreeViewItems(root, pathselected);
      if (selectedItem == null)
      {
        root.IsSelected = true;
        return;
      }

      selectedItem.IsSelected = true;
      ChangeFolderHierachy(selectedItem);
    }

    /// <summary>
    ///   Recursively add the given sub directories to the tree view.
    /// </summary>
    /// <param name="subdirs"> The sub directories. </param>
    /// <param name="paths"> The path to use as root. </param>
    private void AddDirs(object[] subdirs, TreeViewItem paths)
    {
      foreach (string subdir in this.ExcludeHostAddresses(subdirs))
      {
        TreeViewItem dir = new TreeViewItem();
        dir.Header = subdir;
        // Child tags join the parent tag with "/". Under the root tag "/" this gives "//a", then
        // "//a/b".
        string path = paths.Tag + @"/" + subdir;
        dir.Tag = path;

        object[] subSubdirs;
        try
        {
          // The whole tree is fetched up front, one remote call per folder.
          subSubdirs = this.GetSubdirectoires(path);
        }
        catch (Exception e)
        {
          logger.ErrorException("Get subdirectories failed.", e);
          // Any listing failure below the top level closes the whole dialog with a false result.
          this.DialogResult = false;
          this.Close();
          return;
        }

        if (subSubdirs.Length != 0)
        {
          this.AddDirs(subSubdirs, dir);
        }

        paths.Items.Add(dir);
      }
    }

    /// <summary>
    ///   Removes the host addresses from the given sub directories.
    /// </summary>
    /// <param name="subdirs"> The sub directories. </param>
    /// <returns>Returns the sub directories without the host addresses.</returns>
    private object[] ExcludeHostAddresses(object[] subdirs)
    {
      // Except compares with Equals, so a listed name matching a host address string is dropped.
      // It also removes duplicate names.
      return subdirs.ToList().Except(this.hostAddresses).ToArray();
    }

    /// <summary>
    ///   Gets the sub directories of the given path from the remote device.
    /// </summary>
    /// <param name="path"> The path for the requested subdirs.</param>
    /// <returns>Returns all subdirs of the given path.</returns>
    private object[] GetSubdirectoires(string path)
    {
      var results = this.connection.Post("GetSubdirectories", new object[] { path, "fullpath" });       
      // Result blocks until the post completes. The cast fails if the device returns anything
      // other than an object array.
      return (object[])results.Result;
    }

    /// <summary>
    /// Checks if folder exists on target device.
    /// </summary>
    /// <param name="fullPath">Full folder path.</param>
    /// <returns>Returns if the folder exists.</returns>
    private bool PathExitOnRemote(string fullPath)
    {
      var results = this.connection.Post("PathExitOnRemote", new object[] { fullPath });
      return (bool)results.Result;
    }

    /// <summary>
    /// Search for path in tree view.
    /// </summary>
    /// <param name="root">The root tree view item.</param>
    /// <param name="searchPath">The search path.</param>
    /// <returns>Returns the search tree view item, if not found "null".</returns>
    private static TreeViewItem FindInTreeViewItems(TreeViewItem root, string searchPath)
    {
      // Empty or null paths never match.
      if (string.IsNullOrEmpty(searchPath))
      {
        return null;
      }
      else if (root.Tag.ToString() == searchPath)
      {
        return root;
      }
      else
      {
        TreeViewItem searchTreeViewItem = null;
        // Searches depth-first and returns the first item whose tag matches.
        foreach (TreeViewItem treeItem in root.Items)
        {
          if (treeItem.Tag.ToString().Equals(searchPath))
          {
            searchTreeViewItem = treeItem;
            break;
          }

          searchTreeViewItem = FindInTreeViewItems(treeItem, searchPath);
          if (searchTreeViewItem != null)
          {
            break;
          }
        }

        return searchTreeViewItem;
      }
    }

    /// <summary>
    /// Set the TreeViewItem to expanded.
    /// </summary>
    /// <param name="showTreeViewItem">Selected TreeViewItem.</param>
    private static void ChangeFolderHierachy(TreeViewItem showTreeViewItem)
    {
      var currentTreeViewItem = showTreeViewItem;

      while (currentTreeViewItem != null)
      {
        // The root's parent is the TreeView itself, so the loop stops there. AddDir has already
        // expanded the root. The selected item and every ancestor below the root are expanded.
        if (!(currentTreeViewItem.Parent is TreeViewItem))
        { 
          break;
        }

        currentTreeViewItem.IsExpanded = true;
        currentTreeViewItem = currentTreeViewItem.Parent as TreeViewItem;
      }
    }

    /// <summary>
    /// Verify if the new name for a directory has illegal or non printable chars.
    /// </summary>
    /// <param name="name">The name which the user wants to assign to the new folder.</param>
    /// <returns>Returns an empty string or the message explains the user why it was not successful.</returns>
    private static string IsInvalidFolderName(string name)
    {
      if (string.IsNullOrWhiteSpace(name))
      {
        return Remote.Editor.Properties.Resources.FolderNameCanNotBeEmptyOrWhitespace;
      }
      else if (name.ToList().Where(e => Path.GetInvalidFileNameChars().Contains(e)).ToList().Any())
      {
        return Remote.Editor.Properties.Resources.FolderNameContainsIllegalCharacters;
      }

      return string.Empty;
    }
  }
}
