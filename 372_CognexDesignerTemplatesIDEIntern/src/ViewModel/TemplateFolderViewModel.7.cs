/*
 * Presents a template folder as a node in an explorer tree and keeps its child nodes, enabled
 * state and visibility in step with the folder on disk. When Subject changes,
 * OnNodePropertyChanged rebuilds the children from the model's Folders and Templates and moves the
 * event hooks to the new model. From then on, ModelCollectionsChanged and ModelTemplatesChanged
 * add or remove single children. IsEnabled follows whether the directory exists; RefreshIsEnabled
 * re-checks this before rename, delete, drag, drop and folder creation, and a change re-evaluates
 * the whole tree from its top folder. Setting Filter reapplies visibility to this node and
 * cascades the same filter down every level.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

        private DirectoryInfo _dirInfo;

        /// <summary>
        /// The last filter applied, kept so Refresh can reapply it and so new child nodes start
        /// with the same filter.
        /// </summary>
        private TemplateFilter _filter;

        /// <summary>
        /// The TemplateFolder whose Folders, Templates and PropertyChanged events are currently
        /// hooked, remembered so they can be unhooked when Subject changes; null when nothing is
        /// hooked.
        /// </summary>
        private TemplateFolder subscribedModel;

        public override bool CanRename
        {
            get
            {
                //Can't rename the root (library) folder
                return (Model != null && Model.LibraryFolder != Model) && RefreshIsEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the current folder's DirectoryInfo
        /// </summary>
        public DirectoryInfo DirInfo
        {
            get { return _dirInfo; }
            set
            {
                // This is a reference comparison, so a new DirectoryInfo for the same path still
                // passes and re-reads whether the directory exists.
                if (_dirInfo == value)
                {
                    return;
                }

                _dirInfo = value;
                this.OnPropertyChanged(() => DirInfo);
                if (_dirInfo != null)
                {
                    FolderName = _dirInfo.Name;
                    // IsEnabled reflects the directory's existence only at the moment of
                    // assignment; later disk changes are picked up by RefreshIsEnabled.
                    IsEnabled = Directory.Exists(_dirInfo.FullName);
                }
                else
                {
                    IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Filter
        /// </summary>
        public TemplateFilter Filter
        {
            get { return _filter; }
            set
            {
                // There is no equality check, so each assignment, even of the same filter, re-runs
                // FilterTemplates over the whole subtree.
                _filter = value;
                FilterTemplates(_filter);
            }
        }

        /// <summary>
        /// Gets HasVisibleChildren
        /// </summary>
        public bool HasVisibleChildren
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the icon for the folder
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Process WPF binding")]
        public override ImageSource Icon
        {
            get
            {
                // A node without a model gets no icon, the library root gets the library icon, and
                // other folders show open or closed by expansion state.
                if (Model == null)
                {
                    return null;
                }

                if (Model.LibraryFolder == Model)
                {
                    return ApplicationIcons.Library;
                }

                if (base.IsExpanded)
                {
                    return ApplicationIcons.FolderOpenArrow;
                }

                return ApplicationIcons.Folder;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsRenameValid
        /// </summary>
        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    if (base.IsRenameValid)
                    {
                        // A name is valid only if the base check passes and no directory under the
                        // parent already has the trimmed name, ignoring case. For example, " foo "
                        // is rejected when "Foo" exists. The folder's own directory is among those
                        // enumerated, so its current name also counts as taken.
                        return !DirInfo.Parent.EnumerateDirectories().Any((DirectoryInfo d) => d.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as DirInfo or its Parent being null, is logged and the
                    // name is treated as invalid.
                    Logger.WarnException("Error determining rename validity", ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets Model.
        /// </summary>
        public TemplateFolder Model
        {
            get { return Subject as TemplateFolder; }
        }

        /// <summary>
        /// Gets RemoveConfirmationMessage
        /// </summary>
        public override string RemoveConfirmationMessage
        {
            get
            {
                // The message is given only when the subtree holds at least one template node; a
                // folder holding only empty subfolders returns null.
                if (HasTemplatesRecursive(base.Children))
                {
                    return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets ToolTip
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Process WPF binding")]
        public override object ToolTip
        {
            get
            {
                // The full folder path falls back to the node text when there is no model; a
                // disabled node wraps it in the unavailable-location message.
                string fullName = ((Model == null) ? base.Text : Model.FullFolderPath);
                if (!base.IsEnabled)
                {
                    return string.Format(Resources.FolderLocationUnavailable, new object[1]
                    {
                        fullName
                    });
                }
                return fullName;
            }
        }

        /// <summary>
        /// Determines if new folders can be added to the current folder
        /// </summary>
        /// <returns>True if new folders can be added</returns>
        public override bool CanCreateFolder()
        {
            return RefreshIsEnabled();
        }

        /// <summary>
        /// Determines if the selected folder(s) can be deleted
        /// </summary>
        /// <returns>True if the folders can be deleted</returns>
        public override bool CanDelete()
        {
            // Deletion needs a non-library folder whose directory still exists, as well as the
            // base conditions.
            return Model != null && Model.LibraryFolder != Model && RefreshIsEnabled() && base.CanDelete();
        }

        /// <summary>
        /// Determines if the folder(s) can be dragged
        /// </summary>
        /// <returns>True if the node can be dragged</returns>
        public override bool CanDrag()
        {
            return RefreshIsEnabled() && base.CanDrag();
        }

        /// <summary>
        /// Determines if the current set of selected items can be dropped into the current folder
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        /// <returns>True if the items can be dropped into the current folder</returns>
        public override bool CanDrop(DragEventArgs e)
        {
            return RefreshIsEnabled() && base.CanDrop(e);
        }

        /// <summary>
        /// Creates a new child folder underneath the current folder
        /// </summary>
        public override void CreateNewFolder()
        {
            try
            {
                // Picks the first unused name: NewFolderName itself, then NewFolderName1,
                // NewFolderName2 and so on. For example, if "X" and "X1" exist, "X2" is created,
                // since num is post-incremented and starts at 1.
                string text = Path.Combine(DirInfo.FullName, NewFolderName);
                int num = 1;
                while (Directory.Exists(text))
                {
                    text = Path.Combine(DirInfo.FullName, NewFolderName + num++);
                }

                string error;
                // Errors come back as text rather than exceptions. Non-empty text is rethrown so
                // the single catch block logs it and shows it to the user.
                FileHelper.SafeCreateFolder(text, out error);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException("Error creating a new folder", ex);
                MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
            }
        }

        /// <summary>
        /// Performs the actual deletion of the folders
        /// </summary>
        public override void Delete()
        {
            try
            {
                // A false result is turned into an exception carrying the error text, so it
                // follows the same log and message-box path as thrown failures.
                if (!FileHelper.TryForceDelete(DirInfo.FullName, out string error, 1))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException("Unable to delete folder", ex);
                MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
            }
        }

        /// <summary>
        /// Performs the actual move of the folders underneath the target node
        /// </summary>
        /// <param name="target">The parent folder we are moving to</param>
        public override void MoveTo(IBaseNode target)
        {
            // Only folder view models are accepted as targets; any other node is silently ignored.
            TemplateFolderViewModel targetViewModel = target as TemplateFolderViewModel;
            if (targetViewModel == null)
            {
                return;
            }

            try
            {
                // The destination is the target's path plus this folder's name. It is compared,
                // ignoring case, with the current path stripped of trailing separators. For
                // example, "C:\Lib\A\" becomes "C:\Lib\A", which equals Combine("C:\Lib", "A"), so
                // dropping a folder on its own parent moves nothing.
                string text2 = Path.Combine(targetViewModel.Model.FullFolderPath, FolderName);
                string text = DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!text2.Equals(text, StringComparison.OrdinalIgnoreCase))
                {
                    DirInfo.MoveTo(text2);
                }
            }
            catch (Exception exception)
            {
                Logger.DebugException("Unable to perform the rename", exception);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + exception.Message, Resources.UnableToRename);
            }
        }

        /// <summary>
        /// Performs additional logic after the user has ended a rename operation on a node, once the value is set in the view model
        /// </summary>
        public override void OnEndRename()
        {
            try
            {
                // The typed name is trimmed, as in the check in IsRenameValid.
                string text2 = Path.Combine(DirInfo.Parent.FullName, RenameTempText.Trim());
                // The same comparison as in MoveTo, so a name equal to the current one, ignoring
                // case, skips the directory move.
                string text = DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!text2.Equals(text, StringComparison.OrdinalIgnoreCase))
                {
                    DirInfo.MoveTo(text2);
                }
            }
            catch (Exception exception)
            {
                Logger.DebugException("Unable to perform the rename", exception);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + exception.Message, Resources.UnableToRename);
            }
            // The base rename handling runs even when the directory move failed and was reported.
            base.OnEndRename();
        }

        /// <summary>
        /// Refreshes the model folder and reapplies the current filter
        /// </summary>
        public void Refresh()
        {
            if (Model != null)
            {
                // The model is reloaded first so the reapplied filter sees the new children when
                // it computes visibility.
                Model.RefreshFolder();
                FilterTemplates(Filter);
            }
        }

        /// <summary>
        /// Gets a value indicating whether remove requires confirmation
        /// </summary>
        /// <returns>returns true if files will be deleted upon remove</returns>
        public override bool RemoveRequiresConfirmation()
        {
            // Removal always asks for confirmation, although RemoveConfirmationMessage may still
            // be null.
            return true;
        }

        /// <summary>
        /// Gets the descriptive text of this node
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            if (Model == null)
            {
                return "VM::" + base.Text;
            }
            return "VM::" + Model.RelativePath;
        }

        [SuppressMessage("Usage", "CA1806:Do not ignore method results", Justification = "Result not needed on try.")]
        internal void RefreshChildrenIsEnabled()
        {
            // Passing false avoids the recheck that would restart from the top folder and recurse
            // back into this method.
            RefreshIsEnabled(false);
            if (!IsEnabled)
            {
                // Once this folder is disabled, its whole subtree is disabled without checking
                // each child's directory.
                SetEnabledOnAllNodesRecursive(false);
                return;
            }

            foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
            {
                item.RefreshChildrenIsEnabled();
            }

            foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
            {
                item.RefreshIsEnabled(false);
            }
        }

        /// <summary>
        /// Forces the given flag onto every descendant folder and template without consulting the
        /// disk.
        /// </summary>
        private void SetEnabledOnAllNodesRecursive(bool enabled)
        {
            foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
            {
                item.IsEnabled = enabled;
                item.SetEnabledOnAllNodesRecursive(enabled);
            }

            foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
            {
                item.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Refreshes the IsEnabled value of the node.
        /// </summary>
        /// <param name="recheck">Indicates whether the whole tree should be refreshed when the value has changed.</param>
        /// <returns>True if the node is enabled.</returns>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            // The old value is kept so a tree-wide refresh happens only when the flag actually
            // flips. For example, if a folder was deleted outside the application, the next
            // CanDrag call turns it from enabled to disabled, and the top folder then re-evaluates
            // everything below it.
            bool flag = IsEnabled;
            this.IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);
            if (recheck && flag != IsEnabled)
            {
                TemplateFolderViewModel templateFolderViewModel = GetRootNode();
                if (templateFolderViewModel != null)
                {
                    templateFolderViewModel.RefreshChildrenIsEnabled();
                }
            }

            return IsEnabled;
        }

        private TemplateFolderViewModel GetRootNode()
        {
            // The walk starts at the parent, not at this node, and climbs until the next parent is
            // missing or is the tree's root. It yields the top-level folder directly beneath the
            // root, or null when a non-folder node is met on the way.
            TemplateFolderViewModel templateFolderViewModel = Parent as TemplateFolderViewModel;
            while (templateFolderViewModel != null && templateFolderViewModel.Parent != null && !templateFolderViewModel.Parent.IsRoot)
            {
                templateFolderViewModel = templateFolderViewModel.Parent as TemplateFolderViewModel;
            }

            return templateFolderViewModel;
        }

        private void AddFolder(TemplateFolder folder)
        {
            // The child gets the current filter before it is added, so its visibility is already
            // set when it appears.
            TemplateFolderViewModel templateFolderViewModel = new TemplateFolderViewModel(folder, iconCache, base.Register);
            templateFolderViewModel.Filter = Filter;
            AddChild(templateFolderViewModel);
        }

        private void AddTemplate(Template templateModel)
        {
            TemplateViewModel templateViewModel = new TemplateViewModel(templateModel, iconCache, base.Register);
            templateViewModel.Filter = Filter;
            AddChild(templateViewModel);
        }

        private void FilterTemplates(TemplateFilter filter)
        {
            // A null filter shows the folder, HideDisabled hides a disabled one, and a search
            // string is matched as a case-insensitive substring of the node text.
            if (filter == null)
            {
                IsVisible = true;
            }
            else if (filter.HideDisabled && !IsEnabled)
            {
                IsVisible = false;
            }
            else if (!string.IsNullOrWhiteSpace(filter.SearchString))
            {
                IsVisible = base.Text.ToLower().Contains(filter.SearchString.ToLower());
            }
            else
            {
                IsVisible = true;
            }

            // Each assignment makes the child run its own filtering, so the whole subtree is
            // filtered before this folder checks its children.
            foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
            {
                item.Filter = filter;
            }

            foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
            {
                item.Filter = filter;
            }

            if (filter == null || filter.ShowFoldersOnly)
            {
                return;
            }

            // When the filter narrows by template type or by search, the folder's visibility is
            // replaced by whether any child is visible, overriding the name match. For example,
            // with search "cam", "Misc" holding a visible "CamSetup" template is shown, while an
            // empty "Cameras" folder is hidden.
            if (filter.TemplateType != TemplateType.All || !string.IsNullOrWhiteSpace(filter.SearchString))
            {
                IsVisible = base.Children.Any((IBaseNode n) => n.IsVisible);
            }
        }

        private bool HasTemplatesRecursive(ObservableCollection<IBaseNode> children)
        {
            // Searches depth-first and stops at the first template node found at any level.
            if (children.OfType<TemplateViewModel>().Any())
            {
                return true;
            }

            foreach (TemplateFolderViewModel item in children.OfType<TemplateFolderViewModel>())
            {
                if (HasTemplatesRecursive(item.Children))
                {
                    return true;
                }
            }

            return false;
        }

        private void ModelCollectionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (TemplateFolder folder in e.NewItems.OfType<TemplateFolder>())
                    {
                        AddFolder(folder);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TemplateFolder folder in e.OldItems.OfType<TemplateFolder>())
                    {
                        // Matches by exact, case-sensitive full path, so a folder view model whose
                        // path differs only in case is left in place.
                        TemplateFolderViewModel folderViewModel = base.Children.OfType<TemplateFolderViewModel>().FirstOrDefault((TemplateFolderViewModel f) => f.Model.FullFolderPath.Equals(folder.FullFolderPath));
                        if (folderViewModel != null)
                        {
                            folderViewModel.Remove();
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    // Replace and Move are not applied piecemeal; the children are rebuilt from
                    // the model.
                    RefreshChildrenCollection();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Iterates over a snapshot so that removing nodes during the loop does not
                    // disturb enumeration.
                    foreach (IBaseNode node in base.Children.ToArray())
                    {
                        node.Remove();
                    }
                    RefreshChildrenCollection();
                    break;
            }
        }

        private void ModelTemplatesChanged(object sender, NotifyCollectionChangedEventArgs e)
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
                        // The search starts from this node and compares full template names.
                        TemplateViewModel templateViewModel = ExplorerBaseNode.Find<TemplateViewModel>((TemplateViewModel t) => t.GetFullName() == template.FullName, this);
                        if (templateViewModel != null)
                        {
                            templateViewModel.Remove();
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    // RefreshChildrenCollection clears and rebuilds every child, including
                    // folders, not only templates.
                    RefreshChildrenCollection();
                    break;
            }
        }

        private void RefreshChildrenCollection()
        {
            // Clearing DirInfo disables the node, so a folder with no model is left disabled and
            // childless.
            base.Children.Clear();
            DirInfo = null;
            if (Model == null)
            {
                return;
            }

            // The model's collections are copied before iterating so that adding children cannot
            // disturb their enumeration.
            DirInfo = new DirectoryInfo(Model.FullFolderPath);
            foreach (TemplateFolder folder in Model.Folders.ToArray())
            {
                AddFolder(folder);
            }

            foreach (Template template in Model.Templates.ToArray())
            {
                AddTemplate(template);
            }
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name" || e.PropertyName == "RelativePath")
            {
                // A rename or move in the model gives a new directory, so DirInfo is rebuilt to
                // refresh FolderName and IsEnabled, and the tooltip path is re-announced.
                DirInfo = new DirectoryInfo(Model.FullFolderPath);
                this.OnPropertyChanged(() => ToolTip);
            }
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Subject")
            {
                // Children are rebuilt from the new subject before the event hooks move, so the
                // old model's events stop reaching this node and only the new model drives it.
                RefreshChildrenCollection();
                if (subscribedModel != null)
                {
                    subscribedModel.Folders.CollectionChanged -= ModelCollectionsChanged;
                    subscribedModel.Templates.CollectionChanged -= ModelTemplatesChanged;
                    subscribedModel.PropertyChanged -= OnModelPropertyChanged;
                }

                subscribedModel = Subject as TemplateFolder;
                if (subscribedModel == null)
                {
                    return;
                }

                subscribedModel.Folders.CollectionChanged += ModelCollectionsChanged;
                subscribedModel.Templates.CollectionChanged += ModelTemplatesChanged;
                subscribedModel.PropertyChanged += OnModelPropertyChanged;
            }
            else if (e.PropertyName == "Parent")
            {
                TemplateFolderViewModel parentViewModel = Parent as TemplateFolderViewModel;
                if (parentViewModel != null)
                {
                    // After the node is re-parented, the new parent and the direct children
                    // re-check their directories with recheck on, which can refresh the whole tree
                    // from its top folder.
                    parentViewModel.RefreshIsEnabled(true);
                }

                foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
                {
                    item.RefreshIsEnabled(true);
                }

                foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
                {
                    item.RefreshIsEnabled(true);
                }
            }
        }
    }
}
