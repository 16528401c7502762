/*
 * Presents one template folder as a node in the explorer tree and keeps that node in step with its
 * TemplateFolder model and with the directory on disk. When Subject changes, the node drops its
 * weak event handlers on the old model, rebuilds its child folder and template nodes from the new
 * model, and listens to the new model's collections and properties. Whether the node is enabled
 * follows whether its directory exists, and a change is pushed down through the subtree from the
 * topmost folder. Create, delete, rename and move act on the file system directly and show an
 * error box on failure, and the filter is applied to this node and then to every child node.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Extensions;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Extensions;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using System.IO;
using System.Windows;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        /// <summary>
        /// One logger is shared by all instances; it records file-operation failures as warnings or
        /// debug messages before the user sees an error box.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

        /// <summary>
        /// Directory behind this node, built from the model's FullFolderPath; null while there is
        /// no model, and it decides IsEnabled.
        /// </summary>
        private DirectoryInfo dirInfo;

        private TemplateFilter filter;

        /// <summary>
        /// Model whose events are currently handled, kept so those exact handlers can be removed
        /// from it when Subject moves to another model.
        /// </summary>
        private TemplateFolder subscribedModel;

        public override bool CanRename
        {
            get
            {
                // The library root can never be renamed; RefreshIsEnabled checks the disk on every
                // read and may start a subtree refresh if the enabled state has changed.
                return Model != null && Model.LibraryFolder != Model && this.RefreshIsEnabled();
            }
        }

        public DirectoryInfo DirInfo
        {
            get
            {
                return this.dirInfo;
            }
            set
            {
                // The comparison is by reference, so a new DirectoryInfo for the same path still
                // counts as a change and refreshes FolderName and IsEnabled.
                if (this.dirInfo == value)
                    return;

                this.dirInfo = value;
                this.OnPropertyChanged(() => this.DirInfo);

                // A null directory leaves FolderName as it was; only IsEnabled is cleared.
                if (this.dirInfo != null)
                {
                    this.FolderName = this.dirInfo.Name;
                }

                if (this.dirInfo != null)
                {
                    // Enabled is only a snapshot of whether the directory exists when it is
                    // assigned; later disk changes show up only through RefreshIsEnabled.
                    this.IsEnabled = Directory.Exists(this.dirInfo.FullName);
                }
                else
                {
                    this.IsEnabled = false;
                }
            }
        }

        public TemplateFilter Filter
        {
            get { return this.filter; }
            set
            {
                // The setter reapplies the filter even when the same instance is assigned again,
                // and the work reaches the whole subtree through the child Filter setters.
                this.filter = value;
                this.UpdateFilter(this.filter);
            }
        }

        public bool HasVisibleChildren
        {
            get
            {
                // Returns false whatever the children are.
                return false;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                if (null == Model)
                {
                    return null;
                }

                // The icon depends on the node's role: library root, collapsed folder, or expanded
                // folder, in that order of precedence.
                if (Model.LibraryFolder == Model)
                {
                    // Library root icon.

                    return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/LibraryFolderRoot.png", UriKind.Relative));
                }

                if (!this.IsExpanded)
                {
                    return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/LibraryFolderSystemUser.png", UriKind.Relative));
                }

                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.IDE.Controls;component/Resources/folder.png", UriKind.Absolute));
            }
        }

        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    // The trimmed rename text is compared, ignoring case, with every directory in
                    // the parent, this one included, so a name that differs only by case from the
                    // current one is invalid. Any exception, such as a null DirInfo or Parent or a
                    // missing directory, is logged and the result is false.
                    if (base.IsRenameValid)
                    {
                        var parentFolder = this.DirInfo.Parent;

                        return !parentFolder.EnumerateDirectories().Any(dir => dir.Name.Equals(this.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                    }
                }
                catch (Exception e)
                {
                    logger.WarnException("Error in getting if Folder Name is Valid due to exception : ", e);
                }

                return false;
            }
        }

        public TemplateFolder Model
        {
            get
            {
                return this.Subject as TemplateFolder;
            }
        }

        public override string RemoveConfirmationMessage
        {
            get
            {
                // A confirmation text is returned only when a template exists somewhere in the
                // subtree; an empty or folders-only subtree returns null.
                if (HasTemplates(this.Children))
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
                // Without a model the tooltip uses the node text instead of a path.
                var path = Model != null ? Model.FullFolderPath : this.Text;

                if (!this.IsEnabled)
                {
                    return "Disabled: " + path;
                }

                return path;
            }
        }

        public override bool CanCreateFolder()
        {
            return this.RefreshIsEnabled();
        }

        public override bool CanDelete()
        {
            // Without a model, or for the library root, deletion is refused before the disk is
            // checked.
            if (Model == null)
            {
                return false;
            }

            if (Model.LibraryFolder == Model)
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

        public override void CreateNewFolder()
        {
            try
            {
                // Picks the first free name by trying "New Folder", then "New Folder1", "New
                // Folder2" and so on; the post-increment makes the first retry use 1. Only the
                // directory is created here, and this method adds no child node.
                var fullname = Path.Combine(DirInfo.FullName, "New Folder");
                int num = 1;
                while (Directory.Exists(fullname))
                {
                    fullname = Path.Combine(DirInfo.FullName, "New Folder" + num++);
                }

                string exceptionMessage;
                FileHelper.SafeCreateFolder(fullname, out exceptionMessage);
                // A reported error message becomes an exception so that it and any thrown
                // exception share one logging and error-box path.
                if (!string.IsNullOrEmpty(exceptionMessage))
                {
                    throw new Exception(exceptionMessage);
                }
            }
            catch (Exception e)
            {
                logger.WarnException("Unable to create a new folder : ", e);
                MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + e.Message, Resources.UnableToCreateNewFolder);
            }
        }

        public override void Delete()
        {
            try
            {
                string exceptionMessage;
                // A false result is turned into an exception carrying the helper's message, so the
                // user sees why the delete failed.
                if (!FileHelper.TryForceDelete(this.DirInfo.FullName, out exceptionMessage, 1))
                {
                    throw new Exception(exceptionMessage);
                }
            }
            catch (Exception e)
            {
                logger.WarnException("Unable to delete this folder : ", e);
                MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + e.Message, Resources.UnableToDeleteFolder__2);
            }
        }

        public override void MoveTo(IBaseNode target)
        {
            // A drop target that is not a template folder is ignored with no message.
            var targetFolder = target as TemplateFolderViewModel;
            if (targetFolder == null)
            {
                return;
            }

            try
            {
                // The variable named source holds the new location: the target folder's path
                // joined with this folder's name.
                var source = Path.Combine(targetFolder.Model.FullFolderPath, this.FolderName);

                // Trailing separators are trimmed so that the Path.Combine result and the current
                // full name compare equal when the folder already sits under the target, which
                // makes that move a no-op.
                var dest = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!source.Equals(dest, StringComparison.OrdinalIgnoreCase) )
                {
                    this.DirInfo.MoveTo(source);
                }
            }
            catch (Exception e)
            {
                logger.DebugException("Error while on rename in library file explorer.", e);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + e.Message, Resources.UnableToRename);
            }
        }

        public override void OnEndRename()
        {
            string dest;
            try
            {
                // The new path is the parent directory joined with the trimmed rename text; an
                // unchanged name (ignoring case) skips the move.
                var source = Path.Combine(DirInfo.Parent.FullName, this.RenameTempText.Trim());
                dest = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!source.Equals(dest, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(source);
                }
            }
            catch (Exception e)
            {
                logger.DebugException("Error while on rename in library file explorer.", e);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + e.Message, Resources.UnableToRename);
            }

            // The base rename completion runs whether or not the move succeeded, so rename mode
            // always ends.
            base.OnEndRename();
        }

        public void Refresh()
        {
            if (Model == null)
            {
                return;
            }

            // The model reloads first so the filter is applied to the current children.
            Model.RefreshFolder();

            this.UpdateFilter(this.Filter);
        }

        public override bool RemoveRequiresConfirmation()
        {
            return true;
        }

        public override string ToString()
        {
            if (Model == null)
            {
                return "TemplateFolderViewModel: " + this.Text;
            }
            // With a model the text shows its RelativePath, otherwise the node text.
            return "TemplateFolderViewModel: " + this.Model.RelativePath;
        }

        internal void RefreshChildrenIsEnabled()
        {
            // False stops this call from asking the parent to refresh again, which would loop back
            // into this method.
            this.RefreshIsEnabled(false);

            if (this.IsEnabled)
            {
                // Child folders recurse, and each one re-checks its own directory, while templates
                // re-check only themselves.
                foreach (var child in this.Children.OfType<TemplateFolderViewModel>())
                {
                    child.RefreshChildrenIsEnabled();
                }
                foreach (var child in this.Children.OfType<TemplateViewModel>())
                {
                    child.RefreshIsEnabled(false);
                }
            }
            else
            {
                // A disabled folder disables every folder and template below it without checking
                // the disk.
                this.RefreshChildrenIsEnabledRecursive(false);
            }
        }

        /// <summary>
        /// Sets the same value on every descendant folder and template without touching the disk.
        /// </summary>
        private void RefreshChildrenIsEnabledRecursive(bool newValue)
        {
            foreach (var folderChild in this.Children.OfType<TemplateFolderViewModel>())
            {
                folderChild.IsEnabled = newValue;
                folderChild.RefreshChildrenIsEnabledRecursive(newValue);
            }
            foreach (var templateChild in this.Children.OfType<TemplateViewModel>())
            {
                templateChild.IsEnabled = newValue;
            }
        }

        /// <summary>
        /// Records the old state, re-reads the directory's existence, and when recheck is true and
        /// the state changed, has the topmost folder refresh its whole subtree. For example, if
        /// this directory is deleted, the value goes from true to false, the top folder calls
        /// RefreshChildrenIsEnabled, and the subtree is re-evaluated so that the children below
        /// this folder become disabled.
        /// </summary>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            bool enabledValue;
            TemplateFolderViewModel parent;

            enabledValue = this.IsEnabled;
            this.IsEnabled = this.DirInfo != null && Directory.Exists(this.DirInfo.FullName);

            if (recheck)
            {
                if (enabledValue != this.IsEnabled)
                {
                    parent = this.FindParent();
                    if (parent != null)
                    {
                        parent.RefreshChildrenIsEnabled();
                    }
                }
            }
            return this.IsEnabled;
        }

        /// <summary>
        /// Climbs from the direct parent while each folder's own parent is neither null nor root,
        /// and returns the highest folder found. It returns null when the direct parent is not a
        /// folder view model.
        /// </summary>
        private TemplateFolderViewModel FindParent()
        {
            // Find parent but only go up to root node when finding the parent folder (not library node).

            var parentFolder = this.Parent as TemplateFolderViewModel;
            while (parentFolder != null)
            {
                if (parentFolder.Parent == null || parentFolder.Parent.IsRoot)
                {
                    break;
                }
                parentFolder = parentFolder.Parent as TemplateFolderViewModel;
            }

            return parentFolder;
        }

        private void AddFolder(TemplateFolder folder)
        {
            // Child nodes share this node's image set and Register and inherit the current filter,
            // so a new node is filtered immediately.
            var node = new TemplateFolderViewModel(folder, this.ImageTemplatesSet, this.Register);
            node.Filter = this.Filter;
            this.AddChild(node);
        }

        private void AddTemplate(Template template)
        {
            TemplateViewModel node = new TemplateViewModel(template, this.ImageTemplatesSet, this.Register);
            node.Filter = this.Filter;
            this.AddChild(node);
        }

        private void UpdateFilter(TemplateFilter filter)
        {
            if (filter != null)
            {
                // Order of checks: hiding disabled folders wins, then a case-insensitive substring
                // match of the search text against the node text, and otherwise the node is
                // visible.
                if (filter.HideDisabled && !this.IsEnabled)
                {
                    this.IsVisible = false;
                }
                else if (!string.IsNullOrWhiteSpace(filter.SearchString))
                {
                    // Search.

                    this.IsVisible = this.Text.ToLower().Contains(filter.SearchString.ToLower());
                }
                else
                {
                    this.IsVisible = true;
                }
            }
            else
            {
                this.IsVisible = true;
            }

            // Children get the filter before the visibility check below, so their IsVisible values
            // are already up to date when they are read.
            foreach (var child in this.Children.OfType<TemplateViewModel>())
            {
                child.Filter = filter;
            }

            foreach (TemplateFolderViewModel child in this.Children.OfType<TemplateFolderViewModel>())
            {
                child.Filter = filter;
            }

            // While a type filter or search text is active and the view is not folders-only, the
            // folder's visibility is replaced by whether any child is visible, including over the
            // earlier results. For example, with search text "cam", a folder named "Cameras" with
            // no visible children is hidden.
            if (filter != null &&
                filter.ShowFoldersOnly == false &&
                (filter.TemplateType != TemplateType.Any || !string.IsNullOrWhiteSpace(filter.SearchString)))
            {
                this.IsVisible = this.Children.Any(n => n.IsVisible);
            }
        }

        /// <summary>
        /// Depth-first search that stops at the first template found; the templates at a level are
        /// checked before its subfolders.
        /// </summary>
        private bool HasTemplates(ObservableCollection<IBaseNode> node)
        {
            if (node.OfType<TemplateViewModel>().Any())
            {
                return true;
            }
            else
            {
                foreach (TemplateFolderViewModel child in node.OfType<TemplateFolderViewModel>())
                {
                    if (this.HasTemplates(child.Children))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void LibraryFoldersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    // A snapshot is needed because Remove changes Children during the loop; Reset
                    // removes only the folder nodes here and leaves the template nodes in place.
                    foreach (var item in this.Children.OfType<TemplateFolderViewModel>().ToArray())
                    {
                        item.Remove();
                    }

                    break;

                case NotifyCollectionChangedAction.Add:
                    foreach (var folder in e.NewItems.OfType<TemplateFolder>())
                    {
                        this.AddFolder(folder);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var folder in e.OldItems.OfType<TemplateFolder>())
                    {
                        // The node is matched by an exact, case-sensitive comparison of
                        // FullFolderPath, and only the first match is removed.
                        var node = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath.Equals(folder.FullFolderPath));
                        if (node != null)
                        {
                            node.Remove();
                        }
                    }

                    break;

                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    // Replace and Move rebuild all children from the model rather than patching
                    // them one by one.
                    this.DoModelTypeDependentStuff();
                    break;
            }
        }

        private void LibraryTemplatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var template in e.NewItems.OfType<Template>())
                    {
                        this.AddTemplate(template);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var template in e.OldItems.OfType<Template>())
                    {
                        // The template node is matched by comparing its full name with the removed
                        // template's FullName; when none is found, the null-conditional call does
                        // nothing.
                        var model = Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, this);
                        model?.Remove();
                    }

                    break;

                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                // For templates, Reset also triggers a full rebuild, unlike folders, where Reset
                // only removes the folder nodes.
                case NotifyCollectionChangedAction.Reset:
                    this.DoModelTypeDependentStuff();
                    break;
            }
        }

        private void LibraryFolderModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A rename or tooltip change in the model rebuilds DirInfo from the model's current
            // path, which updates FolderName and IsEnabled before the tooltip is announced.
            if (e.PropertyName == "FolderName" || e.PropertyName == "ToolTip")
            {
                this.DirInfo = new DirectoryInfo(Model.FullFolderPath);
                this.OnPropertyChanged(() => this.ToolTip);
            }
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Subject")
            {
                // Children are rebuilt from the new subject before the subscriptions move. The
                // weak event managers let the model raise events without keeping this view model
                // alive.
                this.DoModelTypeDependentStuff();

                if (this.subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)this.subscribedModel.Folders, "CollectionChanged", this.LibraryFoldersCollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)this.subscribedModel.Templates, "CollectionChanged", this.LibraryTemplatesCollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler((INotifyPropertyChanged)this.subscribedModel, "PropertyChanged", this.LibraryFolderModelPropertyChanged);
                }

                this.subscribedModel = this.Subject as TemplateFolder;

                if (this.subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)this.subscribedModel.Folders, "CollectionChanged", this.LibraryFoldersCollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)this.subscribedModel.Templates, "CollectionChanged", this.LibraryTemplatesCollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged)this.subscribedModel, "PropertyChanged", this.LibraryFolderModelPropertyChanged);
                }
            }
            else if (e.PropertyName == "Parent")
            {
                // After a move in the tree, the new parent and the direct children re-check their
                // directories, and any change spreads through RefreshIsEnabled.
                var parentFolder = this.Parent as TemplateFolderViewModel;
                if (parentFolder != null)
                {
                    parentFolder.RefreshIsEnabled(true);
                }

                foreach (var child in this.Children.OfType<TemplateFolderViewModel>())
                {
                    child.RefreshIsEnabled(true);
                }

                foreach (var child in this.Children.OfType<TemplateViewModel>())
                {
                    child.RefreshIsEnabled(true);
                }
            }
        }

        private void DoModelTypeDependentStuff()
        {
            // Children are cleared and DirInfo is set to null first, which also disables the node,
            // so a missing model leaves an empty, disabled node.
            this.Children.Clear();
            this.DirInfo = null;

            if (this.Model == null)
            {
                return;
            }

            // A new DirectoryInfo always differs by reference, so the DirInfo setter always runs
            // and re-reads enabled state from disk.
            this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);

            // Snapshots guard against the model's collections changing during the loop; folders
            // are added before templates, so they come first in Children.
            foreach (var folder in this.Model.Folders.ToArray())
            {
                this.AddFolder(folder);
            }

            foreach (var template in this.Model.Templates.ToArray())
            {
                this.AddTemplate(template);
            }
        }
    }
}
