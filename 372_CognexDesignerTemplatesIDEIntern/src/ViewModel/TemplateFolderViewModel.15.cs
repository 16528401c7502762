namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Windows;
  using System.Windows.Media;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Explorer.Nodes;
  using Cognex.Designer.IDE.Explorer.Nodes.Internal;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.Internal.Templating;
  using Cognex.Designer.Templates.IDE.Properties;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.Utils;
  using Cognex.Designer.Utils.IO;
  using Cognex.Designer.Utils.IO.Interfaces;
  using Cognex.Diagnostics.Logging;

  /// <summary>
  /// Templates Folder item in the templates view model.
  /// </summary>
  internal partial class TemplateFolderViewModel : ExplorerFolderNode
  {
    #region Private Fields

    /// <summary>
    /// The <see cref="ILogger"/> for this class.
    /// </summary>
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

    /// <summary>
    /// The mode provider.
    /// </summary>
    private readonly IDevEnvModeProvider modeProvider;

    /// <summary>
    /// The view manager.
    /// </summary>
    private readonly IDevEnvViewManager viewManager;

    /// <summary>
    /// The file operations.
    /// </summary>
    private readonly IFileOperations fileOperations;

    /// <summary>
    /// the path info
    /// </summary>
    private DirectoryInfo dirInfo;

    /// <summary>
    /// the filter information
    /// </summary>
    private TemplateFilter filter;

    /// <summary>
    /// The Template Folder model
    /// </summary>
    private TemplateFolder folder = null;

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets a value indicating whether this node can be renamed.
    /// </summary>
    /// <value>True if this node can be renamed, false otherwise.</value>
    public override bool CanRename
    {
      get
      {
        ////not using design time default attributes because we want the name to display in ctp/standalone
        if (this.Model == null || this.Model.LibraryFolder == this.Model)
        {
          return false;
        }
        else
        {
          return this.RefreshIsEnabled();
        }
      }
    }

    /// <summary>
    /// Gets or sets the directory info.
    /// </summary>
    /// <value>The directory info.</value>
    public DirectoryInfo DirInfo
    {
      get
      {
        return this.dirInfo;
      }

      set
      {
        if (this.dirInfo != value)
        {
          this.dirInfo = value;
          this.OnPropertyChanged(() => this.DirInfo);

          if (this.dirInfo != null)
          {
            this.FolderName = this.dirInfo.Name;
            // Assigning DirInfo also refreshes the display name and the enabled state from the
            // disk.
            this.IsEnabled = Directory.Exists(this.dirInfo.FullName);
          }
          else
          {
            this.IsEnabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the filter.
    /// </summary>
    public TemplateFilter Filter
    {
      get
      {
        return this.filter;
      }

      set
      {
        this.filter = value;
        this.ApplyFilter(this.filter);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has visible children.
    /// </summary>
    public bool HasVisibleChildren
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    public override ImageSource Icon
    {
      get
      {
        if (this.Model == null)
        {
          return null;
        }

        if (this.Model.LibraryFolder == this.Model)
        {
          return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/template16.png", UriKind.RelativeOrAbsolute));
        }
        else if (this.IsExpanded)
        {
          return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/OpenFolder_16x.png", UriKind.RelativeOrAbsolute));
        }
        else
        {
          return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/ClosedFolder_16x.png", UriKind.RelativeOrAbsolute));
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether the new name in the rename textbox is valid.
    /// </summary>
    public override bool IsRenameValid
    {
      get
      {
        try
        {
          if (base.IsRenameValid)
          {
            // A name is rejected when a sibling directory already has it, compared
            // case-insensitively after trimming. If this check throws, for example with no DirInfo
            // or parent, the rename is treated as invalid.
            return !this.DirInfo.Parent.EnumerateDirectories().Any(c => c.Name.Equals(this.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
          }
        }
        catch (Exception ex)
        {
          Logger.WarnException("Failed to check if directory with the same name already exists when renaming.", ex);
        }

        return false;
      }
    }

    /// <summary>
    /// Gets the backing template model object for this
    /// ExplorerViewModel object.
    /// </summary>
    /// <value>The model object.</value>
    public TemplateFolder Model
    {
      get
      {
        return this.Subject as TemplateFolder;
      }
    }

    /// <summary>
    /// Gets the message to display when confirming item deletion.
    /// </summary>
    /// <value>The remove confirm message.</value>
    public override string RemoveConfirmationMessage
    {
      get
      {
        // Confirmation text is only given when a template exists somewhere below this folder, at
        // any depth. Empty folder trees return null.
        if (this.CheckNested(this.Children))
        {
          return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
        }

        return null;
      }
    }

    /// <summary>
    /// Gets the tooltip.
    /// </summary>
    public override object ToolTip
    {
      get
      {
        string toolTipText;
        if (this.Model == null)
        {
          toolTipText = this.Text;
        }
        else
        {
          toolTipText = this.Model.FullFolderPath;
        }

        if (this.IsEnabled)
        {
          return toolTipText;
        }

        // For a disabled folder, the standard notice is put in front of the path.
        return Resources.TemplateFolderToolTip + toolTipText;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Determines whether it is possible to add a new folder to this folder.
    /// </summary>
    public override bool CanCreateFolder()
    {
      return this.RefreshIsEnabled();
    }

    /// <summary>
    /// Determines whether this instance can be deleted.
    /// </summary>
    public override bool CanDelete()
    {
      ////not using design time default attributes because we want the disable action to work correctly when the item is selected in explorer
      if (this.Model == null || this.Model.LibraryFolder == this.Model)
      {
        return false;
      }
      else
      {
        if (!this.RefreshIsEnabled())
        {
          return false;
        }

        return base.CanDelete();
      }
    }

    /// <summary>
    /// Determines whether this item can be dragged.
    /// </summary>
    /// <returns>
    /// true if the item can be dragged; false otherwise.
    /// </returns>
    public override bool CanDrag()
    {
      return this.RefreshIsEnabled() && base.CanDrag();
    }

    /// <summary>
    /// Checks if the target item can be dropped as a sibling to this item.
    /// Concrete implementation overridden by sub-classes.
    /// </summary>
    /// <param name="e">The DragEventArgs containing the drop data.</param>
    /// <returns>
    /// True if the target is of compatible types.
    /// </returns>
    public override bool CanDrop(DragEventArgs e)
    {
      if (this.RefreshIsEnabled())
      {
        return base.CanDrop(e);
      }

      return false;
    }

    /// <summary>
    /// Creates a new folder.
    /// </summary>
    public override void CreateNewFolder()
    {
      // The first candidate has no number. After that, count yields NewFolder1, NewFolder2 and so
      // on. For example, if NewFolder and NewFolder1 exist, the folder is created as NewFolder2.
      int count = 1;
      string failure;

      try
      {
        string candidate = Path.Combine(this.DirInfo.FullName, Resources.NewFolder);
        while (true)
        {
          if (!Directory.Exists(candidate))
          {
            // A failure text from SafeCreateFolder is turned into an exception so it reaches the
            // same log and message box as any other error.
            FileHelper.SafeCreateFolder(candidate, out failure);
            if (string.IsNullOrEmpty(failure))
            {
              break;
            }
            else
            {
              throw new Exception(failure);
            }
          }
          else
          {
            candidate = Path.Combine(this.DirInfo.FullName, Resources.NewFolder + count++);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.WarnException("Failed to create new folder", ex);
        MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
      }
    }

    /// <summary>
    /// Deletes this instance.
    /// </summary>
    public override void Delete()
    {
      string failure;
      try
      {
        // The folder is deleted on disk only. The tree node is expected to go away through the
        // model's collection events.
        if (FileHelper.TryForceDelete(this.DirInfo.FullName, out failure, 1) == false)
        {
          throw new Exception(failure);
        }
      }
      catch (Exception ex)
      {
        Logger.WarnException("Failed to delete directory.", ex);
        MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
      }
    }

    /// <summary>
    /// Moves to.
    /// </summary>
    /// <param name="target">The target.</param>
    public override void MoveTo(IBaseNode target)
    {
      TemplateFolderViewModel newParent = target as TemplateFolderViewModel;
      if (newParent == null)
      {
        return;
      }

      try
      {
        // The folder keeps its current name under the new parent. Only drops onto another template
        // folder are handled; any other target is ignored.
        string dest = Path.Combine(newParent.Model.FullFolderPath, this.FolderName);
        // Trailing separators are trimmed so that a path like "C:\T\A\" matches the combined
        // destination "C:\T\A". The comparison ignores case to match Windows paths, so a move onto
        // itself becomes a no-op.
        string src = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        if (!dest.Equals(src, StringComparison.OrdinalIgnoreCase))
        {
          this.fileOperations.MoveDirectory(src, dest);
        }
      }
      catch (Exception ex)
      {
        Logger.DebugException("Failed to move template folder", ex);
        MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
      }
    }

    /// <summary>
    /// Called when rename ends.
    /// </summary>
    public override void OnEndRename()
    {
      try
      {
        string newPath = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
        // The rename goes through the DirectoryInfo itself. base.OnEndRename is called even when
        // the move fails, so rename mode always ends.
        string oldPath = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        if (!newPath.Equals(oldPath, StringComparison.OrdinalIgnoreCase))
        {
          this.DirInfo.MoveTo(newPath);
        }
      }
      catch (Exception ex)
      {
        Logger.DebugException("Failed to move template folder", ex);
        MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
      }

      base.OnEndRename();
    }

    /// <summary>
    /// Called when the underlying templates fileserver reports that the templates have changed, or when the filter has changed.
    /// </summary>
    public void Refresh()
    {
      if (this.Model == null)
      {
        return;
      }

      this.Model.RefreshFolder();
      this.ApplyFilter(this.Filter);
    }

    /// <summary>
    /// Determines whether the specified node requires removal confirmation.
    /// </summary>
    /// <returns>True if the node requires removal confirmation, false otherwise.</returns>
    public override bool RemoveRequiresConfirmation()
    {
      return true;
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
      if (this.Model == null)
      {
        return "Folder Name: " + this.Text;
      }

      return "Folder Name: " + this.Model.RelativePath;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Refreshes the children isenabled property.
    /// </summary>
    internal void RefreshChildrenIsEnabled()
    {
      // When this folder is disabled, every template below it is disabled without checking the
      // disk. Only an enabled folder asks each child to check its own state.
      this.RefreshIsEnabled(false);
      if (!this.IsEnabled)
      {
        this.DisableChildren(false);
      }
      else
      {
        foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
        {
          child.RefreshChildrenIsEnabled();
        }

        foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
        {
          child.RefreshIsEnabled(false);
        }
      }
    }

    /// <summary>
    /// Disables the children.
    /// </summary>
    /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
    private void DisableChildren(bool isEnabled)
    {
      foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
      {
        child.DisableChildren(isEnabled);
      }

      foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
      {
        child.IsEnabled = isEnabled;
      }
    }

    /// <summary>
    /// Refreshes the isenabled property.
    /// </summary>
    /// <param name="recheck">if set to <c>true</c> [recheck].</param>
    /// <returns><c>True</c> if [is enabled], false otherwise.</returns>
    internal virtual bool RefreshIsEnabled(bool recheck = true)
    {
      bool isEnabled = this.IsEnabled;
      // IsEnabled tracks whether the folder still exists on disk. A null DirInfo counts as
      // disabled.
      this.IsEnabled = (this.DirInfo != null && Directory.Exists(this.DirInfo.FullName));
      // The parent walk only runs when the enabled state actually changed and recheck is true.
      // RefreshChildrenIsEnabled passes false so that walking down the tree does not start another
      // walk up from each child.
      if (recheck && isEnabled != this.IsEnabled)
      {
        TemplateFolderViewModel parent = this.GetParentFolder();
        if (parent != null)
        {
          parent.RefreshChildrenIsEnabled();
        }
      }

      return this.IsEnabled;
    }

    /// <summary>
    /// Gets the top-level parent folder below the root.
    /// </summary>
    /// <returns>The parent folder.</returns>
    private TemplateFolderViewModel GetParentFolder()
    {
      // This climbs to the ancestor whose own parent is the root, so one refresh from there covers
      // every folder under that branch. A node with no folder parent gets null, and no refresh
      // happens.
      TemplateFolderViewModel parent = this.Parent as TemplateFolderViewModel;
      while (parent != null && parent.Parent != null && !parent.Parent.IsRoot)
      {
        parent = parent.Parent as TemplateFolderViewModel;
      }

      return parent;
    }

    /// <summary>
    /// Adds the child.
    /// </summary>
    /// <param name="child">The child.</param>
    private void AddChild(TemplateFolder child)
    {
      TemplateFolderViewModel childNode = new TemplateFolderViewModel(child, this.modeProvider, ((ExplorerBaseNode)this).Register, this.viewManager, this.fileOperations);
      childNode.Filter = this.Filter;
      this.AddChild(childNode);
    }

    /// <summary>
    /// Handles the Inserted event of the Templates control.
    /// </summary>
    /// <param name="t">The template subject</param>
    private void AddTemplate(Template t)
    {
      if (Application.Current == null)
      {
        return;
      }

      // The child node is created on the UI dispatcher because Children is bound to the tree view.
      // A model event may arrive on another thread, and with no running Application there is
      // nothing to show, so nothing is added.
      Application.Current.Dispatcher.BeginInvoke(
        new Action(() =>
        {
          TemplateViewModel child = new TemplateViewModel(t, this.modeProvider, ((ExplorerBaseNode)this).Register, this.viewManager);
          // Duplicates are checked inside the queued action and not when it is queued. Two
          // refreshes can queue the same template, and the FilePath comparison keeps only the
          // first one.
          if (this.Children.OfType<TemplateViewModel>().All(c => c.FilePath != child.FilePath))
          {
            child.Filter = this.Filter;
            this.AddChild(child);
          }
        }));
    }

    /// <summary>
    /// Apply this filter.
    /// </summary>
    /// <param name="filter">The filter to apply.</param>
    private void ApplyFilter(TemplateFilter filter)
    {
      if (filter == null)
      {
        this.IsVisible = true;
      }
      else if (filter.HideDisabled && !this.IsEnabled)
      {
        this.IsVisible = false;
      }
      else if (!string.IsNullOrWhiteSpace(filter.SearchString))
      {
        this.IsVisible = this.Text.ToLower().Contains(filter.SearchString.ToLower());
      }
      else
      {
        this.IsVisible = true;
      }

      // Children are filtered before the folder's final visibility is worked out, because the
      // check below reads their IsVisible values.
      foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
      {
        child.Filter = filter;
      }

      foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
      {
        child.Filter = filter;
      }

      // This runs after the children have been filtered, so a folder under a type filter or search
      // text is visible only if at least one child is visible, even when its own name matched.
      // With ShowFoldersOnly set, the folder's own match decides.
      if (filter != null && !filter.ShowFoldersOnly)
      {
        if (filter.TemplateType != TemplateType.All || !string.IsNullOrWhiteSpace(filter.SearchString))
        {
          this.IsVisible = this.Children.Any(f => f.IsVisible);
        }
      }
    }

    /// <summary>
    /// Determines whether [contains templates] [the specified item].
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns> <c>True</c> if it contains templates, false otherwise.</returns>
    private bool CheckNested(ObservableCollection<IBaseNode> item)
    {
      if (item.OfType<TemplateViewModel>().Any())
      {
        return true;
      }

      foreach (TemplateFolderViewModel i in item.OfType<TemplateFolderViewModel>())
      {
        if (this.CheckNested(i.Children))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Fixups the template collection changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
    private void FolderCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        // Replace and Move rebuild every child. Reset removes the folder children without rebuilding.
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
          {
            this.RefreshTemplates();
            return;
          }

        case NotifyCollectionChangedAction.Add:
          {
            foreach (TemplateFolder item in e.NewItems.OfType<TemplateFolder>())
            {
              this.AddChild(item);
            }

            break;
          }

        case NotifyCollectionChangedAction.Remove:
          {
            foreach (TemplateFolder item in e.OldItems.OfType<TemplateFolder>())
            {
              TemplateFolderViewModel folder =
                  this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault((f) => f.Model.FullFolderPath.Equals(item.FullFolderPath));
              if (folder != null)
              {
                folder.Remove();
              }
            }

            break;
          }

        case NotifyCollectionChangedAction.Reset:
          {
            // The list is copied first because Remove changes Children while the loop runs.
            foreach (IBaseNode child in this.Children.OfType<TemplateFolderViewModel>().ToArray())
            {
              child.Remove();
            }

            break;
          }
      }
    }

    /// <summary>
    /// Handle model property changes.
    /// </summary>
    /// <param name="sender">The sending object.</param>
    /// <param name="e">The event args.</param>
    private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "FullFolderPath":
        case "RenameTempText":
          {
            this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
            this.OnPropertyChanged(() => this.ToolTip);
            break;
          }
      }
    }

    /// <summary>
    /// Refreshes the templates.
    /// </summary>
    private void RefreshTemplates()
    {
      // Children are cleared and DirInfo reset before the rebuild, so the state is consistent even
      // when Model is null. The model collections are copied so that changes made during the
      // rebuild do not break the loops.
      this.Children.Clear();
      this.DirInfo = null;
      if (this.Model != null)
      {
        this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
        foreach (TemplateFolder folder in this.Model.Folders.ToArray())
        {
          this.AddChild(folder);
        }

        foreach (Template template in this.Model.Templates.ToArray())
        {
          this.AddTemplate(template);
        }
      }
    }

    /// <summary>
    /// Template Collection Changed
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
    private void TemplateCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          {
            foreach (Template item in e.NewItems.OfType<Template>())
            {
              this.AddTemplate(item);
            }

            break;
          }

        case NotifyCollectionChangedAction.Remove:
          {
            foreach (Template item in e.OldItems.OfType<Template>())
            {
              // Find searches from this node for a template whose full name matches the removed
              // item.
              TemplateViewModel template = ExplorerBaseNode.Find<TemplateViewModel>((t) => t.GetFullName() == item.FullName, this);
              if (template != null)
              {
                template.Remove();
              }
            }

            break;
          }

        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
        case NotifyCollectionChangedAction.Reset:
          {
            this.RefreshTemplates();
            break;
          }
      }
    }

    /// <summary>
    /// Subject Property Changed
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void SubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "FullFolderPath")
      {
        // When the path changes, the children are rebuilt and the weak handlers move from the old
        // subject to the current one. Weak events keep the model from holding this view model
        // alive.
        this.RefreshTemplates();

        if (this.folder != null)
        {
          WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(this.folder, "PropertyChanged", this.ModelPropertyChanged);
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(this.folder.Templates, "CollectionChanged", this.TemplateCollectionChanged);
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(this.folder.Folders, "CollectionChanged", this.FolderCollectionChanged);
        }

        this.folder = this.Subject as TemplateFolder;
        if (this.folder != null)
        {
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(this.folder.Folders, "CollectionChanged", this.FolderCollectionChanged);
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(this.folder.Templates, "CollectionChanged", this.TemplateCollectionChanged);
          WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.folder, "PropertyChanged", this.ModelPropertyChanged);
        }
      }
      else if (e.PropertyName == "IsEnabled")
      {
        // A change in enabled state is passed up to the parent and down to the direct children so
        // their states are checked again.
        TemplateFolderViewModel parent = this.Parent as TemplateFolderViewModel;
        if (parent != null)
        {
          parent.RefreshIsEnabled();
        }

        foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
        {
          child.RefreshIsEnabled();
        }

        foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
        {
          child.RefreshIsEnabled();
        }
      }
    }

    #endregion
  }
}
