/*
 * Presents a template folder as a node in an explorer tree, keeping its child nodes, visibility
 * and enabled state in step with a TemplateFolder model and the directory that model points to on
 * disk. RefreshChildren rebuilds the children from the model's Folders and Templates, and later
 * collection events from the model add, remove or rebuild them. Setting Filter recomputes this
 * node's visibility and passes the same filter to every child, so the filter spreads through the
 * whole subtree. A node is enabled when DirInfo still exists on disk; when a recheck finds that
 * state changed, the topmost folder below the tree root re-evaluates its whole subtree. Create,
 * delete, move and rename work on the directory directly, and failures are logged and shown in a
 * message box instead of being thrown.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    /// <summary>
    /// Template folder view model.
    /// </summary>
    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        #region Fields

        //------------------------------------------
        // Static fields
        //------------------------------------------
        readonly static Diagnostics.Logging.ILogger
                   ms_Logger = Diagnostics.Logging.LogManager.GetLogger(typeof(TemplateFolderViewModel));

        //------------------------------------------
        // Instance fields
        //------------------------------------------
        private DirectoryInfo m_DirInfo;
        /// <summary>
        /// Filter currently applied to this node; RefreshFolder passes it unchanged to every child.
        /// </summary>
        private TemplateFilter m_Filter;
        /// <summary>
        /// Given to the constructor of each child built by AddFolder and AddTemplate; the child's
        /// Filter is then set to the current m_Filter.
        /// </summary>
        private TemplateFilter m_InitialFilter;
        /// <summary>
        /// Model whose Folders, Templates and PropertyChanged events are currently hooked through
        /// weak handlers, kept so those same handlers can be removed before Model_PropertyChanged
        /// hooks the new Subject.
        /// </summary>
        private TemplateFolder m_SubscribedModel;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether this node can be renamed or not.
        /// </summary>
        /// <value>Returns true, if rename is allowed.</value>
        public override bool CanRename
        {
            get
            {
                // The root folder can't be renamed
                if (Model == null || Model.LibraryFolder == Model)
                    return false;

                // Reading this property also rechecks the disk and may update IsEnabled across the
                // tree, so it has side effects.
                return RefreshIsEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the folder info.
        /// </summary>
        public DirectoryInfo DirInfo
        {
            get { return m_DirInfo; }

            set
            {
                // Only a different instance raises the notification; a new DirectoryInfo for the
                // same path still counts as different and rechecks the disk.
                if (m_DirInfo != value)
                {
                    m_DirInfo = value;
                    OnPropertyChanged(() => DirInfo);

                    // A null value keeps the previous FolderName, but the line below still
                    // disables the node.
                    if (m_DirInfo != null)
                    {
                        FolderName = m_DirInfo.Name;
                    }

                    // Directory.Exists queries the file system here, so a DirInfo for a missing
                    // folder leaves the node disabled.
                    IsEnabled = (m_DirInfo != null) && Directory.Exists(m_DirInfo.FullName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the folder file filter.
        /// </summary>
        public TemplateFilter Filter 
        {
            get { return m_Filter; }

            set 
            { 
                // There is no equality check, so every assignment, even of the same filter,
                // recomputes visibility and reassigns the filter to all descendants.
                m_Filter = value;

                RefreshFolder(m_Filter);
            }
        }

        public bool HasVisibleChildren { get { return false; } }

        /// <summary>
        /// Gets this node icon.
        /// </summary>
        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                // The library root has its own image; other folders switch image with IsExpanded.
                if (Model == null)
                    return null;
                else if (Model == Model.LibraryFolder)
                {
                    return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/TemplateLibrary14.svg", UriKind.Relative));
                }
                else if (IsExpanded)
                    return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/Folder14Open.svg", UriKind.Relative));
                else
                    return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Resources/Folder14.png", UriKind.Relative));
            }
        }

        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    // The sibling scan runs only when the base check passes. It rejects a name
                    // equal, ignoring case and surrounding white space, to any directory in the
                    // parent, e.g. ' Docs ' fails when 'docs' exists. The current name also
                    // clashes, because the folder itself is one of the parent's directories. A
                    // null DirInfo or Parent, or an I/O error, ends in the catch and gives false.
                    if (base.IsRenameValid)
                    {
                        return !(DirInfo.Parent.EnumerateDirectories().Any(c => c.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase)));
                    }
                }
                catch (Exception ex)
                {
                    ms_Logger.WarnException("IsRenameValid", ex);
                }

                return false;
            }
        }
        /// <summary>
        /// Gets the library folder.
        /// </summary>
        public TemplateFolder Model
        {
            get { return Subject as TemplateFolder; }
        }


        public override string RemoveConfirmationMessage
        {
            get
            {
                // Searches the whole subtree: any template node counts, whatever its IsVisible is.
                // Null means no confirmation text.
                if (HasVisibleTemplates(Children))
                    return Resources.AllTemplatesUnderThisFolderWillBeDeleted;

                return null;
            }
        }

        public override object ToolTip
        {
            get
            {
                // Uses the node Text when there is no model.
                string sFolderPath = Model == null ? Text : Model.FullFolderPath;
                // The path is filled into the message resource as a format argument.
                if (!IsEnabled)
                    return String.Format(Resources.SubitemsArePresentInTheDisabledFolderF1, sFolderPath);

                return sFolderPath;
            }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Indicates whether this instance can create a new folder or not.
        /// </summary>
        /// <returns>Returns true if this instance can create a new folder.</returns>
        public override bool CanCreateFolder()
        {
            // Creating a subfolder is allowed exactly when the directory still exists; IsEnabled
            // is refreshed along the way.
            return RefreshIsEnabled();
        }        

        /// <summary>
        /// Indicates whether this instance can be deleted.
        /// </summary>
        /// <returns>Returns true if this instance can be deleted.</returns>
        public override bool CanDelete()
        {
            // The library root can never be deleted; other folders also need an existing directory
            // before the base rules are consulted.
            if (Model == null || Model.LibraryFolder == Model)
                return false;

            if (RefreshIsEnabled())
                return base.CanDelete();

            return false;
        }

        /// <summary>
        /// Indicates whether this instance can be dragged or not.
        /// </summary>
        /// <returns>Returns true if this instance can be dragged.</returns>
        public override bool CanDrag()
        {
            // RefreshIsEnabled runs first, so the base check is skipped once the directory is
            // gone; CanDrop follows the same pattern.
            return RefreshIsEnabled() && base.CanDrag ();
        }

        /// <summary>
        /// Indicates whether this instance can be dropped.
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        /// <returns>Returns true if this instance can be dropped.</returns>
        public override bool CanDrop(DragEventArgs e)
        {
            return RefreshIsEnabled() && base.CanDrop (e);
        }

        /// <summary>
        /// Creates the new folder.
        /// </summary>
        public override void CreateNewFolder()
        {
            try
            {
                // Picks the first unused name: the plain resource name, then that name with 1, 2,
                // ... appended, e.g. with 'X' and 'X1' present it picks 'X2'.
                string dir = Path.Combine(DirInfo.FullName, Resources.NewFolder);

                for (int i = 1; Directory.Exists(dir); i++)
                {
                    dir = Path.Combine(DirInfo.FullName, Resources.NewFolder + i);
                }

                // SafeCreateFolder reports failure through a non-empty message; turning it into an
                // exception lets one catch handle both that message and path errors.
                string errorMessage;
                FileHelper.SafeCreateFolder(dir, out errorMessage);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    throw new Exception(errorMessage);
                }
            }
            catch (Exception ex)
            {
                ms_Logger.WarnException("CreateNewFolder", ex);
                // The error text is appended to the resource prefix; nothing propagates to the
                // caller.
                MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
            }
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public override void Delete()
        {
            try
            {
                string removeError;
                // A false result carries the helper's failure text into the exception whose
                // message is shown below.
                if (!FileHelper.TryForceDelete(DirInfo.FullName, out removeError, 1))
                {
                    throw new Exception(removeError);
                }
            }
            catch (Exception ex)
            {
                ms_Logger.WarnException("Delete", ex);
                MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
            }
        }

        /// <summary>
        /// Moves the node to the specified target.
        /// </summary>
        /// <param name="target">The target node to move this instance to.</param>
        public override void MoveTo(IBaseNode target)
        {
            TemplateFolderViewModel folder = target as TemplateFolderViewModel;
            // Dropping onto anything that is not a folder node does nothing.
            if (folder == null)
                return;

            try
            {
                // The destination is the target folder's model path joined with this folder's
                // current name.
                string fn = Path.Combine(folder.Model.FullFolderPath, FolderName);
                // Trailing separators are trimmed so that a trailing separator does not make
                // equal paths look different; an unchanged path skips the move.
                string dirname = DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // The comparison ignores case, e.g. C:\Lib\A and c:\lib\a count as equal and the
                // move is skipped.
                if (!fn.Equals(dirname, StringComparison.OrdinalIgnoreCase))
                    DirInfo.MoveTo(fn);
            }
            catch (Exception ex)
            {
                ms_Logger.DebugException("OnEndRename", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }
        }

        /// <summary>
        /// Called when a node has finished its renaming.
        /// </summary>
        public override void OnEndRename()
        {
            try
            {
                // RenameTempText is trimmed here, matching what IsRenameValid compared.
                // base.OnEndRename runs even when the move fails.
                string fn = Path.Combine(DirInfo.Parent.FullName, RenameTempText.Trim());
                string dirname = DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // A new name that differs only in case, e.g. 'Lib' to 'lib', counts as unchanged
                // and skips the move.
                if(!fn.Equals(dirname, StringComparison.OrdinalIgnoreCase))
                    DirInfo.MoveTo(fn);
            }
            catch (Exception ex)
            {
                ms_Logger.DebugException("OnEndRename", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }
            base.OnEndRename();
        }

        /// <summary>
        /// Refresh this entire folder and its descendants.
        /// </summary>
        public void Refresh()
        {
            if (Model != null)
            {
                // Model.RefreshFolder runs before the filter is reapplied, so visibility is
                // computed after the model refresh; without a model nothing happens.
                Model.RefreshFolder();
                RefreshFolder(Filter);
            }
        }

        public override bool RemoveRequiresConfirmation()
        {
            // Confirmation is requested even when RemoveConfirmationMessage is null.
            return true;
        }

        public override string ToString()
        {
            // The library-folder resource text is prefixed to the model's relative path, or to
            // Text when there is no model.
            if (Model == null)
                return Resources.LibraryFolder + Text;
            return Resources.LibraryFolder + Model.RelativePath;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Walks down the tree after an enabled-state change. recheck is false throughout, so the
        /// walk never climbs back to the root or restarts itself. A disabled folder sets every
        /// template below it to disabled without checking the disk, while an enabled folder lets
        /// each child folder and template test its own state.
        /// </summary>
        internal void RefreshChildrenIsEnabled()
        {
            RefreshIsEnabled(false);

            if (!IsEnabled)
            {
                UpdateIsEnabledForAllChildNodes(false);
                return;
            }

            foreach (TemplateFolderViewModel fnode in Children.OfType<TemplateFolderViewModel>())
                fnode.RefreshChildrenIsEnabled();

            foreach (TemplateViewModel vm in Children.OfType<TemplateViewModel>())
                vm.RefreshIsEnabled(false);
        }

        /// <summary>
        /// Only template nodes are assigned; folder nodes just pass the value down and keep their
        /// own IsEnabled.
        /// </summary>
        private void UpdateIsEnabledForAllChildNodes(bool enabled)
        {
            foreach (TemplateFolderViewModel node in Children.OfType<TemplateFolderViewModel>())
                node.UpdateIsEnabledForAllChildNodes(enabled);

            foreach (TemplateViewModel node in Children.OfType<TemplateViewModel>())
                node.IsEnabled = enabled;
        }

        /// <summary>
        /// Refreshes/updates the instance disabled state based on whether the instance
        /// corresponds to a valid directory in the file system or not.
        /// </summary>
        /// <param name="recheck">
        /// set this flag, if you want the whole folder tree to be refreshed when the disabled state has changed.
        /// </param>
        /// <returns>Returns true if this instance is enabled.</returns>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            // Stored so a change can be detected after the disk is rechecked.
            bool wasEnabled = IsEnabled;

            IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);

            // Only an actual flip starts the tree-wide pass, e.g. a folder deleted outside the
            // program goes from true to false and its topmost folder re-evaluates the subtree.
            if (recheck && wasEnabled != IsEnabled)
            {
                TemplateFolderViewModel rootFolder = GetRootFolderViewModel();

                if (rootFolder != null)
                {
                    rootFolder.RefreshChildrenIsEnabled();
                }
            }

            return IsEnabled;
        }

        /// <summary>
        /// Climbs through parents until the next parent is the tree root or missing. With root R,
        /// then A, B and C below it, a call from C starts at B, moves to A, and stops because A's
        /// parent is R. The result is null when the parent is not a folder view model.
        /// </summary>
        private TemplateFolderViewModel GetRootFolderViewModel()
        {
            TemplateFolderViewModel rootFolder = Parent as TemplateFolderViewModel;
            while (rootFolder != null && rootFolder.Parent != null && !rootFolder.Parent.IsRoot)
            {
                rootFolder = rootFolder.Parent as TemplateFolderViewModel;
            }

            return rootFolder;
        }

        private void AddFolder(TemplateFolder folder)
        {
            // The child is built with m_InitialFilter and then given the current Filter, which
            // reapplies visibility through its subtree before it is added.
            TemplateFolderViewModel vm = new TemplateFolderViewModel(folder, m_InitialFilter, Register);

            vm.Filter = Filter;
            AddChild(vm);
        }

        private void AddTemplate(Template template)
        {
            TemplateViewModel vm = new TemplateViewModel(template, m_InitialFilter, Register);

            vm.Filter = Filter;
            AddChild(vm);
        }

        /// <summary>
        /// Rebuilds the child nodes from the model.
        /// </summary>
        private void RefreshChildren()
        {
            // Children and DirInfo are cleared first, so a null model leaves an empty, disabled
            // node.
            Children.Clear();
            DirInfo = null;

            if (Model == null)
                return;

            // Setting DirInfo also refreshes FolderName and IsEnabled from the disk.
            DirInfo = new DirectoryInfo(Model.FullFolderPath);

            // ToArray takes a snapshot, so the loop does not run over the live model collection.
            foreach (TemplateFolder folder in Model.Folders.ToArray())
            {
                AddFolder(folder);
            }

            foreach (Template template in Model.Templates.ToArray())
            {
                AddTemplate(template);
            }
        }

        private void RefreshFolder(TemplateFilter filter)
        {
            // The node's own visibility is decided first, then the filter goes to the children,
            // and finally a type or search filter may replace the result based on those children.
            if (filter == null)
            {
                IsVisible = true;
            }
            else if (filter.HideDisabled && !IsEnabled)
            {
                IsVisible = false;
            }
            else if (!String.IsNullOrWhiteSpace(filter.SearchString))
            {
                // Case-insensitive substring match on Text, done by lowercasing both sides.
                IsVisible = Text.ToLower().Contains(filter.SearchString.ToLower());
            }
            else
            {
                IsVisible = true;
            }

            foreach (TemplateViewModel node in Children.OfType<TemplateViewModel>())
            {
                node.Filter = filter;
            }

            foreach (TemplateFolderViewModel node in Children.OfType<TemplateFolderViewModel>())
            {
                node.Filter = filter;
            }

            // With no filter, or with folders only, the name-based result stands.
            if (filter == null || filter.ShowFoldersOnly)
            {
                return;
            }

            // A type or search filter makes the folder visible only through a visible child,
            // replacing its own name match and any HideDisabled result. For example, searching
            // 'cal' in folder 'Setup' that holds template 'Calib' shows the folder, and a folder
            // with no children is hidden.
            if (filter.TemplateType != TemplateType.All || !String.IsNullOrWhiteSpace(filter.SearchString))
            {
                IsVisible = Children.Any(n => n.IsVisible);
            }
        }

        private bool HasVisibleTemplates(ObservableCollection<IBaseNode> nodes)
        {
            // Recursive; returns true at the first template node found at any depth.
            if (nodes.OfType<TemplateViewModel>().Any())
                return true;

            foreach (TemplateFolderViewModel n in nodes.OfType<TemplateFolderViewModel>())
            {
                if (HasVisibleTemplates(n.Children))
                    return true;
            }
            return false;
        }

        private void Model_FoldersChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {

                // On Reset each child's Remove is called before the rebuild, iterating a copy
                // because removals can alter Children; Replace and Move rebuild without calling
                // Remove.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    foreach (IBaseNode node in Children.ToArray())
                    {
                        node.Remove();
                    }
                    RefreshChildren();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    RefreshChildren();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // New folder nodes go at the end of Children, whatever index the model used.
                    foreach (var folder in e.NewItems.OfType<TemplateFolder>())
                    {
                        AddFolder(folder);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (TemplateFolder folder in e.OldItems.OfType<TemplateFolder>())
                    {
                        // Folder nodes are matched by FullFolderPath with ordinal, case-sensitive
                        // equality; no match leaves Children unchanged.
                        var node = Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath == folder.FullFolderPath);
                        if (node != null)
                            node.Remove();
                    }
                    break;
            }
        }

        private void Model_TemplatesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {

                // Any of these three actions on templates rebuilds every child, folder nodes
                // included.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    RefreshChildren();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (var template in e.NewItems.OfType<Template>())
                    {
                        AddTemplate(template);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var template in e.OldItems.OfType<Template>())
                    {
                        // The search starts from this node and matches on full name; a missing
                        // node is ignored.
                        var vm = Find<TemplateViewModel>(t => t.GetFullName() == template.FullName, this);
                        if (vm != null)
                            vm.Remove();
                    }
                    break;
                default:
                    break;
            }
        }
        
        private void Template_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A FullFolderPath or HasFailures change builds a new DirInfo, which rechecks the
            // disk, and raises ToolTip because its text depends on the path and IsEnabled.
            if (e.PropertyName == "FullFolderPath" || e.PropertyName == "HasFailures")
            {
                DirInfo = new DirectoryInfo(Model.FullFolderPath);
                OnPropertyChanged(() => ((BaseNode)this).ToolTip);
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A Name change rebuilds the children and moves the weak subscriptions from the
            // previously hooked model to the current Subject. Unhooking m_SubscribedModel first
            // keeps a single set of handlers.
            if (e.PropertyName == "Name")
            {
                RefreshChildren();

                if (m_SubscribedModel != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)m_SubscribedModel.Folders, "CollectionChanged", Model_FoldersChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)m_SubscribedModel.Templates, "CollectionChanged", Model_TemplatesChanged);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler((INotifyPropertyChanged)m_SubscribedModel, "PropertyChanged", Template_PropertyChanged);
                }

                m_SubscribedModel = Subject as TemplateFolder;

                if (m_SubscribedModel == null)
                    return;

                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)m_SubscribedModel.Folders, "CollectionChanged", Model_FoldersChanged);
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)m_SubscribedModel.Templates, "CollectionChanged", Model_TemplatesChanged);
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged)m_SubscribedModel, "PropertyChanged", Template_PropertyChanged);
                return;
            }

            // An IsEnabled change makes the parent and each child recheck with recheck on, so any
            // node that flips starts the root-level pass in RefreshIsEnabled.
            if (e.PropertyName == "IsEnabled")
            {
                TemplateFolderViewModel parentFolder = Parent as TemplateFolderViewModel;
                if (parentFolder != null)
                {
                    parentFolder.RefreshIsEnabled();
                }

                // Update the IsEnabled property of all children folders
                foreach (TemplateFolderViewModel node in Children.OfType<TemplateFolderViewModel>())
                {
                    node.RefreshIsEnabled();
                }                    
                
                // Update the IsEnabled property of all children templates
                foreach (TemplateViewModel template in Children.OfType<TemplateViewModel>())
                {
                    template.RefreshIsEnabled();
                }
            }
        }

        #endregion
    }
}
