/*
 * Presents a template library folder as a node in the IDE explorer tree and keeps its child nodes,
 * enabled state and visibility in step with a TemplateFolder model and the directory on disk. When
 * a "FileSystemChangedEvent" property change arrives, the node rebuilds its children from the
 * model's Folders and Templates. It then re-subscribes to the model's collection and property
 * events, which add, remove or rebuild child nodes one change at a time. Enabled state follows
 * whether the directory exists, and a change is pushed down the whole subtree from the top-level
 * folder. Filters flow from parent to children, and a folder's visibility can depend on whether
 * any child stays visible, while create, delete, move and rename act on the directory directly and
 * report errors by logging and a message box instead of throwing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
  internal partial class TemplateFolderViewModel : ExplorerFolderNode
  {
    private static readonly Logger Log;
    /// <summary>
    /// Directory this node stands for; Rebuild and OnModelPropertyChanged set it from the model's
    /// full folder path, and it is null while there is no model.
    /// </summary>
    private DirectoryInfo _dirInfo;
    private TemplateFilter _filter;
    /// <summary>
    /// Model whose events are currently subscribed, kept apart from Subject so the handlers can be
    /// detached from the previous model when the subject changes.
    /// </summary>
    private TemplateFolder _model;

    public override bool CanRename
    {
      get {
        // The library's own root folder (the one that is its own LibraryFolder) can't be renamed;
        // other folders need their directory to exist, and the check may push a changed enabled
        // state through the tree as a side effect.
        if ((object) this.Model == null || this.Model.LibraryFolder == this.Model)
          return false;
        return this.RefreshIsEnabled(true);
      }
    }

    public DirectoryInfo DirInfo
    {
      get => this._dirInfo;
      set {
        if (this._dirInfo == value)
          return;
        this._dirInfo = value;
        this.OnPropertyChanged(() => this.DirInfo);
        // Besides storing the value, the setter copies the directory's last path segment into
        // FolderName and enables the node only if the directory exists on disk; a null value
        // disables it.
        if (this._dirInfo != null) {
          this.FolderName = this._dirInfo.Name;
          this.IsEnabled = Directory.Exists(this._dirInfo.FullName);
        } else
          this.IsEnabled = false;
      }
    }

    public TemplateFilter Filter
    {
      get => this._filter;
      // Every assignment re-applies the filter, even the same instance, which recomputes
      // visibility for this node and, through the children's Filter setters, for all descendants.
      set {
        this._filter = value;
        this.ApplyFilter(this._filter);
      }
    }

    public bool HasVisibleChildren
    {
      get => false;
    }

    public override ImageSource Icon
    {
      get {
        if (this.Model == null)
          return (ImageSource) null;
        // The root library folder has its own icon; other folders switch between open and closed
        // icons with IsExpanded.
        if (this.Model.LibraryFolder == this.Model)
          return AssemblyResourceLoader.GetImage(new Uri(Resources.TemplateFolderIcon));
        if (this.IsExpanded)
          return AssemblyResourceLoader.GetImage(new Uri(Resources.FolderOpenIcon));
        return AssemblyResourceLoader.GetImage(new Uri(Resources.FolderIcon));
      }
    }

    public override bool IsRenameValid
    {
      get {
        try {
          // Beyond the base checks, the rename is rejected when any directory under the parent
          // already has the trimmed new name, compared case-insensitively; the folder itself is
          // among them, so keeping the name or changing only its case also counts as a clash. Any
          // exception, such as a null DirInfo or parent, is logged and yields false.
          if (base.IsRenameValid)
            return !this.DirInfo.Parent.EnumerateDirectories().Any<DirectoryInfo>(new Func<DirectoryInfo, bool>(this.HasRenameTargetName));
        } catch (Exception ex) {
          TemplateFolderViewModel.Log.WarnException("Error", ex);
        }
        return false;
      }
    }

    public TemplateFolder Model
    {
      get => this.Subject as TemplateFolder;
    }

    public override string RemoveConfirmationMessage
    {
      get {
        // A message is returned only when a template node sits somewhere in the subtree at any
        // depth; an empty folder or one holding only folders gives null.
        if (this.ContainsTemplates(this.Children))
          return Resources.DeleteTemplateFolderConfirmation;
        return (string) null;
      }
    }

    public override object ToolTip
    {
      get {
        string message = this.Model == null ? (string) this.Text : this.Model.FullFolderPath;
        // A disabled folder, whose directory no longer exists, gets the resource prefix before its
        // path; without a model the node text is shown instead.
        if (!this.IsEnabled)
          return (object) (Resources.TemplateFormat + message);
        return (object) message;
      }
    }

    public override bool CanCreateFolder() => this.RefreshIsEnabled(true);

    public override bool CanDelete()
    {
      // As with renaming, the root library folder can never be deleted.
      if (this.Model == null || this.Model.LibraryFolder == this.Model)
        return false;
      return this.RefreshIsEnabled(true) && base.CanDelete();
    }

    public override bool CanDrag() => this.RefreshIsEnabled(true) && base.CanDrag();

    public override bool CanDrop(System.Windows.DragEventArgs e)
    {
      return this.RefreshIsEnabled(true) && base.CanDrop(e);
    }

    public override void CreateNewFolder()
    {
      try {
        string str1 = Path.Combine(this.DirInfo.FullName, Resources.NewFolder);
        int index = 1;
        // Picks the first free name: the base name, then the base name with 1, 2 and so on
        // appended directly, so if the base name and base name plus 1 both exist, base name plus 2
        // is created.
        while (Directory.Exists(str1))
          str1 = Path.Combine(this.DirInfo.FullName, Resources.NewFolder + index++);
        string f;
        FileHelper.SafeCreateFolder(str1, out f);
        // SafeCreateFolder reports failure through its out message; a non-empty message is
        // rethrown so it takes the same log-and-show path as any other exception.
        if (!string.IsNullOrEmpty(f))
          throw new Exception(f);
      } catch (Exception ex) {
        TemplateFolderViewModel.Log.WarnException(Resources.ErrorCreatingFolder, ex);
        MessageBoxHelper.ShowError(Resources.ErrorCreatingFolder + ex.Message, Resources.ErrorTitle);
      }
    }

    public override void Delete()
    {
      try {
        string f;
        // A false result carries its reason in the out message, which is rethrown to reach the
        // shared error handling.
        if (!FileHelper.TryForceDelete(this.DirInfo.FullName, out f, 1))
          throw new Exception(f);
      } catch (Exception ex) {
        TemplateFolderViewModel.Log.WarnException(Resources.ErrorDeletingNode, ex);
        MessageBoxHelper.ShowError(Resources.ErrorDeletingNode + ex.Message, Resources.ErrorTitle);
      }
    }

    public override void MoveTo(IBaseNode target)
    {
      // Only another template folder is a valid target; any other node makes the move a silent
      // no-op.
      TemplateFolderViewModel folderViewModel = target as TemplateFolderViewModel;
      if (folderViewModel == null)
        return;
      try {
        // The destination keeps this folder's current name under the target model's path.
        string fullFolderPath = Path.Combine(folderViewModel.Model.FullFolderPath, this.FolderName);
        // Trailing separators are trimmed from the current path before an ordinal
        // case-insensitive comparison, so moving a folder onto its own location does nothing
        // instead of failing.
        string str = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        if (fullFolderPath.Equals(str, StringComparison.OrdinalIgnoreCase))
          return;
        // DirectoryInfo.MoveTo throws when the destination already exists, and that error ends in
        // the catch below.
        this.DirInfo.MoveTo(fullFolderPath);
      } catch (Exception ex) {
        TemplateFolderViewModel.Log.DebugException(nameof (OnEndRename), ex);
        MessageBoxHelper.ShowError("Rename failed: " + ex.Message, nameof (OnEndRename));
      }
    }

    public override void OnEndRename()
    {
      try {
        // The new path is the parent plus the trimmed rename text; a case-insensitive match with
        // the current path skips the move, so an unchanged name touches nothing on disk.
        string fullName = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
        string str = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        if (!fullName.Equals(str, StringComparison.OrdinalIgnoreCase))
          this.DirInfo.MoveTo(fullName);
      } catch (Exception ex) {
        TemplateFolderViewModel.Log.DebugException(nameof (OnEndRename), ex);
        MessageBoxHelper.ShowError("Rename failed: " + ex.Message, nameof (OnEndRename));
      }
      // The base rename completion runs whether or not the move succeeded.
      base.OnEndRename();
    }

    public void Refresh()
    {
      if (this.Model == null)
        return;
      // The model is asked to refresh first, and the current filter is applied again so visibility
      // reflects the refreshed contents.
      this.Model.RefreshFolder();
      this.ApplyFilter(this.Filter);
    }

    public override bool RemoveRequiresConfirmation() => true;

    public override string ToString()
    {
      if (this.Model == null)
        return "Folder: " + (object) this.Text;
      return "Folder: " + this.Model.RelativePath;
    }

    internal void RefreshChildrenIsEnabled()
    {
      // Uses recheck false so that this top-down pass doesn't start another one from the top-level
      // folder. When this folder is disabled, every descendant is disabled without checking the
      // disk; otherwise child folders recurse and templates recheck themselves.
      this.RefreshIsEnabled(false);
      if (!this.IsEnabled) {
        this.SetChildrenEnabled(false);
        return;
      }
      foreach (TemplateFolderViewModel folderViewModel in this.Children.OfType<TemplateFolderViewModel>())
        folderViewModel.RefreshChildrenIsEnabled();
      foreach (TemplateViewModel templateViewModel in this.Children.OfType<TemplateViewModel>())
        templateViewModel.RefreshIsEnabled(false);
    }

    /// <summary>
    /// Sets the flag on every descendant, folders and templates, recursing through nested folders.
    /// </summary>
    private void SetChildrenEnabled(bool enabled)
    {
      foreach (TemplateFolderViewModel folderViewModel in this.Children.OfType<TemplateFolderViewModel>()) {
        folderViewModel.IsEnabled = enabled;
        folderViewModel.SetChildrenEnabled(enabled);
      }
      foreach (TemplateViewModel templateViewModel in this.Children.OfType<TemplateViewModel>())
        ((BaseNode) templateViewModel).IsEnabled = enabled;
    }

    internal virtual bool RefreshIsEnabled(bool recheck = true)
    {
      bool wasEnabled = this.IsEnabled;
      // Enabled exactly when DirInfo is set and its directory exists right now.
      this.IsEnabled = this.DirInfo != null && Directory.Exists(this.DirInfo.FullName);
      // The subtree is walked again only when recheck is set and the state actually flipped, so
      // repeated calls with unchanged state cost one existence check; with no template-folder
      // parent nothing propagates.
      if (recheck && wasEnabled != this.IsEnabled) {
        TemplateFolderViewModel folderViewModel = this.GetTopLevelFolder();
        if (folderViewModel != null)
          folderViewModel.RefreshChildrenIsEnabled();
      }
      return this.IsEnabled;
    }

    private TemplateFolderViewModel GetTopLevelFolder()
    {
      TemplateFolderViewModel folderViewModel = this.Parent as TemplateFolderViewModel;
      // Climbs from the parent until reaching a folder whose parent is the root node or missing;
      // for root > A > B > C, starting at C it begins at B, moves up to A because B's parent isn't
      // the root, and returns A.
      while (folderViewModel != null && folderViewModel.Parent != null && !folderViewModel.Parent.IsRoot)
        folderViewModel = folderViewModel.Parent as TemplateFolderViewModel;
      return folderViewModel;
    }

    private void AddFolder(TemplateFolder folder)
    {
      // New child folders inherit the current filter before being attached, so their visibility is
      // correct from the start.
      TemplateFolderViewModel child = new TemplateFolderViewModel(folder);
      child.Filter = this.Filter;
      this.AddChild(child);
    }

    private void AddTemplate(Cognex.Designer.IDE.Internal.Templating.Template template)
    {
      TemplateViewModel child = new TemplateViewModel(template);
      child.Filter = this.Filter;
      ((BaseNode) this).AddChild((IBaseNode) child);
    }

    private void ApplyFilter(TemplateFilter filter)
    {
      // The folder's own visibility comes first: no filter shows it, HideDisabled hides a disabled
      // folder, and a search string must occur in the node text as a case-insensitive substring.
      if (filter == null)
        this.IsVisible = true;
      else if (filter.HideDisabled && !this.IsEnabled)
        this.IsVisible = false;
      else if (!string.IsNullOrWhiteSpace(filter.SearchString))
        this.IsVisible = this.Text.ToLower().Contains(filter.SearchString.ToLower());
      else
        this.IsVisible = true;
      // Children get the filter next, and each computes its own visibility, so they are settled
      // before the check below reads them.
      foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
        child.Filter = filter;
      foreach (TemplateFolderViewModel folderViewModel in this.Children.OfType<TemplateFolderViewModel>())
        folderViewModel.Filter = filter;
      // In folders-only mode, or without a filter, the folder keeps the result computed from its
      // own state.
      if (filter == null || filter.ShowFoldersOnly)
        return;
      // With all template types and no search text, nothing narrows the tree, so the own result
      // also stands.
      if (filter.TemplateType == TemplateType.All && string.IsNullOrWhiteSpace(filter.SearchString))
        return;
      // Otherwise visibility is replaced by whether any child is visible: a folder whose name
      // matches but whose children are all hidden is hidden, and so is an empty folder.
      this.IsVisible = this.Children.Any<IBaseNode>(new Func<IBaseNode, bool>(TemplateFolderViewModel.IsNodeVisible));
    }

    private bool ContainsTemplates(ObservableCollection<IBaseNode> children)
    {
      // Depth-first search that stops at the first template node found.
      if (children.OfType<TemplateViewModel>().Any<TemplateViewModel>())
        return true;
      foreach (TemplateFolderViewModel folderViewModel in children.OfType<TemplateFolderViewModel>())
      {
        if (this.ContainsTemplates(folderViewModel.Children))
          return true;
      }
      return false;
    }

    /// <summary>
    /// A removed folder is matched by exact full path; replace and move rebuild all children, while
    /// reset removes every folder child, iterating over a copy because removal changes the collection.
    /// </summary>
    private void OnFoldersChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action) {
        case NotifyCollectionChangedAction.Add:
          foreach (TemplateFolder folder in e.NewItems.OfType<TemplateFolder>())
            this.AddFolder(folder);
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (TemplateFolder folder in e.OldItems.OfType<TemplateFolder>())
          {
            TemplateFolder f = folder;
            TemplateFolderViewModel folderViewModel = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault<TemplateFolderViewModel>((Func<TemplateFolderViewModel, bool>) (t => t.Model.FullFolderPath.Equals(f.FullFolderPath)));
            if (folderViewModel != null)
              ((BaseNode) folderViewModel).Remove();
          }
          break;
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
          this.Rebuild();
          break;
        case NotifyCollectionChangedAction.Reset:
          IBaseNode[] array = this.Children.OfType<TemplateFolderViewModel>().ToArray<IBaseNode>();
          for (int index = 0; index < array.Length; ++index)
          {
            IBaseNode t = array[index];
            t.Remove();
          }
          break;
      }
    }

    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only path changes matter; assigning a new DirectoryInfo also refreshes FolderName and
      // enabled state through the setter, and the tooltip is re-raised because it shows the path.
      if (e.PropertyName != "Path" && e.PropertyName != "FullFolderPath")
        return;
      this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
      this.OnPropertyChanged(() => this.ToolTip);
    }

    private void Rebuild()
    {
      // DirInfo is cleared before being set again, so the node is disabled while there is no
      // model.
      this.Children.Clear();
      this.DirInfo = (DirectoryInfo) null;
      if (this.Model == null)
        return;
      this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
      // Snapshots the model's collections with ToArray so that changes raised while children are
      // added don't break the enumeration.
      foreach (TemplateFolder folder in this.Model.Folders.ToArray<TemplateFolder>())
        this.AddFolder(folder);
      foreach (Cognex.Designer.IDE.Internal.Templating.Template template in this.Model.Templates.ToArray<Cognex.Designer.IDE.Internal.Templating.Template>())
        this.AddTemplate(template);
    }

    private void OnTemplatesChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action) {
        case NotifyCollectionChangedAction.Add:
          foreach (Cognex.Designer.IDE.Internal.Templating.Template template1 in e.NewItems.OfType<Cognex.Designer.IDE.Internal.Templating.Template>())
            this.AddTemplate(template1);
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (Cognex.Designer.IDE.Internal.Templating.Template item in e.OldItems.OfType<Cognex.Designer.IDE.Internal.Templating.Template>())
          {
            Cognex.Designer.IDE.Internal.Templating.Template template2 = item;
            // A template node is found by comparing its full name with the removed template's full
            // name using ordinal string equality.
            TemplateViewModel child = ExplorerBaseNode.Find<TemplateViewModel>((Func<TemplateViewModel, bool>) (t => t.GetFullName() == template2.FullName), (IBaseNode) this);
            if (child != null)
              ((BaseNode) child).Remove();
          }
          break;
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
        // Unlike folder changes, a reset of templates rebuilds the whole node, folder children
        // included.
        case NotifyCollectionChangedAction.Reset:
          this.Rebuild();
          break;
      }
    }

    private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Rebuild reads Subject through Model, so it runs before the handlers are swapped; the old
      // model is unsubscribed before the new one is subscribed, which keeps any model from being
      // attached twice.
      if (e.PropertyName == "FileSystemChangedEvent") {
        this.Rebuild();
        if (this._model != null) {
          this._model.Folders.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnFoldersChanged);
          this._model.Templates.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnTemplatesChanged);
          this._model.PropertyChanged -= new PropertyChangedEventHandler(this.OnModelPropertyChanged);
        }
        this._model = this.Subject as TemplateFolder;
        if (this._model != null) {
          this._model.Folders.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnFoldersChanged);
          this._model.Templates.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnTemplatesChanged);
          this._model.PropertyChanged += new PropertyChangedEventHandler(this.OnModelPropertyChanged);
        }
      } else if (e.PropertyName == "Parent") {
        // After the node moves under a new parent, the parent and direct children recheck their
        // enabled state, and any that flips triggers a pass down from its top-level folder.
        TemplateFolderViewModel folderViewModel = this.Parent as TemplateFolderViewModel;
        if (folderViewModel != null)
          folderViewModel.RefreshIsEnabled(true);
        foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
          child.RefreshIsEnabled(true);
        foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
          child.RefreshIsEnabled(true);
      }
    }

    private bool HasRenameTargetName(DirectoryInfo c)
    {
      // Compares a directory name with the trimmed rename text, ignoring case; used by
      // IsRenameValid for every directory under the parent.
      return c.Name.Equals(((string) this.RenameTempText).Trim(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Predicate used by ApplyFilter to test whether any child is still visible.
    /// </summary>
    private static bool IsNodeVisible(IBaseNode c) => c.IsVisible;

    static TemplateFolderViewModel()
    {
      // The logger is created once per class, before any instance uses it.
      TemplateFolderViewModel.Log = SystemLog.GetCurrentClassLogger();
    }
  }
}
