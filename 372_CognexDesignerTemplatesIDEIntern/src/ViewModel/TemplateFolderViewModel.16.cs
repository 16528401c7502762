using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Utils.IO;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    /// <summary>
    /// View model for a folder node for the header template explorer.
    /// </summary>
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
    #region Class (additional methods)

        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly Logger Logger = SystemLog.GetCurrentClassLogger();

        private DirectoryInfo _dirInfo;

        private TemplateFilter _filter;

        private TemplateFolder _subscribedModel;

        /// <summary>
        /// Gets the template folder.
        /// </summary>
        public TemplateFolder Model { get { return Subject as TemplateFolder; } }

        /// <summary>
        /// Gets a flag indicating if the tree node can be renamed.
        /// </summary>
        public override bool CanRename
        {
            get
            {
                // The library root folder can never be renamed.
                if (Model == null || Model.LibraryFolder == Model)
                    return false;

                // Renaming also requires the directory to still exist, which refreshes the enabled
                // state as a side effect.
                return RefreshIsEnabled(true);
            }
        }

        /// <summary>
        /// Gets or sets the information about the directory.
        /// </summary>
        public DirectoryInfo DirInfo
        {
            get { return _dirInfo; }
            set
            {
                if (_dirInfo == value)
                    return;
                _dirInfo = value;
                OnPropertyChanged(() => DirInfo);

                if (_dirInfo != null)
                    FolderName = _dirInfo.Name;

                // A null or nonexistent directory disables the node.
                IsEnabled = _dirInfo != null && Directory.Exists(_dirInfo.FullName);
            }
        }

        /// <summary>
        /// Gets or sets a filter controlling visible templates in the folder.
        /// </summary>
        public TemplateFilter Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                SetFilter(_filter);
            }
        }

        /// <summary>
        /// Gets a flag that is always false.
        /// </summary>
        public bool HasVisibleChildren { get { return false; } }

        /// <summary>
        /// Gets an icon representing visible tree node (to be rendered TreeViewItem.Header).
        /// Not the TreeView.Icon property.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                if (Model == null)
                    return null;
                if (Model.LibraryFolder == Model)
                    return AssemblyResourceLoader.GetImage(
                        new Uri(TemplateConsts.IconsBasePath + "Template_16x16_h.gif"));
                // An expanded folder uses the closedFolder image, and a collapsed folder uses the
                // normalFolder image.
                if (IsExpanded)
                    return AssemblyResourceLoader.GetImage(
                        new Uri(TemplateConsts.IconsBasePath + "closedFolder_16x16.png"));
                return AssemblyResourceLoader.GetImage(
                    new Uri(TemplateConsts.IconsBasePath + "normalFolder_16x16.png"));
            }
        }

        /// <summary>
        /// Gets a flag indicating if the tree node can be renamed.
        /// </summary>
        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    // Invalid when a sibling already has the trimmed name, compared
                    // case-insensitively. Any failure to read the parent, such as a null DirInfo
                    // or Parent, counts as invalid.
                    if (base.IsRenameValid)
                        return !DirInfo.Parent.EnumerateDirectories().
                            Any(c => c.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                }
                catch (Exception e)
                {
                    Logger.WarnException("Cannot access parent folder.", e);
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the text to be displayed on the confirmation message when the tree node is to be removed.
        /// </summary>
        public override string RemoveConfirmationMessage
        {
            get
            {
                if (ContainsTemplates(Children))
                    return "The folder contains templates that will be deleted too. Are you sure?";

                return null;
            }
        }

        /// <summary>
        /// Gets the tool-tip content for folder node.
        /// </summary>
        public override object ToolTip
        {
            get
            {
                var path = Model != null ? Model.FullFolderPath : Text;
                return IsEnabled ? path : "Not accessible: " + path;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether the node can have some folders inside it.
        /// </summary>
        /// <returns>True if a folder hierarchy is allowed.</returns>
        public override bool CanCreateFolder()
        {
            return RefreshIsEnabled();
        }

        /// <summary>
        /// Gets a flag indicating whether the node can be deleted.
        /// </summary>
        /// <returns>True if the node can be removed.</returns>
        public override bool CanDelete()
        {
            // The library root folder is never deletable.
            return Model != null && Model.LibraryFolder != Model && RefreshIsEnabled() && base.CanDelete();
        }

        /// <summary>
        /// Gets a flag indicating whether the tree node can be dragged.
        /// </summary>
        /// <returns>True if the node can be dragged.</returns>
        public override bool CanDrag()
        {
            return RefreshIsEnabled() && base.CanDrag();
        }

        /// <summary>
        /// Gets a flag indicating whether the node can be a drop target.
        /// </summary>
        /// <param name="e">Drag and drop event args.</param>
        /// <returns>True if the node can be a drop target.</returns>
        public override bool CanDrop(DragEventArgs e)
        {
            return RefreshIsEnabled() && base.CanDrop(e);
        }

        /// <summary>
        /// Creates a new hierarchy folder.
        /// </summary>
        public override void CreateNewFolder()
        {
            int counter;
            try
            {
                // Tries NewFolder, then NewFolder1, NewFolder2 and so on, until a name is free.
                // For example, if NewFolder and NewFolder1 exist, NewFolder2 is created.
                var path = Path.Combine(DirInfo.FullName, "NewFolder");
                for (counter = 1; Directory.Exists(path); counter++)
                    path = Path.Combine(DirInfo.FullName, "NewFolder" + counter);

                string errorMsg;
                FileHelper.SafeCreateFolder(path, out errorMsg);
                // SafeCreateFolder reports failure through errorMsg; it is turned into an
                // exception so that one handler logs the error and shows it.
                if (!string.IsNullOrEmpty(errorMsg))
                    throw new Exception(errorMsg);
            }
            catch (Exception ex)
            {
                Logger.WarnException("Failed to create a new folder.", ex);
                MessageBoxHelper.ShowError("Failed to create a new folder: " + ex.Message,
                    "Error creating folder");
            }
        }

        /// <summary>
        /// Removes the folder as a part of node removal processing (when the tree node is being removed).
        /// </summary>
        public override void Delete()
        {
            try
            {
                string errorMsg;
                // TryForceDelete returns false on failure, and its message is surfaced through the
                // same handler.
                if (!FileHelper.TryForceDelete(DirInfo.FullName, out errorMsg, 1))
                    throw new Exception(errorMsg);
            }
            catch (Exception e)
            {
                Logger.WarnException("Failed to delete a folder.", e);
                MessageBoxHelper.ShowError("Failed to delete a folder: " + e.Message, "Error deleting folder");
            }
        }

        /// <summary>
        /// Moves the folder to a different location.
        /// </summary>
        /// <param name="target">A node representing the target folder.</param>
        public override void MoveTo(IBaseNode target)
        {
            if (!(target is TemplateFolderViewModel node))
                return;

            try
            {
                var newPath = Path.Combine(node.Model.FullFolderPath, FolderName);
                // Trailing separators are removed so that a path ending in a separator still
                // compares equal to the combined target path.
                string sourcePath = DirInfo.FullName.TrimEnd(new[] { Path.AltDirectorySeparatorChar,
                        Path.DirectorySeparatorChar});
                // Dropping a folder onto its current parent is a no-op, not an error.
                if (newPath.Equals(sourcePath, StringComparison.OrdinalIgnoreCase))
                    return;
                DirInfo.MoveTo(newPath);
            }
            catch (Exception e)
            {
                Logger.DebugException("Failed to move a folder.", e);
                MessageBoxHelper.ShowError("Failed to move a folder: " + e.Message, "Error moving folder");
            }
        }

        /// <summary>
        /// Used to handle actions (modifications) after the tree node rename completion.
        /// </summary>
        public override void OnEndRename()
        {
            string sourcePath;
            try
            {
                // The trimmed RenameTempText is used here, matching what IsRenameValid checks.
                var newPath = Path.Combine(DirInfo.Parent.FullName, RenameTempText.Trim());
                sourcePath = DirInfo.FullName.Trim(new[] { Path.AltDirectorySeparatorChar,
                        Path.DirectorySeparatorChar});
                if (!newPath.Equals(sourcePath, StringComparison.OrdinalIgnoreCase))
                    DirInfo.MoveTo(newPath);
            }
            catch (Exception e)
            {
                Logger.DebugException("Failed to move a folder.", e);
                MessageBoxHelper.ShowError(
                    "Failed to move a folder: " + e.Message, "Error moving folder");
            }

            // Runs even when the move failed, so rename mode always ends.
            base.OnEndRename();
        }

        /// <summary>
        /// Refreshes the tree branch (necessary after a template or a child folder change).
        /// </summary>
        public void Refresh()
        {
            if (Model == null)
                return;

            Model.RefreshFolder();
            SetFilter(Filter);
        }

        /// <summary>
        /// Gets a flag indicating whether on child tree node removal, the confirmation message should be displayed.
        /// </summary>
        /// <returns>True if a removal confirmation message should be displayed.</returns>
        public override bool RemoveRequiresConfirmation()
        {
            return true;
        }

        #region Overrides of Object

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            if (Model == null)
                return "Folder: " + Text;

            return "Folder: " + Model.RelativePath;
        }

        #endregion Overrides of Object

        /// <summary>
        /// Re-evaluates this folder and then its subtree top-down.
        /// </summary>
        internal void RefreshChildrenIsEnabled()
        {
            RefreshIsEnabled(false);

            // A missing folder disables every descendant outright, without checking each child's
            // own directory.
            if (!IsEnabled)
            {
                SetIsEnabledInternal(false);
                return;
            }

            foreach (var folder in Children.OfType<TemplateFolderViewModel>())
                folder.RefreshChildrenIsEnabled();

            foreach (var template in Children.OfType<TemplateViewModel>())
                template.RefreshIsEnabled(false);
        }

        /// <summary>
        /// Pushes a single value to all descendants, recursively, without touching this node's own
        /// IsEnabled.
        /// </summary>
        private void SetIsEnabledInternal(bool value)
        {
            foreach (var folder in Children.OfType<TemplateFolderViewModel>())
            {
                folder.IsEnabled = value;
                folder.SetIsEnabledInternal(value);
            }

            foreach (var template in Children.OfType<TemplateViewModel>())
                template.IsEnabled = value;
        }

        /// <summary>
        /// Recomputes IsEnabled from whether the directory exists now, and returns the fresh value
        /// so callers can use it as a guard.
        /// </summary>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            var wasEnabled = IsEnabled;
            IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);
            // A change in this node's state is pushed down from the top folder so the whole branch
            // re-evaluates; with recheck false (as RefreshChildrenIsEnabled passes), the recursion
            // below cannot bounce back up and loop.
            if (recheck && wasEnabled != IsEnabled)
            {
                var parent = GetParentboundFolder();
                if (parent != null)
                    parent.RefreshChildrenIsEnabled();
            }

            return IsEnabled;
        }

        private TemplateFolderViewModel GetParentboundFolder()
        {
            var parent = this.Parent as TemplateFolderViewModel;
            // Walks upward while the candidate's own parent is not the root, so the result is the
            // top folder just below the root, or null when this node has no folder parent.
            while (parent != null && !(parent.Parent?.IsRoot ?? true))
                parent = parent.Parent as TemplateFolderViewModel;

            return parent;
        }

        private void CreateSubtreeFolders(TemplateFolder folder)
        {
            var node = new TemplateFolderViewModel(folder) { Filter = Filter };
            AddChild(node);
        }

        private void CreateSubtreeItems(Template template)
        {
            var node = new TemplateViewModel(template) { Filter = Filter };
            AddChild(node);
        }

        /// <summary>
        /// A null filter shows everything. Otherwise HideDisabled hides inaccessible folders, and
        /// search text matches the node text case-insensitively.
        /// </summary>
        private void SetFilter(TemplateFilter filter)
        {
            if (filter == null)
                this.IsVisible = true;
            else if (filter.HideDisabled && !this.IsEnabled)
                this.IsVisible = false;
            else if (string.IsNullOrWhiteSpace(filter.SearchString))
                this.IsVisible = true;
            else
                this.IsVisible = this.Text.ToLower().Contains(filter.SearchString.ToLower());

            // Setting Filter on a child runs its own SetFilter, so this recurses through the whole
            // subtree.
            foreach (var t in this.Children.OfType<TemplateViewModel>())
                t.Filter = filter;

            foreach (var f in this.Children.OfType<TemplateFolderViewModel>())
                f.Filter = filter;

            // ShowFoldersOnly keeps the folder's own name-based visibility and ignores its
            // children.
            if (filter == null || filter.ShowFoldersOnly)
                return;

            if (filter.TemplateType == TemplateType.All && string.IsNullOrWhiteSpace(filter.SearchString))
                return;

            // With a type filter or search text active, a folder is shown only if some child is
            // visible, which overrides the name match and HideDisabled results above. Children are
            // filtered first, so their IsVisible is already current.
            this.IsVisible = this.Children.Any(
                c => c.IsVisible);
        }

        /// <summary>
        /// Determines if any subtree node represents a template.
        /// </summary>
        /// <param name="children">Subtree nodes where to look for templates.</param>
        /// <returns>True if at least one template has been found.</returns>
        private bool ContainsTemplates(ObservableCollection<IBaseNode> children)
        {
            if (children.OfType<TemplateViewModel>().Any())
                return true;

            foreach (var folder in children.OfType<TemplateFolderViewModel>())
                if (ContainsTemplates(folder.Children))
                    return true;

            return false;
        }

        /// <summary>
        /// Ensures updates in the template folder descriptor affect the explorer tree nodes.
        /// </summary>
        private void FoldersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var folder in e.NewItems.OfType<TemplateFolder>())
                        CreateSubtreeFolders(folder);

                    break;
                case NotifyCollectionChangedAction.Remove:
                    var removedFolders = e.OldItems.OfType<TemplateFolder>();
                    foreach (var folder in removedFolders)
                    {
                        // Matches by full path, compared case-sensitively; folders with no
                        // matching node are skipped.
                        var treeNode = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(
                            tn => tn.Model.FullFolderPath.Equals(folder.FullFolderPath));
                        if (treeNode == null)
                            continue;
                        treeNode.Remove();
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    RebuildChildren();
                    break;
                // Reset clears the nodes, including template nodes, and then rebuilds them from
                // the model.
                case NotifyCollectionChangedAction.Reset:
                    var children = this.Children.ToArray();
                    foreach (var node in children)
                        node.Remove();
                    RebuildChildren();

                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Ensures updates in the template descriptor affect the explorer tree nodes.
        /// </summary>
        private void TemplatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var template in e.NewItems.OfType<Template>())
                        CreateSubtreeItems(template);

                    break;
                case NotifyCollectionChangedAction.Remove:
                    var removedTemplates = e.OldItems.OfType<Template>();
                    foreach (var template in removedTemplates)
                    {
                        // Searches the whole subtree from this node, not just the direct children.
                        var treeNode = ExplorerBaseNode.Find<TemplateViewModel>(
                            t => t.GetFullName() == template.FullName, this);
                        if (treeNode == null)
                            continue;
                        treeNode.Remove();
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    RebuildChildren();
                    break;
                default:
                    return;
            }
        }

        private void FolderPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A path or template change re-creates DirInfo, which also re-evaluates IsEnabled and
            // FolderName.
            if (e.PropertyName == "FullFolderPath" || e.PropertyName == "Templates")
            {
                DirInfo = new DirectoryInfo(Model.FullFolderPath);
                OnPropertyChanged(() => ToolTip);
            }
        }

        private void NodePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Subject")
            {
                // Rebuilds before swapping handlers, so the new subject's children appear even
                // when it is null.
                RebuildChildren();
                // Unsubscribes from the previous model first so events from an old subject no
                // longer reach this node.
                if (_subscribedModel != null)
                {
                    _subscribedModel.Folders.CollectionChanged -= FoldersCollectionChanged;
                    _subscribedModel.Templates.CollectionChanged -= TemplatesCollectionChanged;
                    _subscribedModel.PropertyChanged -= FolderPropertyChanged;
                }

                _subscribedModel = Subject as TemplateFolder;
                if (_subscribedModel == null)
                    return;

                _subscribedModel.Folders.CollectionChanged += FoldersCollectionChanged;
                _subscribedModel.Templates.CollectionChanged += TemplatesCollectionChanged;
                _subscribedModel.PropertyChanged += FolderPropertyChanged;
            }
            else if (e.PropertyName == "PROPERTY_NAME")
            {
                // Refreshes the parent, the child folders and the templates, each with recheck
                // enabled.
                var parent = Parent as TemplateFolderViewModel;
                if (parent != null)
                    parent.RefreshIsEnabled(true);

                foreach (var folder in Children.OfType<TemplateFolderViewModel>())
                    folder.RefreshIsEnabled(true);

                foreach (var template in Children.OfType<TemplateViewModel>())
                    template.RefreshIsEnabled(true);
            }
        }

        /// <summary>
        /// Refreshes the folder nodes.
        /// </summary>
        private void RebuildChildren()
        {
            // DirInfo is reset first so that a null Model leaves the node with no directory and
            // disabled.
            Children.Clear();
            DirInfo = null;
            if (Model == null)
                return;

            DirInfo = new DirectoryInfo(Model.FullFolderPath);
            // Copies the collections into arrays so that adding nodes cannot alter the collections
            // being iterated.
            TemplateFolder[] folders = Model.Folders.ToArray();
            foreach (var folder in folders)
                CreateSubtreeFolders(folder);

            Template[] templates = Model.Templates.ToArray();
            foreach (var template in templates)
                CreateSubtreeItems(template);
        }

        #endregion Class (additional methods)
    }
}
