/*
 * Backs an explorer tree node for one template folder, keeping it in step with a TemplateFolder
 * model and with the matching directory on disk. When Subject changes, the node rebuilds its
 * children from the model's Folders and Templates and moves its weak event subscriptions to the
 * new model, so later collection and path changes add, remove or rebuild child nodes. IsEnabled
 * records whether the directory exists, and a change seen by RefreshIsEnabled walks up to the top
 * folder and recomputes enabled state through the whole subtree. Create, delete, move and rename
 * act on disk, and each catches its failure, logs it and shows an error box. Setting Filter
 * recomputes visibility here and in every descendant.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ViewModel {
  using System;

  using System.Collections.ObjectModel;

  using System.Collections.Specialized;

  using System.ComponentModel;

  using System.IO;

  using System.Linq;

  using System.Linq.Expressions;


  using System.Windows;

  using System.Windows.Controls;

  using System.Windows.Media;

  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Explorer.Nodes;
  using Cognex.Designer.IDE.Explorer.Nodes.Internal;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.Internal.Properties;
  using Cognex.Designer.IDE.Internal.Templating;
  using Cognex.Designer.IDE.Internal.UI;
  using Cognex.Designer.Utils.IO;
  using Cognex.Designer.Utils.IO.Interfaces;
  using Cognex.Diagnostics.Logging;
  using Cognex.Designer.Templates.IDE.Properties;
  using Resources = Cognex.Designer.Templates.IDE.Properties.Resources;
  using System.Windows.Threading;
  using Cognex.Designer.UI.Utils;

  internal partial class TemplateFolderViewModel: ExplorerFolderNode
  {
    private static readonly ILogger logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

    /// <summary>
    /// The model whose events are currently subscribed, kept so the handlers can be detached from
    /// it when Subject moves to another model.
    /// </summary>
    private TemplateFolder subscribedModel;

    /// <summary>
    /// Raised on entry to Templates_CollectionChanged and lowered on exit.
    /// </summary>
    private int templatesChanging;



    /// <summary>
    /// A node without a model, or the library folder (whose LibraryFolder is itself), can't be
    /// renamed. Otherwise the answer rests on a fresh disk check, which can also trigger a
    /// tree-wide enabled refresh.
    /// </summary>
    public override bool CanRename
    {
      get
      {
        if (this.Model == null || this.Model.LibraryFolder == this.Model)
        {
          return false;
        }
        return this.RefreshIsEnabled();
      }
    }



    public DirectoryInfo DirInfo
    {
      get { return this.m_DirInfo; }
      // DirectoryInfo has no value equality, so a new instance for the same path still counts as a
      // change. A null value disables the node; a non-null one updates FolderName and enables the
      // node only if the directory exists.
      set
      {
        if (this.m_DirInfo == value)
        {
          return;
        }

        this.m_DirInfo = value;

        this.OnPropertyChanged(() => this.DirInfo);

        if (this.m_DirInfo == null)
        {
          this.IsEnabled = false;
          return;
        }

        this.FolderName = this.m_DirInfo.Name;

        this.IsEnabled = Directory.Exists(this.m_DirInfo.FullName);
      }
    }



    public TemplateFilter Filter
    {
      get { return this.m_Filter; }
      // No comparison with the old filter: each assignment reapplies it to this node and every
      // descendant.
      set
      {
        this.m_Filter = value;

        this.Filter_Write(this.m_Filter);
      }
    }



    public bool HasVisibleChildren
    {
      get { return false; }
    }



    /// <summary>
    /// The library folder gets its own icon; other folders switch between open and closed images
    /// with IsExpanded.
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
          return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Images/16-Templates-Library.png"));
        }

        if (this.IsExpanded)
        {
          return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Images/16-Templates-Folder-Open.png"));
        }

        return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Images/16-Templates-Folder-Closed.png"));
      }
    }



    public override bool IsRenameValid
    {
      // The trimmed text is checked against every sibling directory name, ignoring case, and the
      // current directory is one of them. Renaming "Foo" to " foo " trims to "foo", matches "Foo"
      // itself and is rejected. Any exception, such as a missing DirInfo or Parent, is logged and
      // counts as invalid.
      get
      {
        try
        {
          if (base.IsRenameValid)
          {
            return
                  !this.DirInfo.Parent.EnumerateDirectories()
                   .Any(d => d.Name.Equals(this.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
          }
        }
        catch (Exception e)
        {
          logger.WarnException("Unable to validate the folder name", e);
        }

        return false;
      }
    }



    public TemplateFolder Model
    {
      get { return this.Subject as TemplateFolder; }
    }



    public override string RemoveConfirmationMessage
    {
      // Null when no template exists anywhere in the subtree, so the prompt carries the deletion
      // warning only when templates would be lost.
      get
      {
        if (!this.TemplatesExistWithin(this.Children))
        {
          return null;
        }

        return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
      }
    }



    public override object ToolTip
    {
        // The full folder path is shown when a model exists, else the node text; a disabled node
        // gets a "Folder: " prefix.
        get
        {
          string toolTip;

          if (this.Model != null)
          {
            toolTip = this.Model.FullFolderPath;
          }
          else
          {
            toolTip = this.Text;
          }

          if( this.IsEnabled )
          {
            return toolTip;
          }

          return string.Format("Folder: {0}", toolTip);
        }
    }



    /// <summary>
    /// Each of these checks calls RefreshIsEnabled, so asking the question also re-reads the disk
    /// and may refresh the tree's enabled state.
    /// </summary>
    public override bool CanCreateFolder()
    {
      return this.RefreshIsEnabled();
    }



    public override bool CanDelete()
    {
      if (this.Model == null || this.Model.LibraryFolder == this.Model)
      {
        return false;
      }

      return this.RefreshIsEnabled() && base.CanDelete();
    }



    public override bool CanDrag()
    {
      return this.RefreshIsEnabled() && base.CanDrag();
    }



    public override bool CanDrop(DragEventArgs e)
    {
      return this.RefreshIsEnabled() && base.CanDrop(e);
    }



    /// <summary>
    /// Only the directory is created here; child nodes appear only when the model's Folders
    /// collection reports the new folder.
    /// </summary>
    public override void CreateNewFolder()
    {
      try
      {
        var baseFolderPath = Path.Combine(this.DirInfo.FullName,
                                          "New Folder");
        string error;
        string fullFolderPath = baseFolderPath;

        // Finds the first free name by appending a counter: if "New Folder" and "New Folder1"
        // exist, the loop tries "New Folder1", then "New Folder2", and stops there.
        for (var i=1; Directory.Exists(fullFolderPath); fullFolderPath = baseFolderPath + i++);

        // Failure comes back as an error string, so it is turned into an exception to share the
        // catch block's log and error box.
        FileHelper.SafeCreateFolder(fullFolderPath, out error);

        if (!string.IsNullOrEmpty(error))
        {
          throw new Exception(error);
        }
      }
      catch (Exception e)
      {
        logger.WarnException("Unable to create a new folder", e);

        MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + e.Message, Resources.UnableToCreateNewFolder);
      }
    }



    public override void Delete()
    {
      try
      {
        string error;
        // A false result is turned into an exception so it reaches the same log and error box as a
        // thrown one.
        bool success = FileHelper.TryForceDelete(this.DirInfo.FullName, out error, 1);
        if (!success)
        {
          throw new Exception(error);
        }
      }
      catch (Exception e)
      {
        logger.WarnException("Unable to delete folder", e);

        MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + e.Message, Resources.UnableToDeleteFolder__2);
      }
    }



    public override void MoveTo(IBaseNode target)
    {
      // Drops onto anything other than a template folder node are ignored.
      var destination = target as TemplateFolderViewModel;

      if (destination == null)
      {
        return;
      }

      try
      {
        var dir = Path.Combine(destination.Model.FullFolderPath, this.FolderName);
        // Trailing separators are trimmed so a trailing slash does not make the same folder
        // compare as different from the destination.
        var source = this.DirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        // Moving a folder onto its own parent yields the same path: C:\T\A dropped on C:\T gives
        // C:\T\A on both sides, so nothing is moved.
        if (dir.Equals(source, StringComparison.OrdinalIgnoreCase))
        {
          return;
        }

        this.fileOperations.MoveDirectory(source, dir);
      }
      catch (Exception e)
      {
        logger.DebugException("Unable to move folder", e);
        MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + e.Message, Resources.UnableToRename);
      }
    }



    public override void OnEndRename()
    {
      try
      {

        // The new path is the parent directory plus the trimmed rename text.
        var destination = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
        var currentPath = this.DirInfo.FullName.Trim(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        // The comparison ignores case, so a name that differs only in case leaves the directory
        // where it is.
        if (!string.Equals(currentPath, destination, StringComparison.OrdinalIgnoreCase))
        {
          this.DirInfo.MoveTo(destination);
        }
      }
      catch (Exception e)
      {
        logger.DebugException("Unable to move folder", e);
        MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + e.Message, Resources.UnableToRename);
      }
      // Runs whether the move succeeded, failed or was skipped, so the base rename state is always
      // ended.
      base.OnEndRename();
    }



    public void Refresh()
    {
      if (this.Model != null)
      {
        this.Model.RefreshFolder();
        // The filter is reapplied after the model reloads so visibility covers whatever children
        // now exist.
        this.Filter_Write(this.Filter);
      }
    }



    public override bool RemoveRequiresConfirmation()
    {
      return true;
    }



    public override string ToString()
    {
      var model = this.Model;

      if (model != null)
      {
        return "TemplateFolderViewModel: " + model.RelativePath;
      }

      return "TemplateFolderViewModel: " + this.Text;
    }



    /// <summary>
    /// Recomputes enabled state top-down from disk; RefreshIsEnabled calls this on the top folder
    /// when any node's state flips.
    /// </summary>
    internal void RefreshChildrenIsEnabled()
    {
      // recheck is false because a flip here would otherwise call back into the root refresh that
      // is already running.
      this.RefreshIsEnabled(false);

      // Once a folder is gone, nothing beneath it is checked on disk; every descendant folder and
      // template is just marked disabled.
      if (!this.IsEnabled)
      {
        this.RefreshChildrenIsEnabledAfter(false);
        return;
      }

      foreach (var child in this.Children.OfType<TemplateFolderViewModel>())
      {
        child.RefreshChildrenIsEnabled();
      }

      foreach (var template in this.Children.OfType<TemplateViewModel>())
      {
        template.RefreshIsEnabled(false);
      }
    }



    /// <summary>
    /// Pushes one fixed state onto all descendant folders and templates without touching the disk.
    /// </summary>
    private void RefreshChildrenIsEnabledAfter(bool enabled)
    {
      foreach (var child in this.Children.OfType<TemplateFolderViewModel>())
      {
        child.IsEnabled = enabled;
        child.RefreshChildrenIsEnabledAfter(enabled);
      }

      foreach (var template in this.Children.OfType<TemplateViewModel>())
      {
        template.IsEnabled = enabled;
      }
    }



    /// <summary>
    /// With recheck set, a change in this node's state triggers a refresh from the top folder,
    /// because a directory appearing or vanishing affects everything beneath it.
    /// </summary>
    internal virtual bool RefreshIsEnabled(bool recheck = true)
    {
      var before = this.IsEnabled;

      this.IsEnabled = this.DirInfo != null && Directory.Exists(this.DirInfo.FullName);

      if (recheck && before != this.IsEnabled)
      {
        var root = this.FindRoot();

        if (root != null)
        {
          root.RefreshChildrenIsEnabled();
        }
      }

      return this.IsEnabled;
    }



    /// <summary>
    /// Climbs to the highest folder node whose parent is null or the explorer root. Returns null
    /// when this node's parent is not a folder node, so a top-level folder gets null, and also when
    /// the climb meets a non-folder node.
    /// </summary>
    private TemplateFolderViewModel FindRoot()
    {
      var parent = this.Parent as TemplateFolderViewModel;
      while (parent != null)
      {
        if (parent.Parent == null || parent.Parent.IsRoot)
        {
          break;
        }

        parent = parent.Parent as TemplateFolderViewModel;
      }
      return parent;
    }



    private void AddNewFolder(TemplateFolder model)
    {
      // The child shares this node's parameters, registration, color manager and file operations,
      // and takes the current filter before it is added.
      var child = new TemplateFolderViewModel(model, this.parameters, this.Register, this.colorManager, this.fileOperations);

      child.Filter = this.Filter;

      this.AddChild(child);
    }



    private void AddTemplate(Template model)
    {
      // Without a WPF application there is no dispatcher, and the template is not added.
      var application = System.Windows.Application.Current;

      if (application == null)
      {
        return;
      }

      // Creation is queued on the dispatcher, so templates arrive after the call returns. The
      // FilePath check runs when the queued work executes, so a template queued twice, for
      // instance by RefreshFolders and then by an Add event, appears once. Each template gets the
      // filter as it is added, because a Filter_Write run earlier did not see it.
      application.Dispatcher.BeginInvoke(new Action(() =>
        {
          var t = new TemplateViewModel(model, this.parameters, this.Register, this.colorManager);

          if (this.Children.OfType<TemplateViewModel>().All(c => c.FilePath != t.FilePath))
          {
            t.Filter = this.Filter;

            this.AddChild(t);
          }
        }));
    }



    /// <summary>
    /// Depth-first search that stops at the first template found at any depth; an empty collection
    /// gives false.
    /// </summary>
    private bool TemplatesExistWithin(ObservableCollection<IBaseNode> nodes)
    {
      if (nodes.OfType<TemplateViewModel>().Any())
      {
        return true;
      }

      foreach (var folder in nodes.OfType<TemplateFolderViewModel>())
      {
        if (this.TemplatesExistWithin(folder.Children))
        {
          return true;
        }
      }

      return false;
    }



    /// <summary>
    /// Handles changes to the model's Folders collection. Templates are tracked separately in
    /// Templates_CollectionChanged.
    /// </summary>
    private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Move:
        case NotifyCollectionChangedAction.Replace:
            this.RefreshFolders();
            break;

        case NotifyCollectionChangedAction.Reset:
            // Reset removes every child node, templates included, iterating a copy of Children,
            // and then rebuilds from the model.
            foreach (var child in this.Children.ToArray())
            {
              child.Remove();
            }
            this.RefreshFolders();
            break;

        case NotifyCollectionChangedAction.Add:
            foreach (var folder in e.NewItems.OfType<TemplateFolder>())
            {
              this.AddNewFolder(folder);
            }
            break;

        case NotifyCollectionChangedAction.Remove:
          {
            foreach (var folder in e.OldItems.OfType<TemplateFolder>())
            {
              // Matching uses ordinal, case-sensitive path equality, unlike the case-insensitive
              // comparisons used for rename and move.
              var node = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath.Equals( folder.FullFolderPath));
              if( node != null )
              {
                  node.Remove();
              }
            }
          }

          break;
      }
    }



    private void FolderModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A path change builds a new DirectoryInfo, which updates FolderName and IsEnabled through
      // the DirInfo setter. ToolTip is then re-announced because it shows the path.
      if (e.PropertyName == "FullFolderPath" || e.PropertyName == "RelativePath")
      {
        this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);

        this.OnPropertyChanged(() => this.ToolTip);
      }
    }



    private void TemplateFolderViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A new Subject rebuilds the children and moves all three weak subscriptions from the old
      // model to the new one. A null or non-folder subject leaves the node unsubscribed.
      if (e.PropertyName == "Subject")
      {
        this.RefreshFolders();

        if (this.subscribedModel != null)
        {
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)this.subscribedModel.Folders, "CollectionChanged", this.Children_CollectionChanged);
          WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)this.subscribedModel.Templates, "CollectionChanged", this.Templates_CollectionChanged);
          WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(this.subscribedModel, "PropertyChanged", this.FolderModel_PropertyChanged);
        }

        this.subscribedModel = this.Subject as TemplateFolder;

        if (this.subscribedModel == null)
        {
          return;
        }

        WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)this.subscribedModel.Folders, "CollectionChanged", this.Children_CollectionChanged);
        WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)this.subscribedModel.Templates, "CollectionChanged", this.Templates_CollectionChanged);
        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.subscribedModel, "PropertyChanged", this.FolderModel_PropertyChanged);
        return;
      }

      if (e.PropertyName != "IsExpanded")
      {
        return;
      }

      // Expanding or collapsing rechecks the parent, the child folders and the templates against
      // the disk. Any flip found there can start a refresh from the top folder.
      var parent = this.Parent as TemplateFolderViewModel;

      if (parent != null)
      {
        parent.RefreshIsEnabled();
      }

      foreach (var child in this.Children.OfType<TemplateFolderViewModel>())
      {
        child.RefreshIsEnabled();
      }

      foreach (var template in this.Children.OfType<TemplateViewModel>())
      {
        template.RefreshIsEnabled(true);
      }
    }



    private void RefreshFolders()
    {
      // Children and DirInfo are cleared first, so a null model leaves an empty, disabled node.
      this.Children.Clear();

      this.DirInfo = null;

      if (this.Model == null)
      {
        return;
      }

      this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);

      // Copies of the model collections are iterated here.
      foreach (var folder in this.Model.Folders.ToArray())
      {
        this.AddNewFolder(folder);
      }

      foreach (var template in this.Model.Templates.ToArray())
      {
        this.AddTemplate(template);
      }
    }



    private void Templates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      this.templatesChanging++;

      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Remove:
        {
          // Each removed template's node is looked up by full name, starting from this node.
          foreach (var template in e.OldItems.OfType<Template>())
          {
            var item = ExplorerBaseNode.Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, this);

            if (item != null)
            {
              item.Remove();
            }
          }
        }
        break;

        case NotifyCollectionChangedAction.Add:
        {
          foreach (var template in e.NewItems.OfType<Template>())
          {
            this.AddTemplate(template);
          }
        }
        break;

        case NotifyCollectionChangedAction.Move:
        case NotifyCollectionChangedAction.Replace:
        // Any other kind of change rebuilds the whole folder, including its subfolders.
        case NotifyCollectionChangedAction.Reset:
            this.RefreshFolders();
            break;
      }

      this.templatesChanging--;
    }



    #region Filter

    /// <summary>
    /// Sets this node's visibility from its own name, then passes the filter to every child. When a
    /// template type other than All or a search string is active, and folders-only is off, that
    /// visibility is then replaced by whether any child is visible. A folder "Cameras" searched for
    /// "cam" first matches on its name, but it ends up hidden if none of its children is visible. A
    /// folder hidden by HideDisabled can come back the same way.
    /// </summary>
    private void Filter_Write(TemplateFilter filter)
    {
      if (filter == null)
      {
        this.IsVisible = true;
      }
      else if (filter.HideDisabled && this.IsEnabled == false)
      {
        this.IsVisible = false;
      }
      else if (String.IsNullOrWhiteSpace(filter.SearchString))
      {
        this.IsVisible = true;
      }
      else
      {
        this.IsVisible = this.Text.ToLower().Contains(filter.SearchString.ToLower());
      }

      foreach (var template in this.Children.OfType<TemplateViewModel>())
      {
        template.Filter = filter;
      }

      foreach (var child in this.Children.OfType<TemplateFolderViewModel>())
      {
        child.Filter = filter;
      }

      // With no filter or folders-only, a folder's visibility comes from its own name and enabled
      // state alone.
      if (filter == null || filter.ShowFoldersOnly)
      {
        return;
      }

      if (filter.TemplateType == TemplateType.All && String.IsNullOrWhiteSpace(filter.SearchString))
      {
        return;
      }

      this.IsVisible = this.Children.Any(n => n.IsVisible);
    }
    #endregion Filter


  }
}
