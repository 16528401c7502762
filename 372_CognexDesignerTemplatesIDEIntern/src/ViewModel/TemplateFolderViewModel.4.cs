/*
 * Acts as an explorer tree node for a template folder. It mirrors a TemplateFolder model's
 * subfolders and templates as child view models, ties an enabled flag to whether the folder's
 * directory exists on disk, and pushes a TemplateFilter down the tree to decide visibility. When
 * the Model property changes, Subject_PropertyChanged rebuilds the children through RefreshData
 * and moves weak event subscriptions from the previous model to the new one. After that, the
 * collection-changed handlers add or remove child nodes one at a time. Create, delete, move and
 * rename work on the directory directly, and failures are logged and shown in an error message box
 * instead of being thrown.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Factory;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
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
using A = Cognex.Explorer.Views.Icons;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        #region Constructor
        /// <summary>
        /// A single logger is shared by every instance of this node type.
        /// </summary>
        static TemplateFolderViewModel()
        {
            Logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));
        }

        #endregion

        #region Properties
        #region Public Properties

        /// <summary>
        /// The library root folder (a model that is its own LibraryFolder) and model-less nodes can
        /// never be renamed. For other folders, RefreshIsEnabled checks the disk and may set off
        /// re-evaluation across the tree as a side effect.
        /// </summary>
        public override bool CanRename
        {
            get
            {
                if (Model == null || Model.LibraryFolder == Model) return false;
                return RefreshIsEnabled();
            }
        }

        public DirectoryInfo DirInfo
        {
            get
            {
                return directoryInfo;
            }
            set
            {
                // DirectoryInfo does not override equality, so this is a reference check: a new
                // instance for the same path still counts as a change and recomputes FolderName
                // and IsEnabled.
                if (directoryInfo == value)
                    return;

                directoryInfo = value;

                OnPropertyChanged(() => DirInfo);

                // Setting null keeps the previous FolderName but disables the node.
                if (directoryInfo != null) FolderName = directoryInfo.Name;

                // The existence check runs only when the value is set, so IsEnabled becomes stale
                // until RefreshIsEnabled runs again.
                if (directoryInfo != null)
                    IsEnabled = Directory.Exists(directoryInfo.FullName);
                else
                    IsEnabled = false;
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
                // There is no equality check, so assigning the same filter again re-runs filtering
                // over the whole subtree.
                filter = value;
                ApplyFilter(filter);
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
        /// The library root always uses the no-contents icon whatever its expansion state; other
        /// folders show the open icon while expanded and the dot icon otherwise.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                if (Model == null)
                {
                    return null;
                }
                else if (Model.LibraryFolder == Model)
                {
                    return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(A.Resources.ICON_FOLDER_NO_CONTENTS));
                }
                else if (this.IsExpanded)
                {
                    return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(A.Resources.ICON_FOLDER_OPEN));
                }

                return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(A.Resources.ICON_FOLDER_DOT));
            }
        }

        /// <summary>
        /// Besides the base check, the trimmed new name must not match any directory in the parent,
        /// ignoring case. Because this folder is itself in that list, keeping its own name or
        /// changing only its case counts as invalid. Any exception, for example from a null DirInfo
        /// or Parent or an IO error, is logged and treated as invalid.
        /// </summary>
        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    if (base.IsRenameValid)
                    {
                        return !DirInfo.Parent.EnumerateDirectories().Any(f => f.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                    }
                }
                catch (Exception ex)
                {
                    Logger.WarnException(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToDetermine, ex);
                }
                return false;
            }
        }
        /// <summary>
        /// This is null whenever Subject is not a TemplateFolder, and most members test for that.
        /// </summary>
        public TemplateFolder Model
        {
            get
            {
                return Subject as TemplateFolder;
            }
        }

        /// <summary>
        /// The check walks the child view models recursively, not the disk, and returns null when
        /// no template exists anywhere below this folder.
        /// </summary>
        public override string RemoveConfirmationMessage
        {
            get
            {
                if (HasChildTemplates(Children))
                {
                    return Cognex.Designer.Templates.IDE.Properties.Resources.AllTemplatesUnderThisFolderWillBeDeleted;
                }
                return null;
            }
        }

        /// <summary>
        /// The tooltip uses the cached IsEnabled value and does not check the disk again.
        /// </summary>
        public override object ToolTip
        {
            get
            {
                var tip = Model == null ? Text : Model.FullFolderPath;
                if (!IsEnabled)
                    return Cognex.Designer.Templates.IDE.Properties.Resources.InvalidFolder + tip;
                else
                    return tip;
            }
        }

        #endregion Public Properties
        #endregion Properties

        #region Methods

        /// <summary>
        /// Folder creation is allowed only while the directory exists; the call also refreshes
        /// IsEnabled.
        /// </summary>
        public override bool CanCreateFolder()
        {
            return RefreshIsEnabled();
        }

        public override bool CanDelete()
        {
            // The library root is never deletable, and the base rules apply only to existing
            // non-root folders.
            if (Model != null && Model.LibraryFolder != Model && RefreshIsEnabled()) return base.CanDelete();

            return false;
        }

        public override bool CanDrag()
        {
            // The && short-circuits, so base.CanDrag is not consulted when the directory is
            // missing.
            return RefreshIsEnabled() && base.CanDrag();
        }

        public override bool CanDrop(DragEventArgs e)
        {
            return RefreshIsEnabled() && base.CanDrop(e);
        }

        public override void CreateNewFolder()
        {
            string tryMsg;

            try
            {
                // If the resource name is N, the candidates are N, then N1, N2 and so on, because
                // suffix starts at 1 and is incremented after each use.
                var path = Path.Combine(DirInfo.FullName, Cognex.Designer.Templates.IDE.Properties.Resources.NewFolder);
                var suffix = 1;

                // If we are trying to create a duplicat folder name, increment a numeric suffix until we don't
                while (Directory.Exists(path))
                {
                    path = Path.Combine(DirInfo.FullName, Cognex.Designer.Templates.IDE.Properties.Resources.NewFolder + suffix++);
                }
                // Failure comes back as an out message; a non-empty message is turned into an
                // exception so it takes the same log-and-message-box path as other errors.
                FileHelper.SafeCreateFolder(path, out tryMsg);
                if (!String.IsNullOrEmpty(tryMsg))
                {
                    throw new Exception(tryMsg);
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToCreateNewFolder, ex);
                MessageBoxHelper.ShowError(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToCreateANewFolder + ex.Message,
                    Cognex.Designer.Templates.IDE.Properties.Resources.UnableToCreateNewFolder);
            }
        }

        public override void Delete()
        {
            try
            {
                string tryMsg;
                // A false return is converted into an exception carrying tryMsg so the catch block
                // reports it.
                if (FileHelper.TryForceDelete(DirInfo.FullName, out tryMsg, 1) == false)
                    throw new Exception(tryMsg);
            }
            catch (Exception ex)
            {
                Logger.WarnException(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToDeleteNewFolder, ex);
                MessageBoxHelper.ShowError(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToDeleteFolder + ex.Message,
                    Cognex.Designer.Templates.IDE.Properties.Resources.UnableToDeleteFolder__2);
            }
        }
        public override void MoveTo(IBaseNode target)
        {
            // Only folder nodes are valid targets; dropping onto any other node type does nothing.
            TemplateFolderViewModel toFolder = target as TemplateFolderViewModel;
            if (toFolder == null) return;

            try
            {
                // The destination keeps this folder's name under the target's path, so moving a
                // folder into its current parent produces the same path and is skipped by the
                // case-insensitive comparison below.
                string dest = Path.Combine(toFolder.Model.FullFolderPath, this.FolderName);
                // Trailing separators are trimmed so a trailing separator does not make the
                // same path compare unequal and start a pointless move.
                string sourcePath = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

                if (!String.Equals(dest, sourcePath, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(dest);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a target without a Model, is logged at debug level and
                // shown to the user.
                Logger.DebugException(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToPerformTheRename, ex);
                MessageBoxHelper.ShowError(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToPerformTheRename + ex.Message,
                       Cognex.Designer.Templates.IDE.Properties.Resources.UnableToRename);
            }
        }

        public override void OnEndRename()
        {
            string oldPath;
            try
            {
                // Example: with parent C:\T and RenameTempText " A ", the new path is C:\T\A.
                // Surrounding whitespace is dropped, matching the trimmed name IsRenameValid
                // checked.
                string newPath = Path.Combine(this.DirInfo.Parent.FullName, this.RenameTempText.Trim());
                oldPath = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

                if (!String.Equals(newPath, oldPath, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(newPath);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugException(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToPerformTheRename, ex);
                MessageBoxHelper.ShowError(Cognex.Designer.Templates.IDE.Properties.Resources.UnableToPerformTheRename + ex.Message,
                       Cognex.Designer.Templates.IDE.Properties.Resources.UnableToRename);
            }

            // This runs after the try/catch, so the base rename handling completes even when the
            // move failed.
            base.OnEndRename();
        }

        public void Refresh()
        {
            // Without a model there is nothing to reload, and filtering is skipped as well.
            if (Model != null)
            {
                Model.RefreshFolder();
            }
            else
            {
                return;
            }

            // Visibility is re-evaluated after the model reloads, because folder and template
            // contents may have changed.
            ApplyFilter(Filter);
        }

        public override bool RemoveRequiresConfirmation()
        {
            return true;
        }

        public override string ToString()
        {
            if (Model == null) return Cognex.Designer.Templates.IDE.Properties.Resources.FolderString + Text;
            else return Cognex.Designer.Templates.IDE.Properties.Resources.FolderString + Model.RelativePath;
        }

        internal void RefreshChildrenIsEnabled()
        {
            // The recheck flag is false so this node's change does not start another propagation
            // from the top folder, which would re-enter this method.
            RefreshIsEnabled(false);

            if (this.IsEnabled)
            {
                // While this folder exists, each subfolder and template checks its own state on
                // disk.
                foreach (var f in base.Children.OfType<TemplateFolderViewModel>())
                {
                    f.RefreshChildrenIsEnabled();
                }
                foreach (var t in base.Children.OfType<TemplateViewModel>())
                {
                    t.RefreshIsEnabled(false);
                }
            }
            else
            {
                // A missing directory means nothing below it can be valid, so the subtree is
                // forced to disabled without disk checks.
                RefreshChildrenIsEnabled(false);
            }
        }

        /// <summary>
        /// The forced value is assigned only to templates at every depth; the descendant folder
        /// nodes keep their own IsEnabled.
        /// </summary>
        private void RefreshChildrenIsEnabled(bool isEnabled)
        {
            foreach (var f in base.Children.OfType<TemplateFolderViewModel>())
            {
                f.RefreshChildrenIsEnabled(isEnabled);
            }

            foreach (var t in base.Children.OfType<TemplateViewModel>())
            {
                t.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// The method recomputes IsEnabled from the disk and returns it. With recheck true, a
        /// change makes the top-most folder re-evaluate its whole subtree, so siblings and
        /// ancestors see the new state.
        /// </summary>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            var oldValue = IsEnabled;
            IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);

            if (recheck)
            {
                if (oldValue != IsEnabled)
                {
                    TemplateFolderViewModel parent = GetTopFolder();
                    if (parent != null)
                    {
                        parent.RefreshChildrenIsEnabled();
                    }
                }
            }
            return IsEnabled;
        }

        /// <summary>
        /// Example: for root &gt; A &gt; B &gt; this, the walk starts at B; B's parent A is not the
        /// root, so it moves to A; A's parent is the root, so A is returned. The result is null if
        /// the walk reaches a parent that is not a folder node.
        /// </summary>
        private TemplateFolderViewModel GetTopFolder()
        {
            TemplateFolderViewModel folder = base.Parent as TemplateFolderViewModel;
            while (folder != null && folder.Parent != null && !folder.Parent.IsRoot)
            {
                folder = folder.Parent as TemplateFolderViewModel;
            }
            return folder;
        }

        private void ApplyFilter(TemplateFolder data)
        {
            // The Filter initializer runs before AddChild, so the new node and its subtree are
            // filtered before they appear in Children.
            var child = new TemplateFolderViewModel(data, NodeViewModelEditor, this.Register)
            {
                Filter = this.Filter
            };
            this.AddChild(child);
        }

        private void ApplyFilter(Template data)
        {
            var child = new TemplateViewModel(data, NodeViewModelEditor, Register)
            {
                Filter = this.Filter
            };
            this.AddChild(child);
        }

        /// <summary>
        /// A null filter shows everything, and a disabled folder is hidden when HideDisabled is
        /// set. Otherwise the folder is matched by a case-insensitive substring of Text: search
        /// "cal" shows a folder named "Calibration".
        /// </summary>
        private void ApplyFilter(TemplateFilter filter)
        {
            if (filter == null)
            {
                IsVisible = true;
            }
            else if (filter.HideDisabled && !IsEnabled)
            {
                IsVisible = false;
            }
            else if (String.IsNullOrWhiteSpace(filter.SearchString))
            {
                IsVisible = true;
            }
            else
            {
                IsVisible = Text.ToLower().Contains(filter.SearchString.ToLower());
            }

            // Children are filtered before the visibility check below, because that check reads
            // their IsVisible values.
            foreach (var template in base.Children.OfType<TemplateViewModel>())
            {
                template.Filter = filter;
            }

            foreach (var folder in base.Children.OfType<TemplateFolderViewModel>())
            {
                folder.Filter = filter;
            }

            // Unless the filter is folders-only, narrowing by template type or search text makes
            // the folder visible only when some child is visible. This overrides the results
            // above: a folder named "Cal" with no visible children is hidden under search "Cal",
            // and a disabled folder with visible children is shown.
            if (filter != null && !filter.ShowFoldersOnly && (filter.TemplateType != TemplateType.All || !String.IsNullOrWhiteSpace(filter.SearchString)))
            {
                IsVisible = base.Children.Any(n => n.IsVisible);
            }
        }

        /// <summary>
        /// The search is depth-first and stops at the first template found at any depth.
        /// </summary>
        private bool HasChildTemplates(ObservableCollection<IBaseNode> children)
        {
            if (children.OfType<TemplateViewModel>().Any())
            {
                return true;
            }
            foreach (var child in children.OfType<TemplateFolderViewModel>())
            {
                if (HasChildTemplates(child.Children))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Methods

        #region Event Handling Methods
        private void Model_Folders_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

                    foreach (var folder in e.NewItems.OfType<TemplateFolder>())
                    {
                        ApplyFilter(folder);
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                    foreach (var folder in e.OldItems.OfType<TemplateFolder>())
                    {
                        // Only direct child folders are searched, matched by an ordinal,
                        // case-sensitive comparison of FullFolderPath.
                        TemplateFolderViewModel folderToRemove = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath.Equals(folder.FullFolderPath));
                        if (folderToRemove != null)
                        {
                            folderToRemove.Remove();
                        }
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:

                    // Replace and Move are not applied one item at a time; the whole child list is
                    // rebuilt from the model.
                    this.RefreshData();
                    break;

                // A reset only clears folder children and does not rebuild them, unlike the
                // templates handler.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:

                    // The children are copied with ToArray first so that removals during the loop
                    // do not alter the sequence being enumerated.
                    foreach (var child in this.Children.OfType<TemplateFolderViewModel>().ToArray())
                    {
                        child.Remove();
                    }
                    break;
                default:
                    break;
            }
        }

        private void Model_Templates_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

                    foreach (var template in e.NewItems.OfType<Template>())
                    {
                        ApplyFilter(template);
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                    foreach (var template in e.OldItems.OfType<Template>())
                    {
                        // Templates are matched by comparing GetFullName with the model template's
                        // FullName, and only the node Find returns for each removed item is
                        // removed.
                        TemplateViewModel currentTemplate = ExplorerBaseNode.Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, this);
                        if (currentTemplate != null)
                        {
                            currentTemplate.Remove();
                        }
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:

                    // Unlike the folders handler, a template Reset rebuilds everything, which also
                    // recreates the folder children.
                    this.RefreshData();
                    break;
                default:
                    break;
            }
        }

        private void OnSubjectPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are compared with resource strings, not nameof values.
            if (e.PropertyName == Cognex.Designer.Templates.IDE.Properties.Resources.DirectoryInfo
                || e.PropertyName == Cognex.Designer.Templates.IDE.Properties.Resources.ToolTip)
            {
                // A fresh DirectoryInfo always counts as a change for the reference-comparing
                // setter, so FolderName, IsEnabled and the change notification are always
                // refreshed. ToolTip is computed, so its notification has to be raised explicitly.
                DirInfo = new DirectoryInfo(Model.FullFolderPath);
                this.OnPropertyChanged(() => ToolTip);
            }
        }

        private void RefreshData()
        {
            // Clearing the children and nulling DirInfo first means a model-less node ends up
            // empty and disabled instead of keeping stale state.
            base.Children.Clear();
            DirInfo = null;

            if (Model == null)
            {
                return;
            }

            DirInfo = new DirectoryInfo(Model.FullFolderPath);

            // The model collections are copied with ToArray before iteration. Folders are added
            // before templates, so folder nodes come first in Children.
            foreach (var folder in Model.Folders.ToArray())
            {
                ApplyFilter(folder);
            }

            foreach (var template in Model.Templates.ToArray())
            {
                ApplyFilter(template);
            }
        }

        private void Subject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Cognex.Designer.Templates.IDE.Properties.Resources.Model)
            {
                // The children are rebuilt before the subscriptions are switched, so the new
                // model's content is loaded right away.
                RefreshData();

                // subscribedModel holds the previous model because Subject already points at the
                // new one. Weak handlers keep the model from holding this node alive.
                if (subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)subscribedModel.Folders, nameof(INotifyCollectionChanged.CollectionChanged), Model_Folders_CollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)subscribedModel.Templates, nameof(INotifyCollectionChanged.CollectionChanged), Model_Templates_CollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler((INotifyPropertyChanged)subscribedModel, nameof(INotifyPropertyChanged.PropertyChanged), OnSubjectPropertyChanged);
                }

                subscribedModel = base.Subject as TemplateFolder;

                if (subscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)subscribedModel.Folders, nameof(INotifyCollectionChanged.CollectionChanged), Model_Folders_CollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)subscribedModel.Templates, nameof(INotifyCollectionChanged.CollectionChanged), Model_Templates_CollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged)subscribedModel, nameof(INotifyPropertyChanged.PropertyChanged), OnSubjectPropertyChanged);
                }
            }
            // An enabled change asks the parent and each direct child to recheck with propagation
            // on, so one change can spread through the tree via the top folder.
            if (e.PropertyName == Cognex.Designer.Templates.IDE.Properties.Resources.IsEnabled)
            {
                TemplateFolderViewModel parent = Parent as TemplateFolderViewModel;
                if (parent != null)
                {
                    parent.RefreshIsEnabled();
                }

                foreach (var f in base.Children.OfType<TemplateFolderViewModel>())
                {
                    f.RefreshIsEnabled();
                }

                foreach (var t in base.Children.OfType<TemplateViewModel>())
                {
                    t.RefreshIsEnabled();
                }
            }
        }

        #endregion Event Handling Methods

        #region Fields

        private static readonly ILogger Logger;
        /// <summary>
        /// A null filter means no filtering and makes every node visible.
        /// </summary>
        private TemplateFilter filter;
        private DirectoryInfo directoryInfo;
        /// <summary>
        /// This is the model whose events currently reach this node's handlers, kept so they can be
        /// detached when Subject changes.
        /// </summary>
        private TemplateFolder subscribedModel;

        #endregion Fields
    }
}
