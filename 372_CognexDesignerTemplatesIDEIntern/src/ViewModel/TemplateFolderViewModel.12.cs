/*
 * Shows a template folder on disk as a node in an explorer tree, with the subfolders and templates
 * of a TemplateFolder model as child view models. When Subject changes, OnSelfPropertyChanged
 * rebuilds the children and moves weak subscriptions to the new model's folder collection,
 * template collection and property changes. The collection handlers then add, remove or rebuild
 * child nodes. A folder is enabled only while its directory exists, and a change in that state is
 * pushed down the tree from the top folder. An assigned TemplateFilter is passed down to every
 * descendant to set visibility, while rename, move and delete act on the directory itself.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Designer.Templates.IDE.Properties;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.IO;
    using Cognex.Diagnostics.Logging;
    
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        /// <summary>
        /// Shared by all instances; failed rename checks, deletes, moves and renames are logged
        /// here.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(typeof(TemplateFolderViewModel));
        /// <summary>
        /// Last filter assigned. Refresh applies it again, and AddFolder and AddTemplate give it to
        /// each new child before the child is added.
        /// </summary>
        private TemplateFilter filter;
        /// <summary>
        /// The model whose events this node is subscribed to. It is kept apart from Subject so that
        /// the old model's handlers can still be removed after Subject has already changed.
        /// </summary>
        private TemplateFolder subscribedModel;
        private DirectoryInfo dirInfo;

        public override bool CanRename
        {
            get
            {
                // The library root, which is its own LibraryFolder, can never be renamed. Other
                // folders can be renamed only while their directory exists, and the
                // RefreshIsEnabled call may update enabled state across the tree as a side effect.
                if (this.Model != null && this.Model != this.Model.LibraryFolder)
                {
                    return RefreshIsEnabled();
                }

                return false;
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
                // DirectoryInfo is compared by reference, so a new instance for the same path
                // still runs the rest of the setter.
                if (dirInfo == value)
                {
                    return;
                }

                dirInfo = value;
                this.OnPropertyChanged(() => this.DirInfo);
                // Clearing DirInfo keeps the previous FolderName; only a non-null value renames
                // the node.
                if (dirInfo != null)
                {
                    this.FolderName = dirInfo.Name;
                }

                // Enabled state reflects whether the directory exists at the moment of assignment,
                // so a path already deleted on disk yields a disabled node.
                if (dirInfo == null)
                {
                    this.IsEnabled = false;
                }
                else
                {
                    this.IsEnabled = Directory.Exists(dirInfo.FullName);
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
                // No equality check: assigning the same filter again still applies visibility to
                // the whole subtree once more.
                filter = value;
                ApplyFilter(filter);
            }
        }

        public bool HasVisibleChildren
        {
            // Always false, whatever the children are.
            get { return false; }
        }

        public override ImageSource Icon
        {
            get
            {
                if (this.Model != null)
                { 
                    // The library root icon takes precedence; other folders use the opened or
                    // closed icon depending on IsExpanded.
                    if (this.Model == ((TemplateFolder)this.Model).LibraryFolder)
                    {
                        return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,;component/Templating/Icons/library.png"));
                    }
                    else if (this.IsExpanded)
                    {
                        return (ImageSource) AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,;component/Templating/Icons/folder_opened.png"));
                    }
                    else
                    {
                        return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,;component/Templating/Icons/folder.png"));
                    }
                }

                return null;
            }
        }

        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    // Valid only if the base check passes and no directory in the parent already
                    // has the trimmed new name, ignoring case. For example, renaming to "Foo"
                    // fails when "foo" exists. Any exception, such as a null DirInfo or Parent or
                    // an IO error, is logged and gives false.
                    if (base.IsRenameValid && !this.DirInfo.Parent.EnumerateDirectories().Any(HasRenameTargetName))
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Log.WarnException("TemplateFolderViewModel.IsRenameValid FAILED!", e);
                }
                return false;
            }
        }

        public TemplateFolder Model => this.Subject as TemplateFolder;

        public override string RemoveConfirmationMessage
        {
            get
            {
                // The message is returned only if a template exists somewhere below this folder; a
                // tree of empty folders gives null.
                if (this.HasTemplatesInLeaf(Children))
                {
                    return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
                }
                return null;
            }
        }

        public override object ToolTip
        {
            get
            {
                string s;
                // Prefers the model's full folder path and falls back to the node text when there
                // is no model.
                if (this.Model != null)
                {
                    s = this.Model.FullFolderPath;
                }
                else
                {
                    s = this.Text;
                }

                // The disabled-state text stays the same as the path string, because an empty
                // prefix is concatenated as plain text.
                if (!this.IsEnabled)
                {
                    return string.Concat("", s);
                }
                return s;
            }
        }

        public override bool CanCreateFolder()
        {
            return this.RefreshIsEnabled();
        }

        public override bool CanDelete()
        {
            // The library root is never deletable, and a folder whose directory is gone is not
            // either; otherwise the base decides.
            if (this.Model != null && this.Model != this.Model.LibraryFolder && this.RefreshIsEnabled())
            {
                return base.CanDelete();
            }
            return false;
        }

        public override bool CanDrag()
        {
            // Enabled state is checked against the disk again before the base is asked, so a
            // vanished directory blocks dragging.
            if (this.RefreshIsEnabled())
            {
                return base.CanDrag();
            }
            return false;
        }

        public override bool CanDrop(DragEventArgs e)
        {
            // The same disk check guards dropping onto this folder.
            if (this.RefreshIsEnabled())
            {
                return base.CanDrop(e);
            }
            return false;
        }

        public override void Delete()
        {
            try
            {
                // A failure message from the delete helper is turned into an exception, so the
                // single catch block handles both reporting paths: it logs and shows an error box.
                if (!FileHelper.TryForceDelete(this.DirInfo.FullName, out var error, 1))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception e)
            {
                Log.WarnException("TemplateFolderViewModel.Delete FAILED!", e);
                MessageBoxHelper.ShowError(string.Concat(Resources.UnableToDeleteFolder, e.Message), Resources.UnableToDeleteFolder__2);
            }
        }

        public override void MoveTo(IBaseNode target)
        {
            // Only folder targets are handled; dropping onto any other node type is silently
            // ignored.
            var folder = target as TemplateFolderViewModel;
            if (folder == null)
            {
                return;
            }

            try
            {
                // Destination is the target folder path plus this folder's name. For example,
                // moving "A" into "C:\T\B" gives "C:\T\B\A".
                string dest = Path.Combine(folder.Model.FullFolderPath, this.FolderName);
                // Trailing separators are trimmed so that a trailing slash does not make the same
                // path compare as different. The comparison ignores case, to match Windows file system
                // semantics.
                string src = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // A move onto its own location is skipped, so the file operation service is not
                // asked to move a directory onto itself.
                if (!dest.Equals(src, StringComparison.OrdinalIgnoreCase))
                {
                    this.FileOpSvc.MoveDirectory(src, dest);
                }
            }
            catch (Exception e)
            {
                Log.DebugException("TemplateFolderViewModel.MoveTo FAILED!", e);
                MessageBoxHelper.ShowError(string.Concat(Resources.UnableToPerformTheRename, e.Message), Resources.UnableToRename);
            }
        }

        public override void OnEndRename()
        {
            try
            {
                // The new path is a sibling in the same parent, named by the trimmed rename text.
                string destPath = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
                string src = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // An unchanged name is skipped, ignoring case, so renaming only the letter case is
                // not carried out.
                if (!destPath.Equals(src, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(destPath);
                }
            }
            catch (Exception e)
            {
                Log.DebugException("TemplateFolderViewModel.MoveTo FAILED!", e);
                MessageBoxHelper.ShowError(string.Concat(Resources.UnableToPerformTheRename, e.Message), Resources.UnableToRename);
            }
            finally
            {
                // Runs on success and on failure, so rename mode always ends.
                base.OnEndRename();
            }
        }

        public void Refresh()
        {
            // Rescans the model and then filters again, so children found by the rescan also get
            // the current filter; nothing happens without a model.
            if (this.Model != null)
            {
                this.Model.RefreshFolder();
                ApplyFilter(this.Filter);
            }
        }

        public override bool RemoveRequiresConfirmation()
        {
            // Removing a folder always asks first, even when RemoveConfirmationMessage returns
            // null.
            return true;
        }

        public override string ToString()
        {
            // The name or relative path is appended straight after " Folder" with no separator,
            // e.g. " FolderSub\Cams".
            if (this.Model == null)
            {
                return string.Concat(" " +
                                     "Folder", this.Text);
            }
            return string.Concat(" " +
                               "Folder", this.Model.RelativePath);
        }

        internal void RefreshChildrenIsEnabled()
        {
            // recheck is false so that this top-down pass does not start another pass from the top
            // folder, which would recurse.
            RefreshIsEnabled(false);

            // A disabled folder disables its whole subtree without checking the disk; an enabled
            // folder lets each child folder and template check itself.
            if (!this.IsEnabled)
                SetChildrenIsEnabled(false);
            else
            {
                foreach (TemplateFolderViewModel templateFolderViewModel in this.Children.OfType<TemplateFolderViewModel>())
                    templateFolderViewModel.RefreshChildrenIsEnabled();
                foreach (TemplateViewModel templateViewModel in this.Children.OfType<TemplateViewModel>())
                    templateViewModel.RefreshIsEnabled(false);
            }
        }

        /// <summary>
        /// Sets IsEnabled to c on every descendant folder and template, recursively.
        /// </summary>
        private void SetChildrenIsEnabled(bool c)
        {
            foreach (TemplateFolderViewModel folderViewModel in this.Children.OfType<TemplateFolderViewModel>())
            {
                folderViewModel.IsEnabled = c;
                folderViewModel.SetChildrenIsEnabled(c);
            }
            foreach (TemplateViewModel templateViewModel in this.Children.OfType<TemplateViewModel>())
                templateViewModel.IsEnabled = c;
        }

        /// <summary>
        /// Recomputes enabled state from the disk and returns it. When recheck is true and the
        /// value changed, the top folder re-evaluates its whole subtree, so the descendants of a
        /// folder that vanished become disabled.
        /// </summary>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            bool last = IsEnabled;
            this.IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);

            if (recheck && last != IsEnabled)
            {
                TemplateFolderViewModel topFolder = this.FindTopFolder();
                if (topFolder != null)
                    topFolder.RefreshChildrenIsEnabled();
            }

            return IsEnabled;
        }

        /// <summary>
        /// Walks up from the parent to the folder whose parent is null or the root. It returns null
        /// when this node has no folder parent, or when a non-folder node sits in the chain, and
        /// then no subtree refresh happens.
        /// </summary>
        private TemplateFolderViewModel FindTopFolder()
        {
            var folder = Parent as TemplateFolderViewModel;
            while (folder != null)
            {
                if ((folder.Parent != null) && !folder.Parent.IsRoot)
                {
                    folder = folder.Parent as TemplateFolderViewModel;
                    continue;
                }
                break;
            }
            return folder;
        }

        private void AddFolder(TemplateFolder c)
        {
            // The child gets the same library model, register, downloads directory and file
            // service, and the current filter before it is added, so it starts out filtered.
            TemplateFolderViewModel model = new TemplateFolderViewModel(c, this.LibraryModel, base.Register, this.DownloadsDirectory, this.FileOpSvc);
            model.Filter = Filter;
            this.AddChild(model);
        }

        private void AddTemplate(Template c)
        {
            // Without a WPF Application nothing is added. Otherwise the child is created later on
            // the dispatcher, so the template is not yet among the children when this method
            // returns.
            Application current = Application.Current;
            if (current == null)
            {
                return;
            }

            current.Dispatcher.BeginInvoke(new Action(() =>
            {
                var templateCopy = new TemplateViewModel(c, this.LibraryModel, this.Register, this.DownloadsDirectory);

                // Duplicates are checked when the queued action runs, not when it is queued.
                // Several queued adds for the same file, for example from ReloadChildren and an
                // Add event, therefore insert only one node.
                if (this.Children.OfType<TemplateViewModel>().All(existing => existing.FilePath != templateCopy.FilePath))
                {
                    templateCopy.Filter = Filter;
                    this.AddChild(templateCopy);
                }
            }), Array.Empty<object>());
        }

        private void ApplyFilter(TemplateFilter c)
        {
            // First sets this folder's visibility from its own state and name. The search is a
            // case-insensitive substring match done through ToLower.
            if (c == null)
            {
                this.IsVisible = true;
            }
            else if (c.HideDisabled && !this.IsEnabled)
            {
                this.IsVisible = false;
            }
            else if (!string.IsNullOrWhiteSpace(c.SearchString))
            {
                this.IsVisible = this.Text.ToLower().Contains(c.SearchString.ToLower());
            }
            else
            {
                this.IsVisible = true;
            }

            // The filter is passed to the children before the final step, because that step reads
            // their resulting IsVisible.
            foreach (TemplateViewModel template in Children.OfType<TemplateViewModel>())
            {
                template.Filter = c;
            }
            foreach (TemplateFolderViewModel templateFolderViewModel in Children.OfType<TemplateFolderViewModel>())
            {
                templateFolderViewModel.Filter = c;
            }

            // With no filter, or a folders-only filter, a folder keeps the visibility that came
            // from its own name.
            if (c == null || c.ShowFoldersOnly)
            {
                return;
            }

            // When filtering by type or search, the name-based result is replaced by whether any
            // child is visible. For example, searching "cam" hides folder "Camera" if none of its
            // children match.
            if (c.TemplateType != TemplateType.All || !string.IsNullOrWhiteSpace(c.SearchString))
            {
                this.IsVisible = Children.Any(n => n.IsVisible);
            }
        }

        /// <summary>
        /// Depth-first search: true as soon as any level holds a TemplateViewModel.
        /// </summary>
        private bool HasTemplatesInLeaf(ObservableCollection<IBaseNode> c)
        {
            if (System.Linq.Enumerable.Any(c.OfType<TemplateViewModel>()))
            {
                return true;
            }

            foreach (var templateFolderViewModel in c.OfType<TemplateFolderViewModel>())
                if (HasTemplatesInLeaf(((BaseNode) templateFolderViewModel).Children))
                    return true;

            return false;
        }

        private void OnFoldersCollectionChanged(object c, NotifyCollectionChangedEventArgs d)
        {
            switch (d.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    // Reset removes only folder children and keeps templates. ToArray copies the
                    // list first because Remove changes Children during the loop.
                    foreach (IBaseNode item in base.Children.OfType<TemplateFolderViewModel>().ToArray())
                    {
                        item.Remove();
                    }
                    break;

                case NotifyCollectionChangedAction.Add:
                    foreach (TemplateFolder i in d.NewItems.OfType<TemplateFolder>())
                        this.AddFolder(i);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TemplateFolder item in d.OldItems.OfType<TemplateFolder>())
                    {
                        // Matches by FullFolderPath with case-sensitive ordinal equality and
                        // removes only the first match.
                        TemplateFolderViewModel templateFolderViewModel = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath.Equals(item.FullFolderPath));
                        if (templateFolderViewModel != null)
                            templateFolderViewModel.Remove();
                    }
                    break;
                // Replace and Move are not handled item by item; all children are rebuilt instead.
                case NotifyCollectionChangedAction.Replace:
                    ReloadChildren();
                    break;
                case NotifyCollectionChangedAction.Move:
                    ReloadChildren();
                    break;
            }
        }

        private void OnModelPropertyChanged(object c, PropertyChangedEventArgs d)
        {
            // A new DirectoryInfo is created, so the DirInfo setter always runs and updates
            // FolderName and enabled state. ToolTip is raised because it shows the path.
            if (d.PropertyName == "FullPath" || d.PropertyName == "")
            {
                this.DirInfo = new DirectoryInfo(Model.FullFolderPath);
                this.OnPropertyChanged(() => this.ToolTip);
            }
        }

        private void ReloadChildren()
        {
            // DirInfo is cleared first, which also disables the node, and is set again only when
            // there is a model. With no model the node stays empty and disabled.
            base.Children.Clear();
            this.DirInfo = null;
            if (this.Model == null)
            {
                return;
            }

            this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
            // Both collections are copied with ToArray before the loops. Folders are added at
            // once, while templates arrive later through the dispatcher.
            foreach (TemplateFolder libraryFolder in this.Model.Folders.ToArray())
                this.AddFolder(libraryFolder);
            foreach (Template template in this.Model.Templates.ToArray())
                AddTemplate(template);
        }

        private void OnTemplatesCollectionChanged(object c, NotifyCollectionChangedEventArgs d)
        {
            // Raised for the duration of this handler and lowered at its end.
            this.templateChangeDepth++;
            NotifyCollectionChangedAction action = d.Action;
            switch (action)
            {
                case NotifyCollectionChangedAction.Reset:
                    ReloadChildren();
                    break;
                case NotifyCollectionChangedAction.Add:
                    foreach (Template template in d.NewItems.OfType<Template>())
                    {
                        this.AddTemplate(template);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (Template item in d.OldItems.OfType<Template>())
                    {
                        // Looks the node up by full name, starting from this node, and removes
                        // only the node found.
                        TemplateViewModel templateViewModel = Cognex.Designer.IDE.Explorer.Nodes.ExplorerBaseNode.Find<TemplateViewModel>((Func<TemplateViewModel, bool>) (t => t.GetFullName() == item.FullName), (IBaseNode) this);
                        if (templateViewModel != null)
                            templateViewModel.Remove();
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    ReloadChildren();
                    break;
                case NotifyCollectionChangedAction.Move:
                    ReloadChildren();
                    break;
            }
            this.templateChangeDepth--;
        }

        private void OnSelfPropertyChanged(object c, PropertyChangedEventArgs d)
        {
            if (d.PropertyName == "Subject")
            {
                // Children are rebuilt for the new subject before the subscriptions move. Handlers
                // on the previous model are removed so that its events stop reaching this node.
                // The weak event manager keeps the model from holding this view model alive.
                ReloadChildren();

                if (this.subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(
                        this.subscribedModel.Folders, "CollectionChanged", OnFoldersCollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(
                        this.subscribedModel.Templates, "CollectionChanged", OnTemplatesCollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(this.subscribedModel, "PropertyChanged", OnModelPropertyChanged);
                }

                this.subscribedModel = this.Subject as TemplateFolder;
                if (this.subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(
                        this.subscribedModel.Folders,
                        "CollectionChanged",
                        new EventHandler<NotifyCollectionChangedEventArgs>(OnFoldersCollectionChanged));
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(
                        this.subscribedModel.Templates,
                        "CollectionChanged",
                        new EventHandler<NotifyCollectionChangedEventArgs>(OnTemplatesCollectionChanged));
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.subscribedModel, "PropertyChanged", OnModelPropertyChanged);
                }
            }
            else if (d.PropertyName == "")
            {
                // For an empty property name, the parent, the child folders and the child
                // templates each recheck their enabled state with recheck on, and any change is
                // propagated from the top folder.
                TemplateFolderViewModel folderViewModel = this.Parent as TemplateFolderViewModel;
                if (folderViewModel != null)
                    folderViewModel.RefreshIsEnabled();

                foreach (TemplateFolderViewModel templateFolderViewModel in this.Children.OfType<TemplateFolderViewModel>())
                    templateFolderViewModel.RefreshIsEnabled();
                foreach (TemplateViewModel item in this.Children.OfType<TemplateViewModel>())
                    item.RefreshIsEnabled();
            }
        }

        private bool HasRenameTargetName(DirectoryInfo c)
        {
            // Compares against the trimmed rename text, ignoring case, so "Foo " matches an
            // existing "foo".
            return c.Name.Equals(base.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase);
        }

    }
}
