using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Represents the view model object used to represent a folder in the Templates Explorer tree structure.
    /// </summary>
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        /// <summary>
        /// Stores the reference to the mode provider object.
        /// </summary>
        private readonly IDevEnvModeProvider _modeProvider;

        /// <summary>
        /// Stores the reference to the View Manager object.
        /// </summary>
        private readonly IDevEnvViewManager _viewManager;

        /// <summary>
        /// Stores the logging object.
        /// </summary>
        private static readonly ILogger s_Logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

        /// <summary>
        /// Stores the reference to the DirInfo property.
        /// </summary>
        private DirectoryInfo _DirInfo;

        /// <summary>
        /// Stores the reference to the Filter property.
        /// </summary>
        private TemplateFilter _Filter;

        /// <summary>
        /// Stores the model object whose events are currently observed.
        /// </summary>
        private TemplateFolder _Model;

        /// <summary>
        /// Stores the nesting depth of template collection change handling.
        /// </summary>
        private static int s_TemplateChangeDepth;

        /// <summary>
        /// Gets a bool indicating whether this folder node can be renamed.
        /// </summary>
        public override bool CanRename
        {
            get
            {
                if (Model == null)
                {
                    return false;
                }
                // The library root can never be renamed. Any other folder must still exist on
                // disk, and the check may refresh the enabled state of related nodes.
                if (Model.LibraryFolder != Model)
                {
                    return RefreshIsEnabled();
                }
                return false;
            }
        }

        /// <summary>
        /// Get or sets the Directory Info object containing the folder info.
        /// </summary>
        public DirectoryInfo DirInfo
        {
            get => _DirInfo;
            set
            {
                // Equality is by reference, so a new DirectoryInfo for the same path still raises
                // the change.
                if (_DirInfo == value)
                {
                    return;
                }

                _DirInfo = value;

                OnPropertyChanged(() => DirInfo);

                if (_DirInfo != null)
                {
                    FolderName = _DirInfo.Name;
                    // The enabled state follows the disk each time the path is set.
                    IsEnabled = Directory.Exists(_DirInfo.FullName);
                }
                else
                {
                    IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the template filter to be used with the Templates view.
        /// </summary>
        public TemplateFilter Filter
        {
            get => _Filter;
            set
            {
                // The view is refreshed on every set, even when the filter is unchanged.
                _Filter = value;

                RefreshView(_Filter);
            }
        }

        /// <summary>
        /// Get a bool indicating whether this node has any visible children.
        /// </summary>
        public bool HasVisibleChildren => false;

        /// <summary>
        /// Gets the Wpf icon for this wizard page.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                if (Model != null)
                {
                    // The library root always shows the closed icon. Other folders switch icons
                    // with IsExpanded.
                    if (Model.LibraryFolder == Model)
                    {
                        return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Templates.IDE;component/resources/Folder.png"));
                    }

                    return IsExpanded
                        ? AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Templates.IDE;component/resources/FolderOpen.png"))
                        : AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Templates.IDE;component/resources/Folder.png"));
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a bool indicating whether this node has a valid rename.
        /// </summary>
        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    if (base.IsRenameValid)
                    {
                        // The entered name is trimmed and compared case-insensitively with every
                        // subfolder of the parent, this folder included. Renaming "Foo" to "foo"
                        // is therefore rejected.
                        return !DirInfo.Parent.EnumerateDirectories()
                           .Any(IsValidRenameTemp);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as DirInfo or its Parent being null, counts as an invalid
                    // rename.
                    s_Logger.WarnException("Failed to determine if the rename is valid.", ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the model object for this node.
        /// </summary>
        public TemplateFolder Model => Subject as TemplateFolder;

        /// <summary>
        /// Gets the confirmation message to be displayed to the user when attempting to delete this node.
        /// </summary>
        public override string RemoveConfirmationMessage
        {
            get
            {
                // A null message goes with RemoveRequiresConfirmation always returning true, for
                // folders with no template anywhere below them.
                if (!ContainsTemplates(Children))
                {
                    return null;
                }

                return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
            }
        }

        /// <summary>
        /// Gets the Tool Tip object for this node.
        /// </summary>
        public override object ToolTip
        {
            get
            {
                string fallback = Model != null ? Model.FullFolderPath : Text;

                // When disabled, the path is prefixed with the not-found message.
                return IsEnabled ? fallback : Resources.LibraryFolderDoesNotExist + fallback;
            }
        }

        /// <summary>
        /// Determines whether this folder can contain other folders.
        /// </summary>
        /// <returns></returns>
        public override bool CanCreateFolder()
        {
            return RefreshIsEnabled();
        }

        /// <summary>
        /// Determines whether this folder can be deleted. The library root cannot be deleted.
        /// </summary>
        /// <returns></returns>
        public override bool CanDelete()
        {
            if (Model == null)
            {
                return false;
            }
            // The library root is never deletable, whatever the disk state.
            if (Model.LibraryFolder == Model)
            {
                return false;
            }
            return RefreshIsEnabled() && base.CanDelete();
        }

        /// <summary>
        /// Determines whether the node can be dragged from its current location.
        /// </summary>
        /// <returns></returns>
        public override bool CanDrag()
        {
            return RefreshIsEnabled() && base.CanDrag();
        }

        /// <summary>
        /// Determines whether an item can be dropped on to this node.
        /// </summary>
        /// <param name="e">Provides data for the DragEventArgs.</param>
        /// <returns>True if an item can be dropped on to this node, otherwise false.</returns>
        public override bool CanDrop(DragEventArgs e)
        {
            return RefreshIsEnabled() && base.CanDrop(e);
        }

        /// <summary>
        /// Creates a new folder under this node.
        /// </summary>
        /// <remarks>
        /// Does not work for the library root.
        /// </remarks>
        public override void CreateNewFolder()
        {
            try
            {
                var targetFolder = Path.Combine(DirInfo.FullName, "New Folder");
                var iCounter = 1;

                // Names are tried as "New Folder", "New Folder1", "New Folder2" and so on. If the
                // first two exist, "New Folder2" is created.
                while (Directory.Exists(targetFolder))
                {
                    targetFolder = Path.Combine(DirInfo.FullName, "New Folder" + iCounter++);
                }

                FileHelper.SafeCreateFolder(targetFolder, out string error);

                // A reported error becomes an exception, so logging and the message box share one
                // path.
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                s_Logger.WarnException("Failed to create a new directory, when creating a new folder within a TemplateFolderViewModel.", ex);
                MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
            }
        }

        /// <summary>
        /// Deletes the folder represented by this node.
        /// </summary>
        /// <remarks>
        /// Does not work for the library root.
        /// </remarks>
        public override void Delete()
        {
            try
            {
                // A false result is turned into an exception so it is reported through the catch
                // below.
                if (FileHelper.TryForceDelete(DirInfo.FullName, out string error, 1) == false)
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                s_Logger.WarnException("Failed to attempt to delete the selected folder.", ex);
                MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
            }
        }

        /// <summary>
        /// Moves this folder into another folder under the specified node. Only folders can be used as a move target.
        /// </summary>
        /// <param name="target">The node to be used as a move target.</param>
        public override void MoveTo(IBaseNode target)
        {
            var targetFolder = target as TemplateFolderViewModel;
            if (targetFolder == null)
            {
                return;
            }
            try
            {
                string targetPath = Path.Combine(targetFolder.Model.FullFolderPath, FolderName);
                // Trailing separators are trimmed so a path ending in a separator still matches the
                // Path.Combine result.
                string sourcePath = DirInfo.FullName.TrimEnd(new char[]
                {
                    Path.AltDirectorySeparatorChar,
                    Path.DirectorySeparatorChar
                });

                // Dropping a folder on its own parent gives an equal path, so no move is
                // attempted.
                if (!targetPath.Equals(sourcePath, StringComparison.OrdinalIgnoreCase))
                {
                    DirInfo.MoveTo(targetPath);
                }
            }
            catch (Exception ex)
            {
                // The move failure is shown with the rename messages.
                s_Logger.DebugException("During a MoveTo operation, the old directory could not be deleted.", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }
        }

        /// <summary>
        /// Renames the folder on disk to the entered text when the rename ends.
        /// </summary>
        public override void OnEndRename()
        {
            try
            {
                var newPath = Path.Combine(DirInfo.Parent.FullName, RenameTempText.Trim());
                var trimmed = DirInfo.FullName.Trim(new char[]
                {
                    Path.AltDirectorySeparatorChar,
                    Path.DirectorySeparatorChar
                });

                // Committing the unchanged name, in any case, leaves the disk untouched.
                if (!newPath.Equals(trimmed, StringComparison.OrdinalIgnoreCase))
                {
                    DirInfo.MoveTo(newPath);
                }
            }
            catch (Exception ex)
            {
                s_Logger.DebugException("During a MoveTo operation, the old directory could not be deleted.", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }

            // The base rename handling runs even when the disk rename failed.
            base.OnEndRename();
        }

        /// <summary>
        /// Refreshes the folder one level deep. I.e., refreshes the current folder's model and the any child folders subnodes.
        /// </summary>
        public void Refresh()
        {
            if (Model == null)
            {
                return;
            }

            // The model is refreshed from disk before the view is rebuilt with the current filter.
            Model.RefreshFolder();

            RefreshView(Filter);
        }

        /// <summary>
        /// Determines whether the node requires confirmation before it can be removed from its current location.
        /// </summary>
        /// <returns></returns>
        public override bool RemoveRequiresConfirmation()
        {
            return true;
        }

        /// <summary>
        /// Returns a text describing this folder node.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (Model != null)
            {
                return "TemplateFolderViewModel: " + Model.RelativePath;
            }

            return "TemplateFolderViewModel: " + Text;
        }

        /// <summary>
        /// Refreshes the enabled state of this folder and of all its descendants.
        /// </summary>
        internal void RefreshChildrenIsEnabled()
        {
            // Passing false keeps this call from climbing to the topmost ancestor again; with
            // true, that ancestor would call back into this method and loop.
            RefreshIsEnabled(false);

            if (!IsEnabled)
            {
                // Descendants of a missing folder are disabled without checking the disk, since
                // nothing under a missing folder can exist.
                SetChildrenIsEnabled(false);
                return;
            }

            foreach (var folder in Children.OfType<TemplateFolderViewModel>())
            {
                folder.RefreshChildrenIsEnabled();
            }

            foreach (var template in Children.OfType<TemplateViewModel>())
            {
                template.RefreshIsEnabled(false);
            }
        }

        /// <summary>
        /// Sets the enabled state of the templates below this folder.
        /// </summary>
        /// <param name="isEnabled">The enabled state to set.</param>
        private void SetChildrenIsEnabled(bool isEnabled)
        {
            // Only templates get the new state here; nested folders just pass the call down and
            // keep their own IsEnabled.
            foreach (var folder in Children.OfType<TemplateFolderViewModel>())
            {
                folder.SetChildrenIsEnabled(isEnabled);
            }

            foreach (var template in Children.OfType<TemplateViewModel>())
            {
                template.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Rechecks the filesystem to see if the corresponding folder exists and updates the enabled state.
        /// <para>
        /// When the enabled state has changed and <paramref name="recheck"/> is <c>true</c>, the enabled state of the
        /// topmost ancestor folder and its descendants is refreshed as well.
        /// </para>
        /// </summary>
        /// <param name="recheck">Indicates whether to refresh the ancestor folders when the enabled state has changed.</param>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            var oldValue = IsEnabled;

            // Only a change of value triggers the ancestor refresh below, which keeps the cascades
            // from OnNodePropertyChanged finite.
            IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);

            if (recheck && oldValue != IsEnabled)
            {
                // The whole branch below the topmost folder is refreshed, because a folder that
                // appears or vanishes on disk changes the state of every node beneath it.
                var parent = FindFirstAncestor();

                if (parent != null)
                {
                    parent.RefreshChildrenIsEnabled();
                }
            }

            return IsEnabled;
        }

        /// <summary>
        /// Returns a value indicated if the folder and its children folders contain Template node.
        /// </summary>
        /// <param name="children">The collection of folder's child nodes.</param>
        /// <returns></returns>
        private bool ContainsTemplates(ObservableCollection<IBaseNode> children)
        {
            // The search is depth-first and stops at the first template found.
            if (children.OfType<TemplateViewModel>().Any() == true)
            {
                return true;
            }

            foreach (var folder in children.OfType<TemplateFolderViewModel>())
            {
                if (ContainsTemplates(folder.Children))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the ancestor folder that lies directly below the root node.
        /// </summary>
        private TemplateFolderViewModel FindFirstAncestor()
        {
            // The walk stops at the node whose parent is the root, and yields null once a parent
            // is not a folder node.
            var node = Parent as TemplateFolderViewModel;
            while (node != null && node.Parent != null && !node.Parent.IsRoot)
            {
                node = node.Parent as TemplateFolderViewModel;
            }
            return node;
        }

        /// <summary>
        /// Creates a child node based on the template folder.
        /// </summary>
        /// <param name="folder">The folder object.</param>
        private void AddCore(TemplateFolder folder)
        {
            // A new child gets this node's filter before it is attached.
            TemplateFolderViewModel child = new TemplateFolderViewModel(folder, _modeProvider, Register, _viewManager)
            {
                Filter = Filter
            };
            this.AddChild(child);
        }

        /// <summary>
        /// Adds a new fixed template node to this node's children.
        /// </summary>
        /// <param name="definition">The fixed template definition template object.</param>
        private void AddTemplate(Template definition)
        {
            // The node is added later on the UI dispatcher, so it is not yet in Children when this
            // method returns. With no current Application, nothing is added.
            Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
            {
                var template = new TemplateViewModel(definition, _modeProvider, Register, _viewManager);
                // The duplicate check runs when the queued action runs, so a template queued twice
                // (by UpdateAllNodes and by an Add event) appears once. The view model is still
                // constructed before being dropped.
                if (!Children.OfType<TemplateViewModel>().All(t => t.FilePath != template.FilePath))
                {
                    return;
                }
                template.Filter = Filter;
                this.AddChild(template);
            }));
        }

        /// <summary>
        /// The observable collection change event handler for the model subnodes.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Provide data for the event. </param>
        private void OnFolderModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var newFolder in e.NewItems.OfType<TemplateFolder>().ToList())
                    {
                        AddCore(newFolder);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (var removedFolder in e.OldItems.OfType<TemplateFolder>().ToList())
                    {
                        // Folders are matched by FullFolderPath with a case-sensitive ordinal
                        // comparison.
                        var removedNode = (from node in Children
                                          where node is TemplateFolderViewModel folder && folder.Model.FullFolderPath.Equals(removedFolder.FullFolderPath)
                                          select node)
                                    .FirstOrDefault() as TemplateFolderViewModel;

                        removedNode?.Remove();
                    }

                    break;
                }

                case NotifyCollectionChangedAction.Reset:
                {
                    // Children is copied first because Remove takes each node out of the
                    // collection being walked. Only folders go; templates stay.
                    var toRemove = Children.OfType<TemplateFolderViewModel>().ToArray();
                    for (int i = 0; i < toRemove.Length; i++)
                    {
                        toRemove[i].Remove();
                    }
                    break;
                }

                // Move and Replace fall through to a full rebuild of the children.
                default:
                    UpdateAllNodes();
                    break;
            }
        }

        /// <summary>
        /// The observable collection change event handler for the model subnodes.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Provide data for the event. </param>
        private void OnFolderModelTemplateCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This counter is static, so it is shared by every folder node.
            s_TemplateChangeDepth++;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var newTemplate in e.NewItems.OfType<Template>().ToList())
                    {
                        AddTemplate(newTemplate);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (var removedTemplate in e.OldItems.OfType<Template>().ToList())
                    {
                        // The search covers this whole subtree and matches on the template's full
                        // name.
                        var removedNode = ExplorerBaseNode.Find<TemplateViewModel>(t => (string)t.GetFullName() == removedTemplate.FullName, this);
                        removedNode?.Remove();
                    }

                    break;
                }

                // A Reset of the templates also rebuilds the folders, because UpdateAllNodes
                // clears every child.
                default:
                    UpdateAllNodes();
                    break;
            }

            s_TemplateChangeDepth--;
        }

        /// <summary>
        /// The property change event handler for a model object.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data for the property changed event.</param>
        private void OnFolderModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FullFolderPath")
            {
                // Replacing DirInfo also updates FolderName and IsEnabled. The tooltip is raised
                // because it depends on both.
                DirInfo = new DirectoryInfo(Model.FullFolderPath);
                OnPropertyChanged(() => ToolTip);
            }
        }

        /// <summary>
        /// The property change event handler for this node. Rebuilds the children and observes the new model when the
        /// subject changes, and refreshes the enabled state of the related nodes when the enabled state changes.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data for the property changed event.</param>
        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Subject))
            {
                // Children are rebuilt before the handlers are moved, so events from the new model
                // only ever reach a node built from it.
                UpdateAllNodes();

                // The old model is read from _Model because Subject already returns the new one at
                // this point, and the old model's handlers would otherwise stay attached.
                if (_Model != null)
                {
                    // Weak handlers let the model raise events without keeping this node alive.
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)_Model.Folders, "CollectionChanged", OnFolderModelCollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)_Model.Templates, "CollectionChanged", OnFolderModelTemplateCollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(_Model, "PropertyChanged", OnFolderModelPropertyChanged);
                }

                _Model = Subject as TemplateFolder;

                if (_Model != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)_Model.Folders, "CollectionChanged", OnFolderModelCollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)_Model.Templates, "CollectionChanged", OnFolderModelTemplateCollectionChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(_Model, "PropertyChanged", OnFolderModelPropertyChanged);
                }

                return;
            }

            if (e.PropertyName == nameof(IsEnabled))
            {
                // Both the parent and the children recheck with true, so a change propagates both
                // ways until no node's value changes.
                var parent = Parent as TemplateFolderViewModel;

                if (parent != null)
                {
                    parent.RefreshIsEnabled(true);
                }

                foreach (var folder in Children.OfType<TemplateFolderViewModel>())
                {
                    folder.RefreshIsEnabled(true);
                }

                foreach (var template in Children.OfType<TemplateViewModel>())
                {
                    template.RefreshIsEnabled(true);
                }
            }
        }

        /// <summary>
        /// Updates all the nodes when the model has changed.
        /// </summary>
        private void UpdateAllNodes()
        {
            // DirInfo is cleared first so the node reads as disabled when Model is null.
            Children.Clear();

            DirInfo = null;

            if (Model == null)
            {
                return;
            }

            DirInfo = new DirectoryInfo(Model.FullFolderPath);

            // Folders are added at once. Templates are queued on the dispatcher, so they appear
            // after the folders.
            var folders = Model.Folders.ToArray();
            for (int i = 0; i < folders.Length; i++)
            {
                var folderModel = folders[i];
                AddCore(folderModel);
            }
            var Templates = Model.Templates.ToArray();
            foreach (Template Template in Templates)
            {
                AddTemplate(Template);
            }
        }

        /// <summary>
        /// Determines whether the directory meets the rename filter.
        /// </summary>
        /// <param name="c">Directory to compare against.</param>
        /// <returns></returns>
        private bool IsValidRenameTemp(DirectoryInfo c)
        {
            return c.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
