/*
 * Keeps one folder node of a template explorer tree in step with a TemplateFolder model (the
 * Subject) and the matching directory on disk. When OnPropertyChanged(sender, e) sees the Subject
 * change, it rebuilds the child nodes with AddChildren and moves weak subscriptions to the model's
 * Folders, Templates and PropertyChanged. The collection handlers then add or remove child nodes
 * one at a time. A node is enabled only while its directory exists; when that state flips,
 * RefreshIsEnabled hands the recheck to the topmost folder below the root, which walks its whole
 * subtree. Rename, move, create and delete act on the file system directly, and any failure is
 * logged and shown in an error box.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        /// <summary>
        /// Always false when there is no model or the model is its own library folder, which is the
        /// library root. Otherwise it re-checks that the directory exists, which also updates
        /// IsEnabled as a side effect.
        /// </summary>
        public override System.Boolean CanRename
        {
            get
            {
                if (Model == null || Model.LibraryFolder == Model)
                {
                    return false;
                }

                return this.RefreshIsEnabled();
            }
        }

        /// <summary>
        /// The setter compares by reference only, so assigning a new DirectoryInfo for the same
        /// path still runs every step below. It sets FolderName from the directory name, and sets
        /// IsEnabled directly from whether the directory exists, or to false for null. It does not
        /// spread the change to other nodes the way RefreshIsEnabled does.
        /// </summary>
        public DirectoryInfo DirInfo
        {
            get
            {
                return _dirInfo;
            }

            set
            {
                if (_dirInfo == value)
                {
                    return;
                }

                _dirInfo = value;
                // The change notice is raised before FolderName and IsEnabled are updated, so
                // listeners reacting to DirInfo still see the old values of those two.
                this.OnPropertyChanged(() => this.DirInfo);

                if (_dirInfo != null)
                {
                    base.FolderName = _dirInfo.Name;
                }

                if (_dirInfo == null)
                {
                    this.IsEnabled = false;
                    return;
                }

                IsEnabled = Directory.Exists(this.DirInfo.FullName);
            }
        }

        /// <summary>
        /// There is no equality check. Every assignment runs RefreshFilter, which assigns the
        /// filter to each child, so setting it on one node re-filters the whole subtree below it.
        /// </summary>
        public TemplateFilter Filter
        {
            get
            {
                return _filter;
            }

            set
            {
                _filter = value;
                this.RefreshFilter(_filter);
            }
        }

        public bool HasVisibleChildren
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The library root gets its own icon, and a node with no model has no icon.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                if (Model != null)
                {
                    if (Model.LibraryFolder == Model)
                    {
                        return AssemblyResourceLoader.GetImage(
                             new Uri("Cognex.Designer.Templates.IDE;component/Resources/LibraryFolder.ico", UriKind.Relative));
                    }

                    if (this.IsExpanded)
                    {
                        return AssemblyResourceLoader.GetImage(
                            new Uri("Cognex.Designer.Templates.IDE;component/Resources/FolderTemplateOpen.ico", UriKind.Relative));
                    }

                    return AssemblyResourceLoader.GetImage(
                        new Uri("Cognex.Designer.Templates.IDE;component/Resources/FolderTemplateOpen.ico", UriKind.Relative));
                }

                return null;
            }
        }

        /// <summary>
        /// Compares the trimmed rename text, ignoring case, with the names of all directories
        /// beside this one, this folder included. For example, "foo " is rejected when a sibling
        /// "Foo" exists. Any exception, such as a null DirInfo or Parent or an IO failure, is
        /// logged and treated as invalid.
        /// </summary>
        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    if (base.IsRenameValid)
                    {
                        return !this.DirInfo.Parent.EnumerateDirectories().Any(x => x.Name.Equals(this.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                    }
                }
                catch (Exception ex)
                {
                    s_Logger.WarnException($"OnEndRename -> ", ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Null whenever the Subject is not a TemplateFolder, and many members below check for that
        /// case first.
        /// </summary>
        public TemplateFolder Model
        {
            get
            {
                return this.Subject as TemplateFolder;
            }
        }

        /// <summary>
        /// The warning is returned only when a TemplateViewModel appears somewhere in the subtree
        /// of child nodes. It looks at the view-model tree, not the disk, so filtered or unloaded
        /// content counts only as far as nodes exist.
        /// </summary>
        public override string RemoveConfirmationMessage
        {
            get
            {
                if (
                    this.GetAllTemplates(this.Children))
                {
                    return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Falls back to the node Text when there is no model. A disabled node shows an
        /// access-denied message around the same path.
        /// </summary>
        public override System.Object ToolTip
        {
            get
            {
                string path = this.Model == null ? this.Text : this.Model.FullFolderPath;
                if (this.IsEnabled == true)
                {
                    return path;
                }
                else
                {
                    return $"Access is denied to {path}";
                }
            }
        }

        /// <summary>
        /// Each Can* check re-reads the disk through RefreshIsEnabled, so a folder deleted outside
        /// the program becomes disabled the next time it is queried.
        /// </summary>
        public override Boolean CanCreateFolder()
        {
            return this.RefreshIsEnabled();
        }

        public override Boolean CanDelete()
        {
            if (this.Model == null || this.Model.LibraryFolder == this.Model)
            {
                return false;
            }

            return this.RefreshIsEnabled() && base.CanDelete();
        }

        public override Boolean CanDrag()
        {
            return this.RefreshIsEnabled() && base.CanDrag();
        }

        public override Boolean CanDrop(DragEventArgs e)
        {
            return this.RefreshIsEnabled() && base.CanDrop(e);
        }

        /// <summary>
        /// Picks the first free name by appending a counter with no separator. For example, if "New
        /// Folder" exists it tries "New Folder1", then "New Folder2", and so on. No node is added
        /// here.
        /// </summary>
        public override void CreateNewFolder()
        {
            try
            {
                var newProjectFolderName = Path.Combine(this.DirInfo.FullName, Resources.NewFolder);

                var index = 1;
                while (Directory.Exists(newProjectFolderName))
                {
                    newProjectFolderName = Path.Combine(this.DirInfo.FullName, Resources.NewFolder + index++);
                }

                // A failure reported through the reason string is turned into an exception, so the
                // single catch below logs it and shows it the same way as an IO exception.
                FileHelper.SafeCreateFolder(newProjectFolderName, out string reason);
                if (!string.IsNullOrEmpty(reason))
                {
                    throw new Exception(reason);
                }
            }
            catch (Exception ex)
            {
                s_Logger.WarnException($"CreateNewFolder ->", ex);
                MessageBoxHelper.ShowError($"{Resources.UnableToCreateANewFolder}{ex.Message}", Resources.UnableToCreateNewFolder);
            }
        }

        /// <summary>
        /// A false result from TryForceDelete is rethrown with its reason, so it reaches the same
        /// log and error-box path as any thrown exception.
        /// </summary>
        public override void Delete()
        {
            try
            {
                if (FileHelper.TryForceDelete(this.DirInfo.FullName, out string reason, 1) == false)
                {
                    throw new Exception(reason);
                }
            }
            catch (Exception ex)
            {
                s_Logger.WarnException($"ExplorerService ->", ex);
                MessageBoxHelper.ShowError($"{Resources.UnableToDeleteFolder}{ex.Message}", Resources.UnableToDeleteFolder__2);
            }
        }

        /// <summary>
        /// Only another folder node is accepted as a target, and any other target is ignored
        /// without a message.
        /// </summary>
        public override void MoveTo(IBaseNode target)
        {
            TemplateFolderViewModel newParent = target as TemplateFolderViewModel;
            if (newParent == null)
            {
                return;
            }

            try
            {
                var newPath = Path.Combine(newParent.Model.FullFolderPath, this.FolderName);
                // Trailing separators are trimmed before the case-insensitive compare. For
                // example, "C:\T\A\" becomes "C:\T\A", which equals the target "C:\T" combined
                // with "A", so dropping a folder onto its own parent does nothing.
                var path = this.DirInfo.FullName.TrimEnd(new[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar });
                if (!newPath.Equals(path, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(newPath);
                }
            }
            catch (Exception ex)
            {
                s_Logger.DebugException($"OnEndRename ->", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }
        }

        /// <summary>
        /// The rename is applied on disk first. base.OnEndRename then runs whether or not the move
        /// succeeded.
        /// </summary>
        public override void OnEndRename()
        {
            try
            {
                // RenameTempText is trimmed here, matching what IsRenameValid compares.
                var newPath = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
                var path = this.DirInfo.FullName.Trim(new[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar });
                // The compare ignores case, so a rename that only changes letter case gives an
                // equal path and no move is made.
                if (!newPath.Equals(path, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(newPath);
                }
            }
            catch (Exception ex)
            {
                s_Logger.DebugException($"OnEndRename ->", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }

            base.OnEndRename();
        }

        /// <summary>
        /// Reloads the model's folder contents, then reapplies the current filter to this node and
        /// its children. Does nothing when there is no model.
        /// </summary>
        public void Refresh()
        {
            if (Model != null)
            {
                this.Model.RefreshFolder();
                this.RefreshFilter(this.Filter);
            }
        }

        public override string ToString()
        {
            if (this.Model == null)
            {
                return "LibraryFolder " + this.Text;
            }

            return "LibraryFolder " + this.Model.RelativePath;
        }

        public override Boolean RemoveRequiresConfirmation()
        {
            return true;
        }

        /// <summary>
        /// Shared by every instance for the warnings and debug messages written when file-system
        /// actions fail.
        /// </summary>
        private static ILogger s_Logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));
        private TemplateFilter _filter;
        #region private
        private DirectoryInfo _dirInfo;
        /// <summary>
        /// Remembers which model the handlers were attached to. By the time a Subject change is
        /// handled, Subject already holds the new model, so this is the only way to detach from the
        /// old one.
        /// </summary>
        private TemplateFolder _subscribedModel;
        /// <summary>
        /// When the model's path changes, for example after a rename or move, DirInfo is rebuilt
        /// from it. That also refreshes FolderName and IsEnabled, and ToolTip is raised because it
        /// shows the path and the access state.
        /// </summary>
        private void Model_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.ToolTip) || e.PropertyName == nameof(TemplateFolder.FullFolderPath))
            {
                this.DirInfo = new DirectoryInfo(Model.FullFolderPath);
                this.OnPropertyChanged(() => ToolTip);
            }
        }

        private void SubFolders_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New folder nodes get this node's current filter, so they are filtered as
                    // soon as they appear.
                    foreach (TemplateFolder folder in e.NewItems.OfType<TemplateFolder>())
                    {
                        this.AddSubFolder(folder);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TemplateFolder folder in e.OldItems.OfType<TemplateFolder>())
                    {
                        // Nodes are matched by an ordinal, case-sensitive path comparison. A
                        // removed model whose path differs only in case from its node leaves that
                        // node in place.
                        var node = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath.Equals(folder.FullFolderPath));
                        if (node != null)
                        {
                            node.Remove();
                        }
                    }

                    break;
                // Replace and Move rebuild all children, templates included, from the model. Reset
                // here only removes the folder nodes and does not rebuild them.
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    this.AddChildren();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // The nodes are copied to an array first because each Remove changes Children
                    // while the loop runs.
                    var nodeList = this.Children.OfType<TemplateFolderViewModel>().ToArray();
                    for (var index = 0; index < nodeList.Length; index++)
                    {
                        ((IBaseNode)nodeList[index]).Remove();
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears every child node and DirInfo, then rebuilds both from the model. Folders are
        /// added before templates. Without a model the node stays empty and disabled.
        /// </summary>
        private void AddChildren()
        {
            this.Children.Clear();
            // Setting DirInfo to null first forces IsEnabled to false. The fresh DirectoryInfo
            // below is always a new reference, so the setter then runs its full update again.
            this.DirInfo = null;
            if (Model == null)
            {
                return;
            }

            this.DirInfo = new DirectoryInfo(Model.FullFolderPath);

            // The model's collections are copied to arrays before adding, so child nodes are built
            // from a fixed snapshot.
            var folders = this.Model.Folders.ToArray();
            for (var i = 0; i < folders.Length; i++)
            {
                var folder = folders[i];
                this.AddSubFolder(folder);
            }

            var templates = this.Model.Templates.ToArray();
            for (var i = 0; i < templates.Length; i++)
            {
                var template = templates[i];
                this.AddTemplate(template);
            }
        }

        /// <summary>
        /// The filter is set in the object initializer, so RefreshFilter runs on the new node
        /// before it is added to Children.
        /// </summary>
        private void AddSubFolder(TemplateFolder folder)
        {
            var folderViewModel = new TemplateFolderViewModel(folder, _templateExplorer, this.Register)
            {
                Filter = this.Filter
            };

            this.AddChild(folderViewModel);
        }

        private void AddTemplate(Template template)
        {
            // The new template node gets the same explorer and Register as its folder and this
            // node's current filter.
            var templateViewModel = new TemplateViewModel(template, _templateExplorer, this.Register);
            templateViewModel.Filter = this.Filter;
            this.AddChild(templateViewModel);
        }

        /// <summary>
        /// A depth-first search that stops at the first TemplateViewModel it finds: first among
        /// these nodes, then inside each folder node's children.
        /// </summary>
        private Boolean GetAllTemplates(System.Collections.ObjectModel.ObservableCollection<IBaseNode> nodes)
        {
            if (nodes.OfType<TemplateViewModel>().Any())
            {
                return true;
            }

            foreach (TemplateFolderViewModel template in nodes.OfType<TemplateFolderViewModel>())
            {
                if (this.GetAllTemplates(template.Children))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike the folder handler, Reset here rebuilds all children. A removed template is found
        /// anywhere under this node by comparing full names.
        /// </summary>
        private void Templates_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (Template template in e.NewItems.OfType<Template>())
                    {
                        AddTemplate(template);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (Template template in e.OldItems.OfType<Template>())
                    {
                        // Matching by exact full name means a template node whose name no longer
                        // matches its model is not found and stays in the tree.
                        var node = ExplorerBaseNode.Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, this);
                        if (node != null)
                        {
                            node.Remove();
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    this.AddChildren();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// On a Subject change the children are rebuilt first, and then the handlers move from the
        /// old model to the new one. Weak handlers mean the model's events do not keep this node
        /// alive.
        /// </summary>
        private void OnPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.Subject))
            {
                this.AddChildren();

                if (_subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(_subscribedModel.Folders, nameof(INotifyCollectionChanged.CollectionChanged), SubFolders_CollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(_subscribedModel.Templates, nameof(INotifyCollectionChanged.CollectionChanged), Templates_CollectionChanged);
                    WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.RemoveHandler(_subscribedModel, nameof(System.ComponentModel.INotifyPropertyChanged.PropertyChanged), Model_PropertyChanged);
                }

                _subscribedModel = this.Subject as TemplateFolder;
                if (_subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(_subscribedModel.Folders, nameof(INotifyCollectionChanged.CollectionChanged), SubFolders_CollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(_subscribedModel.Templates, nameof(INotifyCollectionChanged.CollectionChanged), Templates_CollectionChanged);
                    WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(_subscribedModel, nameof(System.ComponentModel.INotifyPropertyChanged.PropertyChanged), Model_PropertyChanged);
                }

                return;
            }

            // A new parent can change how the enabled state spreads. The parent and the direct
            // children re-check their directories, and templates are checked with recheck on.
            if (e.PropertyName == nameof(this.Parent))
            {
                TemplateFolderViewModel folder = this.Parent as TemplateFolderViewModel;
                if (folder != null)
                {
                    folder.RefreshIsEnabled();
                }

                foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
                {
                    child.RefreshIsEnabled();
                }

                foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
                {
                    child.RefreshIsEnabled(true);
                }
            }
        }

        /// <summary>
        /// Refreshes the filter.
        /// </summary>
        /// <param name="filter">The filter</param>
        private void RefreshFilter(TemplateFilter filter)
        {
            // Visibility is decided in this order. A null filter makes the node visible.
            // HideDisabled hides a disabled node. A search string is matched as a case-insensitive
            // substring of Text. Otherwise the node is visible.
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

            foreach (TemplateViewModel child in this.Children.OfType<TemplateViewModel>())
            {
                child.Filter = filter;
            }

            foreach (TemplateFolderViewModel folder in this.Children.OfType<TemplateFolderViewModel>())
            {
                folder.Filter = filter;
            }

            if (filter == null || filter.ShowFoldersOnly)
            {
                return;
            }

            // When a type or search filter is active and the view is not folders-only, the node's
            // visibility is replaced by whether any child is visible. For example, under search
            // "cal", a folder named "Calib" with no visible children is hidden. A disabled folder
            // hidden by HideDisabled becomes visible again if a child is visible.
            if (filter.TemplateType != TemplateType.All || string.IsNullOrWhiteSpace(filter.SearchString) == false)
            {
                this.IsVisible = this.Children.Any(n => n.IsVisible);
            }
        }

        /// <summary>
        /// Returns the new enabled state. With recheck on, a change in state makes the topmost
        /// folder below the root recompute its whole subtree, because a missing directory affects
        /// everything beneath it.
        /// </summary>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            var isEnabled = this.IsEnabled;
            this.IsEnabled = this.DirInfo != null && Directory.Exists(this.DirInfo.FullName);

            if (recheck == true)
            {
                if (isEnabled != this.IsEnabled)
                {
                    var parent = this.GetParent;
                    if (parent != null)
                    {
                        parent.RefreshChildrenIsEnabled();
                    }
                }
            }

            return this.IsEnabled;
        }

        /// <summary>
        /// Climbs from the direct parent until the next parent is the root or missing. For example,
        /// in Root &gt; Lib &gt; A &gt; B, starting at B it goes from A to Lib, sees that Lib's
        /// parent is the root, and returns Lib. It returns null if the direct parent, or any parent
        /// on the way, is not a folder node.
        /// </summary>
        private TemplateFolderViewModel GetParent
        {
            get
            {
                var parent = this.Parent as TemplateFolderViewModel;
                var templateFolderViewModel = parent;
                while (templateFolderViewModel != null && templateFolderViewModel.Parent != null)
                {
                    if (templateFolderViewModel.Parent.IsRoot)
                    {
                        break;
                    }

                    templateFolderViewModel = templateFolderViewModel.Parent as TemplateFolderViewModel;
                }

                return templateFolderViewModel;
            }
        }
        /// <summary>
        /// recheck is false here so that refreshing a node does not climb back up through GetParent
        /// and loop.
        /// </summary>
        internal void RefreshChildrenIsEnabled()
        {
            this.RefreshIsEnabled(false);
            if (this.IsEnabled)
            {
                foreach (TemplateFolderViewModel folder in this.Children.OfType<TemplateFolderViewModel>())
                {
                    folder.RefreshChildrenIsEnabled();
                }

                foreach (TemplateViewModel folder in this.Children.OfType<TemplateViewModel>())
                {
                    folder.RefreshIsEnabled(false);
                }

                return;
            }

            // Once this directory is gone, the whole subtree is disabled without checking the disk
            // for each child.
            this.SetTreeIsEnabled(false);
        }

        /// <summary>
        /// Sets IsEnabled on every folder and template below this node directly, with no disk
        /// checks and no change spreading to other nodes.
        /// </summary>
        private void SetTreeIsEnabled(bool isEnabled)
        {
            foreach (TemplateFolderViewModel folder in this.Children.OfType<TemplateFolderViewModel>())
            {
                folder.IsEnabled = isEnabled;
                folder.SetTreeIsEnabled(isEnabled);
            }

            foreach (TemplateViewModel template in this.Children.OfType<TemplateViewModel>())
            {
                template.IsEnabled = isEnabled;
            }
        }

        #endregion
    }
}
