/*
 * Shows one template folder from disk as a node in the explorer tree, and keeps that node in step
 * with the folder's model and with the directory itself. A model change to Path triggers
 * RebuildTemplateFolders, which builds child folder nodes at once and queues template nodes on the
 * dispatcher. Collection-change handlers then add or remove single children, or rebuild everything
 * for Replace, Move and Reset. Enabled state follows whether the directory exists; a change
 * cascades from the topmost folder ancestor down through RefreshChildrenIsEnabled and
 * SetChildrenEnabled. Filters pass down the tree through the Filter setter, and create, delete,
 * move and rename failures are logged and shown in an error box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.IO.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
  internal partial class TemplateFolderViewModel : ExplorerFolderNode
  {
    static TemplateFolderViewModel()
    {
      log = LogManager.GetLogger(typeof(TemplateFolderViewModel));
    }

    #region Properties

    public override bool CanRename
    {
      get
      {
        // The library's root folder, and a node with no model, can never be renamed; otherwise
        // renaming depends on the directory still existing, checked on disk each time.
        if ((Model == null) || Model.LibraryFolder == Model)
          return false;
        return this.RefreshIsEnabled();
      }
    }

    public DirectoryInfo DirInfo
    {
      get => this.dirInfo;
      // DirectoryInfo has no value equality, so this check compares references: a new instance for
      // the same path still passes, refreshing FolderName and IsEnabled.
      set
      {
        if (this.dirInfo == value)
          return;
        this.dirInfo = value;
        this.OnPropertyChanged(() => this.DirInfo);
        if (this.dirInfo != null)
        {
          this.FolderName = this.dirInfo.Name;
          this.IsEnabled = Directory.Exists(this.dirInfo.FullName);
        }
        else
          this.IsEnabled = false;
      }
    }

    public TemplateFilter Filter
    {
      get => this.filter;
      // There is no equality check, so assigning even the same filter re-runs visibility for this
      // whole subtree.
      set
      {
        this.filter = value;
        this.UpdateChildrenFilter(this.filter);
      }
    }

    public bool HasVisibleChildren => false;

    public override ImageSource Icon
    {
      get
      {
        // The library root gets the plain folder image; other folders choose between two images by
        // their expanded state.
        if (this.Model == null)
          return (ImageSource) null;
        if (this.Model.LibraryFolder == this.Model)
          return AssemblyResourceLoader.GetImage(new Uri("/IDE;component/Explorer/Nodes/Images/Folder.png", UriKind.Relative));
        return this.IsExpanded ? AssemblyResourceLoader.GetImage(new Uri("/Templates.IDE;component/UI/Root/Images/Closed-Templates.png", UriKind.Relative)) : AssemblyResourceLoader.GetImage(new Uri("/Templates.IDE;component/UI/Root/Images/Templates.png", UriKind.Relative));
      }
    }

    public override bool IsRenameValid
    {
      get
      {
        // Any failure, such as a null DirInfo or a directory with no parent, is logged and makes
        // the rename invalid rather than throwing.
        try
        {
          // A name clashes with a sibling directory regardless of case, so "Data" is rejected when
          // "data" already exists next to it.
          if (base.IsRenameValid)
            return !this.DirInfo.Parent.EnumerateDirectories().Any(this.MatchesRenameText);
        }
        catch (Exception ex)
        {
          TemplateFolderViewModel.log.WarnException("Problem renaming a folder.", ex);
        }
        return false;
      }
    }

    public TemplateFolder Model => this.Subject as TemplateFolder;

    /// <summary>
    /// A confirmation text is returned only if a template exists somewhere beneath this folder, at
    /// any depth; an empty subtree yields null.
    /// </summary>
    public override string RemoveConfirmationMessage => !this.HasTemplates((ObservableCollection<IBaseNode>) this.Children) ? (string) null : Resources.AllTemplatesUnderThisFolderWillBeDeleted;

    public override object ToolTip
    {
      get
      {
        string text = this.Model == null ? this.Text : this.Model.FullFolderPath;
        // A disabled folder, whose directory is missing, gets the status text placed before its
        // path.
        return this.IsEnabled ? (object) text : (object) (Resources.TemplatesStatus_NotificationTopRow + text);
      }
    }

    #endregion Properties

    #region Methods

    public override bool CanCreateFolder() => this.RefreshIsEnabled();

    public override bool CanDelete()
    {
      if (this.Model == null || this.Model.LibraryFolder == this.Model)
        return false;
      return !this.RefreshIsEnabled() ? false : base.CanDelete();
    }

    public override bool CanDrag() => this.RefreshIsEnabled() && base.CanDrag();

    public override bool CanDrop(DragEventArgs e) => this.RefreshIsEnabled() && base.CanDrop(e);

    public override void CreateNewFolder()
    {
      try
      {
        string folderPath = Path.Combine(this.DirInfo.FullName, Resources.NewFolder);
        int num = 1;
        // The numeric suffix starts at 1 because of the post-increment: if "New Folder" exists,
        // "New Folder1" is tried next, then "New Folder2", and so on.
        while (Directory.Exists(folderPath))
          folderPath = Path.Combine(this.DirInfo.FullName, Resources.NewFolder + (num++).ToString());
        string message;
        FileHelper.SafeCreateFolder(folderPath, out message);
        // SafeCreateFolder reports failure through its message, so a non-empty message is turned
        // into an exception to reach the shared error handling below.
        if (!string.IsNullOrEmpty(message))
          throw new Exception(message);
      }
      catch (Exception ex)
      {
        TemplateFolderViewModel.log.WarnException("Problem creating new folder.", ex);
        MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
      }
    }

    public override void Delete()
    {
      try
      {
        string message;
        // A failed delete is turned into an exception, so it gets the same logging and error box
        // as any other failure; the node is not removed here.
        if (!Cognex.Designer.Utils.IO.FileHelper.TryForceDelete(this.DirInfo.FullName, out message, 1))
          throw new Exception(message);
      }
      catch (Exception ex)
      {
        TemplateFolderViewModel.log.WarnException("Delete failed", ex);
        MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
      }
    }

    public override void MoveTo(IBaseNode target)
    {
      // Drops onto anything other than a template folder node are ignored.
      if (!(target is TemplateFolderViewModel viewModel))
        return;
      try
      {
        string str1 = Path.Combine(viewModel.Model.FullFolderPath, this.FolderName);
        // Trimming trailing separators lets a path with a trailing slash compare equal to the
        // combined path.
        string str2 = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        // Paths are compared regardless of case, so dropping a folder onto its current parent (for
        // example target "C:\T\A" and current "C:\T\A\X\") moves nothing.
        if (!str1.Equals(str2, StringComparison.OrdinalIgnoreCase))
          this.fileOperations.MoveDirectory(str2, str1);
      }
      catch (Exception ex)
      {
        TemplateFolderViewModel.log.DebugException("Unable to move directory.", ex);
        MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
      }
    }

    public override void OnEndRename()
    {
      try
      {
        // The new name is trimmed, and the directory stays under the same parent; an unchanged
        // name leaves the disk untouched.
        string path = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
        string str = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        if (!path.Equals(str, StringComparison.OrdinalIgnoreCase))
          this.DirInfo.MoveTo(path);
      }
      catch (Exception ex)
      {
        TemplateFolderViewModel.log.DebugException("Unable to move directory.", ex);
        MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
      }
      // The base rename completion runs even when the move failed, so rename mode always ends.
      base.OnEndRename();
    }

    public void Refresh()
    {
      if (this.Model == null)
        return;
      this.Model.RefreshFolder();
      // The filter is applied again after the model reloads, so that new or changed children get
      // the current visibility.
      this.UpdateChildrenFilter(this.Filter);
    }

    public override bool RemoveRequiresConfirmation() => true;

    public override string ToString() => this.Model == null ? "Node: " + this.Text : "Node: " + this.Model.RelativePath;

    internal void RefreshChildrenIsEnabled()
    {
      // Passing false keeps this call from asking the topmost folder to refresh again, which would
      // restart the cascade this method is already part of.
      this.RefreshIsEnabled(false);
      if (!this.IsEnabled)
      {
        // Once a folder is missing, its whole subtree is disabled without any further disk checks.
        this.SetChildrenEnabled(false);
        return;
      }
      foreach (TemplateFolderViewModel folder in this.Children.OfType<TemplateFolderViewModel>())
        folder.RefreshChildrenIsEnabled();
      foreach (TemplateViewModel template in this.Children.OfType<TemplateViewModel>())
        template.RefreshIsEnabled(false);
    }

    /// <summary>
    /// Sets the flag on every node below this one without checking the disk; only RefreshIsEnabled
    /// checks whether directories exist.
    /// </summary>
    private void SetChildrenEnabled(bool enabled)
    {
      foreach (TemplateFolderViewModel folder in this.Children.OfType<TemplateFolderViewModel>())
      {
        folder.IsEnabled = enabled;
        folder.SetChildrenEnabled(enabled);
      }
      foreach (TemplateViewModel template in this.Children.OfType<TemplateViewModel>())
        template.IsEnabled = enabled;
    }

    internal virtual bool RefreshIsEnabled(bool recheck = true)
    {
      bool isEnabled = this.IsEnabled;
      this.IsEnabled = this.DirInfo != null && Directory.Exists(this.DirInfo.FullName);
      // Only a real change in state starts a refresh, and it starts from the topmost folder, so
      // siblings and descendants are rechecked as well.
      if (recheck && this.IsEnabled != isEnabled)
        this.FindParentFolder()?.RefreshChildrenIsEnabled();
      return this.IsEnabled;
    }

    /// <summary>
    /// Despite its name, this walks up to the folder just below the root. For Root &gt; A &gt; B
    /// &gt; C, called on C it starts at B, moves to A, and stops because A's parent is the root. It
    /// returns null if some ancestor is not a folder node.
    /// </summary>
    private TemplateFolderViewModel FindParentFolder()
    {
      TemplateFolderViewModel templateFolderViewModel = this.Parent as TemplateFolderViewModel;
      while (templateFolderViewModel != null && templateFolderViewModel.Parent != null && !templateFolderViewModel.Parent.IsRoot)
        templateFolderViewModel = templateFolderViewModel.Parent as TemplateFolderViewModel;
      return templateFolderViewModel;
    }

    private void BuildNestedFolder(TemplateFolder templateFolder)
    {
      TemplateFolderViewModel newFolder = new TemplateFolderViewModel(templateFolder, this.templateServices, this.Register, this.automationIdSuffix, this.fileOperations);
      // The filter is copied before the child is added, so the new node is filtered as soon as it
      // appears.
      newFolder.Filter = this.Filter;
      this.AddChild((IBaseNode) newFolder);
    }

    private void BuildTemplate(Template template)
    {
      // Template nodes are created later on the UI dispatcher; if there is no current Application,
      // nothing is built.
      Application.Current?.Dispatcher.BeginInvoke((Delegate) new System.Action(() =>
      {
        TemplateViewModel templateViewModel = new TemplateViewModel(template, this.templateServices, this.Register, this.automationIdSuffix);
        // The duplicate check runs inside the queued callback because other nodes may have been
        // added by then. A template whose file path is already shown is skipped.
        if (!this.Children.OfType<TemplateViewModel>().All(t => t.FilePath != templateViewModel.FilePath))
          return;
        templateViewModel.Filter = this.Filter;
        this.AddChild((IBaseNode) templateViewModel);
      }), new object[0]);
    }

    private void UpdateChildrenFilter(TemplateFilter filter)
    {
      // Own visibility, in order of precedence: no filter shows the folder; hiding disabled items
      // hides a missing folder; an empty search shows it; otherwise the name must contain the
      // search text, so "cal" matches "Calibration".
      if (filter == null)
        this.IsVisible = true;
      else if (filter.HideDisabled && !this.IsEnabled)
        this.IsVisible = false;
      else if (string.IsNullOrWhiteSpace(filter.SearchString))
        this.IsVisible = true;
      else
        this.IsVisible = this.Text.ToLower().Contains(filter.SearchString.ToLower());
      // Children receive the filter before the rule below reads their IsVisible, and the folder
      // setter repeats this recursively.
      foreach (TemplateViewModel templateViewModel in this.Children.OfType<TemplateViewModel>())
        templateViewModel.Filter = filter;
      foreach (TemplateFolderViewModel templateFolderViewModel in this.Children.OfType<TemplateFolderViewModel>())
        templateFolderViewModel.Filter = filter;
      if (filter == null || filter.ShowFoldersOnly)
        return;
      // When a type or search filter is active, visibility depends only on the children,
      // overriding the name match above: a folder named "Cal" with no visible children is hidden.
      if (filter.TemplateType != Cognex.Designer.IDE.Internal.Templating.TemplateType.All || !string.IsNullOrWhiteSpace(filter.SearchString))
        this.IsVisible = this.Children.Any<IBaseNode>(child => child.IsVisible);
    }

    private bool HasTemplates(ObservableCollection<IBaseNode> children)
    {
      // A depth-first search that stops at the first template found.
      if (children.OfType<TemplateViewModel>().Any<TemplateViewModel>())
        return true;
      foreach (TemplateFolderViewModel child in children.OfType<TemplateFolderViewModel>())
      {
        if (this.HasTemplates(child.Children))
          return true;
      }
      return false;
    }

    private bool MatchesRenameText(DirectoryInfo directory) => directory.Name.Equals(this.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase);

    private void OnFolderCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (TemplateFolder folder in e.NewItems.OfType<TemplateFolder>())
            this.BuildNestedFolder(folder);
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (TemplateFolder folder in e.OldItems.OfType<TemplateFolder>())
          {
            // Folder nodes are matched to removed models by their full path, with case-sensitive
            // ordinal comparison.
            TemplateFolderViewModel node = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault<TemplateFolderViewModel>(f => f.Model.FullFolderPath.Equals(folder.FullFolderPath));
            if (node != null)
              node.Remove();
          }
          break;
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
          this.RebuildTemplateFolders();
          break;
        // A Reset of the folder collection removes every child, templates included, and then
        // rebuilds them from the model.
        case NotifyCollectionChangedAction.Reset:
          // The children are copied to an array first, because Remove changes the collection being
          // enumerated.
          foreach (IBaseNode child in this.Children.ToArray<IBaseNode>())
            child.Remove();
          this.RebuildTemplateFolders();
          break;
      }
    }

    private void OnModelChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "RelativePath" || string.Equals(e.PropertyName, "Path", StringComparison.Ordinal))
      {
        // A new DirectoryInfo is needed because the path changed; the DirInfo setter then updates
        // FolderName and IsEnabled.
        this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
        this.OnPropertyChanged(() => this.ToolTip);
      }
    }

    private void OnTemplateCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      ++this.templateUpdateDepth;
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (Template template in e.NewItems.OfType<Template>())
            this.BuildTemplate(template);
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (Template template in e.OldItems.OfType<Template>())
          {
            // Templates are matched by full name, searching from this node.
            TemplateViewModel node = ExplorerBaseNode.Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, (IBaseNode) this);
            if (node != null)
              node.Remove();
          }
          break;
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
        // Any change other than a single add or remove rebuilds the whole folder, including
        // subfolders.
        case NotifyCollectionChangedAction.Reset:
          this.RebuildTemplateFolders();
          break;
      }
      --this.templateUpdateDepth;
    }

    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Path")
      {
        // The children are rebuilt first, then the weak subscriptions move from the old model to
        // the current Subject. Weak handlers keep the model from holding this node alive.
        this.RebuildTemplateFolders();
        if (this.subscribedModel != null)
        {
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged) this.subscribedModel.Folders, nameof(INotifyCollectionChanged.CollectionChanged), this.OnFolderCollectionChanged);
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged) this.subscribedModel.Templates, nameof(INotifyCollectionChanged.CollectionChanged), this.OnTemplateCollectionChanged);
          WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler((INotifyPropertyChanged) this.subscribedModel, nameof(INotifyPropertyChanged.PropertyChanged), this.OnModelChanged);
        }
        this.subscribedModel = this.Subject as TemplateFolder;
        if (this.subscribedModel == null)
          return;
        WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged) this.subscribedModel.Folders, nameof(INotifyCollectionChanged.CollectionChanged), this.OnFolderCollectionChanged);
        WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged) this.subscribedModel.Templates, nameof(INotifyCollectionChanged.CollectionChanged), this.OnTemplateCollectionChanged);
        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged) this.subscribedModel, nameof(INotifyPropertyChanged.PropertyChanged), this.OnModelChanged);
      }
      else if (e.PropertyName == "FoldersChanged")
      {
        // The parent, child folders and templates each recheck their directories, and any change
        // in state cascades through RefreshIsEnabled.
        if (this.Parent is TemplateFolderViewModel parent)
          parent.RefreshIsEnabled(true);
        foreach (TemplateFolderViewModel folder in this.Children.OfType<TemplateFolderViewModel>())
          folder.RefreshIsEnabled(true);
        foreach (TemplateViewModel template in this.Children.OfType<TemplateViewModel>())
          template.RefreshIsEnabled(true);
      }
    }

    private void RebuildTemplateFolders()
    {
      this.Children.Clear();
      // Clearing DirInfo first disables the node, so a folder with no model ends up disabled and
      // empty.
      this.DirInfo = null;
      if (this.Model == null)
        return;
      this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
      // Snapshots taken with ToArray protect the loops from collection changes during the build.
      // Folders appear at once, while templates arrive later through the dispatcher.
      TemplateFolder[] folders = this.Model.Folders.ToArray<TemplateFolder>();
      for (int index = 0; index < folders.Length; ++index)
        this.BuildNestedFolder(folders[index]);
      Template[] templates = this.Model.Templates.ToArray<Template>();
      for (int index = 0; index < templates.Length; ++index)
        this.BuildTemplate(templates[index]);
    }

    #endregion Methods

    #region Fields and Events

    private DirectoryInfo dirInfo;
    private TemplateFilter filter;
    /// <summary>
    /// Used only by MoveTo to move directories.
    /// </summary>
    private IFileOperations fileOperations;
    /// <summary>
    /// The model that currently holds this node's weak handlers, kept so they can be removed when
    /// Subject changes.
    /// </summary>
    private TemplateFolder subscribedModel;
    /// <summary>
    /// Counts how deeply template collection changes are being handled at the moment.
    /// </summary>
    private int templateUpdateDepth;

    #endregion Fields and Events
  }
}
