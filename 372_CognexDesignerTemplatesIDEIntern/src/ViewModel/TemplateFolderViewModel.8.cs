/*
 * Presents a template folder on disk as an explorer tree node whose children mirror the subfolders
 * and templates of its TemplateFolder model. When the Model property changes, the node rebuilds
 * its children and moves its weak subscriptions from the old model's Folders, Templates and
 * PropertyChanged events to the new model; those handlers then add, remove or rebuild child nodes
 * as the model changes. Whether the node is enabled follows whether its directory exists, and a
 * change in that state starts a recheck from the topmost folder below the tree root. Filter
 * settings flow down the tree through the Filter setter, which sets this node's visibility and
 * hands the filter to every child. Rename, move, delete and new-folder commands act on the file
 * system directly and report failures in a message box instead of throwing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Internal.Model;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
  internal class TemplateFolderViewModel : ExplorerFolderNode
  {
    private static readonly ILogger logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));
    /// <summary>
    /// Kept so child nodes built in AddTemplate and AddTemplateFolder get the same images as this
    /// node.
    /// </summary>
    private readonly Image images;
    /// <summary>
    /// Directory this node acts on; null when there is no model, which leaves the node disabled.
    /// </summary>
    private DirectoryInfo dirInfo;
    private TemplateFilter filter;
    /// <summary>
    /// The model whose collections and PropertyChanged event are currently handled, kept so the
    /// handlers can be detached when Model changes.
    /// </summary>
    private TemplateFolder oldModel;

    public TemplateFolderViewModel(TemplateFolder folder, Image images, IRegister register)
      : base(folder, images, register)
    {
      this.images = images;
      AddCompatibleType(typeof(TemplateFolder));
      AddCompatibleType(typeof(Template));
      AddCompatibleType(typeof(TemplateViewModel));
      IsText = false;
      // Weak subscription to this node's own PropertyChanged, limited to Model and Root;
      // OnNodePropertyChanged does the rebuild and the enabled rechecks for them.
      PropertyChangedEventManager.AddHandler(this, OnNodePropertyChanged, "Model");
      PropertyChangedEventManager.AddHandler(this, OnNodePropertyChanged, "Root");
    }

    public override string RemoveConfirmationMessage
    {
      get
      {
        // The whole subtree is searched, so a folder holding only subfolders that contain
        // templates still gets the warning; null means no custom message.
        if (ChildrenHasTemplates(Children))
        {
          return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
        }

        return null;
      }
    }

    public override bool CanRename
    {
      get
      {
        // A model that is its own LibraryFolder is the library folder itself, which can be neither
        // renamed nor deleted.
        if (Model == null || Model.LibraryFolder == Model)
        {
          return false;
        }

        // RefreshIsEnabled runs with recheck on, so merely asking can trigger a tree-wide enabled
        // refresh when the directory appeared or vanished.
        return RefreshIsEnabled();
      }
    }

    public override object ToolTip
    {
      get
      {
        string tip = Model == null ? Text : Model.FullFolderPath;
        if (!IsEnabled)
        {
          return string.Concat(Resources.DisabledByTheCurrentSetup__, tip);
        }

        return tip;
      }
    }

    public DirectoryInfo DirInfo
    {
      get
      {
        return dirInfo;
      }
      set
      {
        // Reference comparison: a new DirectoryInfo for the same path still counts as a change and
        // re-runs the existence check.
        if (dirInfo == value)
        {
          return;
        }

        dirInfo = value;

        OnPropertyChanged(() => DirInfo);

        if (dirInfo == null)
        {
          IsEnabled = false;
        }
        else
        {
          FolderName = dirInfo.Name;
          // Enabled reflects whether the directory exists at the moment of assignment; it is not
          // watched afterwards.
          IsEnabled = Directory.Exists(dirInfo.FullName);
        }
      }
    }

    public TemplateFilter Filter
    {
      get
      {
        return filter;
      }
      set
      {
        // No equality check, so every assignment re-runs filtering for the whole subtree.
        filter = value;
        RefreshChildrenFromFilter(filter);
      }
    }

    public override ImageSource Icon
    {
      get
      {
        if (Model == null)
        {
          return null;
        }

        if (Model.LibraryFolder == Model)
        {
          return AssemblyResourceLoader.GetImage(new Uri(Images.HyperSensorFolderShortcut));
        }

        // Collapsed and expanded folders get different icons; the library folder gets its own
        // whatever the expansion.
        if (!IsExpanded)
        {
          return AssemblyResourceLoader.GetImage(new Uri(Images.TemplateBankFolder));
        }

        return AssemblyResourceLoader.GetImage(new Uri(Images.TypeFolder));
      }
    }

    public bool HasVisibleChildren
    {
      get
      {
        return false;
      }
    }

    public override bool IsRenameValid
    {
      get
      {
        try
        {
          if (base.IsRenameValid)
          {
            // Valid only if the base accepts it and no sibling directory already has the trimmed
            // name, compared case-insensitively; renaming to " Parts " fails when a sibling named
            // "parts" exists. Any exception, such as a null DirInfo or parent, is logged and makes
            // the rename invalid.
            return !DirInfo.Parent.EnumerateDirectories().Any(n => n.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
          }
        }
        catch (Exception ex)
        {
          logger.WarnException("[TemplateFolderViewModel.IsRenameValid]", ex);
        }

        return false;
      }
    }

    public TemplateFolder Model
    {
      get
      {
        return Subject as TemplateFolder;
      }
    }

    public override bool CanCreateFolder()
    {
      return RefreshIsEnabled();
    }

    public override bool CanDelete()
    {
      if (Model == null || (Model.LibraryFolder == Model))
      {
        return false;
      }
      
      // The directory check runs first; the base check is reached only when the directory exists.
      return RefreshIsEnabled() && base.CanDelete();
    }

    public override bool CanDrag()
    {
      return RefreshIsEnabled() && base.CanDrag();
    }

    public override bool CanDrop(DragEventArgs e)
    {
      return RefreshIsEnabled() && base.CanDrop(e);
    }

    public override void CreateNewFolder()
    {
      try
      {
        // The first free name wins: the base name, then the base name with 1, 2 and so on appended
        // directly; if the base name and the base name with 1 both exist, the loop settles on the
        // base name with 2.
        string path = Path.Combine(DirInfo.FullName, Resources.NewFolder);
        int count = 1;

        while (Directory.Exists(path))
        {
          path = Path.Combine(DirInfo.FullName, Resources.NewFolder + count++);
        }

        string errorMessage;
        // Failure comes back through errorMessage rather than an exception; a non-empty message is
        // thrown so it reaches the same log and message box as other errors.
        FileHelper.SafeCreateFolder(path, out errorMessage);
        if (!string.IsNullOrEmpty(errorMessage))
        {
          throw new Exception(errorMessage);
        }
      }
      catch (Exception ex)
      {
        logger.WarnException("[TemplateFolderViewModel.CreateNewFolder]", ex);
        MessageBoxHelper.ShowError(string.Concat(Resources.UnableToCreateANewFolder, ex.Message), Resources.UnableToCreateNewFolder);
      }
    }

    public override void Delete()
    {
      try
      {
        string errorMessage;
        // A failed delete is turned into an exception so one catch handles it together with
        // exceptions such as a null DirInfo.
        if (!FileHelper.TryForceDelete(DirInfo.FullName, out errorMessage, 1))
        {
          throw new Exception(errorMessage);
        }
      }
      catch (Exception ex)
      {
        logger.WarnException("[TemplateFolderViewModel.Delete]", ex);
        MessageBoxHelper.ShowError(string.Concat(Resources.UnableToDeleteFolder, ex.Message), Resources.UnableToDeleteFolder__2);
      }
    }

    public override void MoveTo(IBaseNode target)
    {
      // Only folder targets are handled; a drop on any other node does nothing.
      TemplateFolderViewModel folder = target as TemplateFolderViewModel;
      if (folder == null)
      {
        return;
      }

      try
      {
        // Destination is the target folder's path plus this folder's current name, so the name is
        // kept.
        String sourceDirName = Path.Combine(folder.Model.FullFolderPath, FolderName);
        // Trailing separators are trimmed so a trailing slash does not make an unchanged
        // path look different. No move happens when the target equals the current path.
        String currentDirName = DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

        if (sourceDirName.Equals(currentDirName, StringComparison.OrdinalIgnoreCase) == false)
        {
          // DirectoryInfo.MoveTo also points DirInfo at the new location.
          DirInfo.MoveTo(sourceDirName);
        }
      }
      catch (Exception ex)
      {
        logger.DebugException("[TemplateFolderViewModel.OnEndRename]", ex);
        MessageBoxHelper.ShowError(string.Concat(Resources.UnableToPerformTheRename, ex.Message), Resources.UnableToRename);
      }
    }

    public override void OnEndRename()
    {
      try
      {
        // The renamed folder stays in the same parent, under the trimmed rename text.
        string target = Path.Combine(DirInfo.Parent.FullName, RenameTempText.Trim());

        String currentDirName = DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

        // The comparison ignores case, so a rename that only changes letter case, such as "parts"
        // to "Parts", moves nothing.
        if (target.Equals(currentDirName, StringComparison.OrdinalIgnoreCase) == false)
        {
          DirInfo.MoveTo(target);
        }
      }
      catch (Exception ex)
      {
        logger.DebugException("[TemplateFolderViewModel.OnEndRename]", ex);
        MessageBoxHelper.ShowError(string.Concat(Resources.UnableToPerformTheRename, ex.Message), Resources.UnableToRename);
      }
      // Runs whether the move succeeded or failed, since it sits outside the try.
      base.OnEndRename();
    }

    public void Refresh()
    {
      if (Model != null)
      {
        // The model's own refresh comes first so filtering then works on the children as they
        // stand afterwards.
        Model.RefreshFolder();
      }
      RefreshChildrenFromFilter(Filter);
    }

    public override bool RemoveRequiresConfirmation()
    {
      return true;
    }

    public override string ToString()
    {
      if (Model == null)
      {
        // The "@" prefix is followed by the model's relative path, or by the node text when there
        // is no model.
        return "@" + Text;
      }

      return "@" + Model.RelativePath;
    }

    internal void RefreshChildrenIsEnabled()
    {
      // recheck is off because this method is what a recheck calls; turning it on could start
      // another walk from the top folder.
      RefreshIsEnabled(recheck: false);

      // A missing folder disables its whole subtree. Subfolders get IsEnabled set and pass the
      // call on to their own children.
      if (!IsEnabled)
      {
        EnableChildren(false);
        return;
      }

      // Enabled subfolders recompute their own state from disk and recurse; templates recompute
      // theirs without rechecking.
      foreach (TemplateFolderViewModel folderViewModel in Children.OfType<TemplateFolderViewModel>())
      {
        folderViewModel.RefreshChildrenIsEnabled();
      }

      foreach (TemplateViewModel templateViewModel in Children.OfType<TemplateViewModel>())
      {
        templateViewModel.RefreshIsEnabled(recheck: false);
      }
    }

    /// <summary>
    /// Forces a state on the whole subtree without looking at the disk; here it is only called with
    /// false.
    /// </summary>
    private void EnableChildren(bool enabled)
    {
      foreach (TemplateFolderViewModel folderViewModel in Children.OfType<TemplateFolderViewModel>())
      {
        folderViewModel.IsEnabled = enabled;
        folderViewModel.EnableChildren(enabled);
      }

      foreach (TemplateViewModel templateViewModel in Children.OfType<TemplateViewModel>())
      {
        templateViewModel.IsEnabled = enabled;
      }
    }

    internal virtual bool RefreshIsEnabled(bool recheck = true)
    {
      var oldEnabled = IsEnabled;
      IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);

      // A change in state, with recheck asked for, recomputes the tree from the top folder,
      // because a folder that vanished or appeared affects everything below it.
      if (recheck && oldEnabled != IsEnabled)
      {
        TemplateFolderViewModel tfvm = GetRootFolder();
        if (tfvm != null)
        {
          tfvm.RefreshChildrenIsEnabled();
        }
      }

      return IsEnabled;
    }

    /// <summary>
    /// Walks up until the next parent is the tree root, returning the folder just below it: for
    /// Root &gt; A &gt; B &gt; C, starting from C it begins at B, moves to A, sees A's parent is
    /// the root and returns A. It returns null when a parent on the way is not a
    /// TemplateFolderViewModel.
    /// </summary>
    private TemplateFolderViewModel GetRootFolder()
    {
      TemplateFolderViewModel rootFolder = Parent as TemplateFolderViewModel;
      while (rootFolder != null && rootFolder.Parent != null)
      {
        if (rootFolder.Parent.IsRoot)
        {
          break;
        }
        rootFolder = rootFolder.Parent as TemplateFolderViewModel;
      }
      return rootFolder;
    }

    private void AddTemplate(Template model)
    {
      TemplateViewModel templateViewModel = new TemplateViewModel(model, images, Register);
      // New children take the current filter so they follow the same visibility rules as their
      // siblings.
      templateViewModel.Filter = Filter;
      AddChild(templateViewModel);
    }

    private void AddTemplateFolder(TemplateFolder folder)
    {
      TemplateFolderViewModel folderViewModel = new TemplateFolderViewModel(folder, images, Register);
      folderViewModel.Filter = Filter;
      AddChild(folderViewModel);
    }

    private void RefreshChildrenFromFilter(TemplateFilter filter)
    {
      if (filter == null)
      {
        this.IsVisible = true;
      }
      else if (filter.HideDisabled && IsEnabled == false)
      {
        this.IsVisible = false;
      }
      else if (string.IsNullOrWhiteSpace(filter.SearchString) == false)
      {
        // Case-insensitive substring match of the search text against the node text.
        this.IsVisible = Text.ToLower().Contains(filter.SearchString.ToLower());
      }
      else
      {
        this.IsVisible = true;
      }

      // Setting each child's Filter recurses into it, so children are filtered before their
      // IsVisible is read below.
      foreach (TemplateViewModel child in Children.OfType<TemplateViewModel>())
      {
        child.Filter = filter;
      }

      foreach (TemplateFolderViewModel child in Children.OfType<TemplateFolderViewModel>())
      {
        child.Filter = filter;
      }

      // This rule applies only while templates are shown and a type filter or search text is
      // active, and it overrides the name match: a matching folder with no visible child is
      // hidden, and a non-matching one with a visible child is shown.
      if (filter != null && filter.ShowFoldersOnly == false && (filter.TemplateType != TemplateTypeFilter.All || string.IsNullOrWhiteSpace(filter.SearchString) == false))
      {
        //don't show empty folders
        this.IsVisible = this.Children.Any(n => n.IsVisible);
      }
    }

    private bool ChildrenHasTemplates(ObservableCollection<IBaseNode> children)
    {
      // Depth-first search that stops at the first template node found.
      if (children.OfType<TemplateViewModel>().Any())
      {
        return true;
      }

      foreach (TemplateFolderViewModel folder in children.OfType<TemplateFolderViewModel>())
      {
        if (ChildrenHasTemplates(folder.Children))
        {
          return true;
        }
      }

      return false;
    }

    private void FolderChildren_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      switch (args.Action)
      {
        case NotifyCollectionChangedAction.Add:
          // Nodes for new model folders are appended after the existing children.
          foreach (TemplateFolder folder in args.NewItems.OfType<TemplateFolder>())
          {
            AddTemplateFolder(folder);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (TemplateFolder folder in args.OldItems.OfType<TemplateFolder>())
          {
            TemplateFolder dir = folder;
            // Matched by exact, case-sensitive full folder path among direct children only; a
            // model folder with no node is skipped.
            TemplateFolderViewModel folderViewModel = Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath == dir.FullFolderPath);
            if (folderViewModel != null)
            {
              folderViewModel.Remove();
            }
          }

          break;
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
          // Replace and Move rebuild every child instead of patching positions.
          ResetChildren();
          break;
        // On a Reset of the folder collection every child node is removed, templates included, and
        // all children are then rebuilt from the model, as in the template collection.
        case NotifyCollectionChangedAction.Reset:
          foreach (IBaseNode child in Children.ToArray())
          {
            child.Remove();
          }
          ResetChildren();
          break;
      }
    }

    private void ResetChildren()
    {
      Children.Clear();

      // Clearing DirInfo first makes the following assignment always pass the setter's equality
      // check, so FolderName and the enabled state are refreshed; with no model the node stays
      // disabled and empty.
      DirInfo = null;
      if (Model != null)
      {
        DirInfo = new DirectoryInfo(Model.FullFolderPath);
      }
      else
      {
        return;
      }

      // Subfolders are added before templates, each in model order, from snapshots of the model
      // collections.
      TemplateFolder[] folders = Model.Folders.ToArray();
      for (int i = 0; i < folders.Length; i++)
      {
        AddTemplateFolder(folders[i] as TemplateFolder);
      }

      Template[] templates = Model.Templates.ToArray();
      for (int i = 0; i < templates.Length; i++)
      {
        AddTemplate(templates[i] as Template);
      }
    }

    private void TemplateChildren_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      switch (args.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (Template template in args.NewItems.OfType<Template>())
          {
            AddTemplate(template);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (Template module in args.OldItems.OfType<Template>())
          {
            Template template = module;
            // Matched by the template's full name through ExplorerBaseNode.Find starting at this
            // node.
            TemplateViewModel templateViewModel = ExplorerBaseNode.Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, this);
            if (templateViewModel != null)
            {
              templateViewModel.Remove();
            }
          }
          break;
        case NotifyCollectionChangedAction.Reset:
        // Reset, Replace and Move all rebuild the children from the model.
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
          ResetChildren();
          break;
      }
    }

    private void FolderModel_Changed(object sender, PropertyChangedEventArgs args)
    {
      // Only path or name changes reach here; the DirInfo setter then updates FolderName and the
      // enabled state, and the tooltip is re-raised because it shows the path.
      if (args.PropertyName == "FullFolderPath" || args.PropertyName == "Name")
      {
        DirInfo = new DirectoryInfo(Model.FullFolderPath);
        this.OnPropertyChanged(() => this.ToolTip);
      }
    }

    private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      if (args.PropertyName == "Model")
      {
        // Children are rebuilt before the handlers move; ResetChildren reads the new model through
        // Subject.
        ResetChildren();

        if (oldModel != null)
        {
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
            .RemoveHandler(oldModel.Folders, "CollectionChanged", FolderChildren_CollectionChanged);

          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
            .RemoveHandler(oldModel.Templates, "CollectionChanged", TemplateChildren_CollectionChanged);

          WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(oldModel, "PropertyChanged", FolderModel_Changed);
        }

        // The handlers are weak, so the model does not keep this node alive through them.
        oldModel = Subject as TemplateFolder;

        if (oldModel != null)
        {
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
            .AddHandler(oldModel.Folders, "CollectionChanged", FolderChildren_CollectionChanged);

          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
            .AddHandler(oldModel.Templates, "CollectionChanged", TemplateChildren_CollectionChanged);

          WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(oldModel, "PropertyChanged", FolderModel_Changed);
        }
      }
      else if (args.PropertyName == "Root")
      {
        // When the node is placed under a new root, its parent and its direct children recheck
        // with recheck on, so any change in state spreads from the top folder.
        TemplateFolderViewModel parentFolder = Parent as TemplateFolderViewModel;
        if (parentFolder != null)
        {
          parentFolder.RefreshIsEnabled();
        }

        foreach (TemplateFolderViewModel folder in Children.OfType<TemplateFolderViewModel>())
        {
          folder.RefreshIsEnabled();
        }
        foreach (TemplateViewModel template in Children.OfType<TemplateViewModel>())
        {
          template.RefreshIsEnabled();
        }
      }
    }
  }
}
