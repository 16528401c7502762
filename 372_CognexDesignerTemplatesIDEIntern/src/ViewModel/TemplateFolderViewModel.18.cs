/*
 * Shows a folder of templates on disk as a node in an explorer tree. The node wraps a
 * TemplateFolder model held as Subject. When Subject changes, Last_PropertyChanged rebuilds the
 * child nodes for subfolders and templates and moves the event subscriptions to the new model,
 * whose collection events then keep the children in sync. The enabled state follows whether the
 * backing directory exists, and changes to it are spread down from the topmost folder under the
 * root. Filters are pushed down to the children before the folder works out its own visibility.
 * Create, delete, move and rename act on DirInfo and show failures in a message box instead of
 * throwing.
 */
#pragma warning disable 1591
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Utils.IO;
using NLog;
using Template = Cognex.Designer.IDE.Internal.Templating.Template;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal class TemplateFolderViewModel : ExplorerFolderNode
    {
        private static readonly Logger _logger = SystemLog.GetCurrentClassLogger();

        /// <summary>
        /// Directory behind this node. RebuildChildren sets it to null first and then rebuilds it
        /// from Model.FullFolderPath, and the DirInfo setter derives FolderName and IsEnabled from
        /// it.
        /// </summary>
        private DirectoryInfo _dirInfo;

        private TemplateFilter _filter;

        /// <summary>
        /// The model whose Folders, Templates and PropertyChanged events this node handles. It is
        /// kept so the handlers can be detached when Subject changes or when the subtree is thrown
        /// away.
        /// </summary>
        private TemplateFolder _subscribedFolder;

        public override bool CanRename
        {
            get
            {
                // The library root (a model that is its own LibraryFolder) can never be renamed.
                // Other folders can be renamed only while their directory exists, and that check
                // may also spread an enabled-state change through the tree.
                if (Model == null || Model.LibraryFolder == Model)
                {
                    return false;
                }
                return RefreshIsEnabled();
            }
        }

        public DirectoryInfo DirInfo
        {
            get
            {
                return _dirInfo;
            }
            set
            {
                // This compares references, so assigning a new DirectoryInfo for the same path
                // still counts as a change and raises the notification.
                if (_dirInfo == value)
                {
                    return;
                }
                _dirInfo = value;
                OnPropertyChanged(() => DirInfo);
                if (_dirInfo != null)
                {
                    FolderName = _dirInfo.Name;
                }
                // IsEnabled is a snapshot of whether the directory exists at the moment of
                // assignment. It does not track later changes on disk until RefreshIsEnabled runs.
                if (_dirInfo == null)
                {
                    IsEnabled = false;
                }
                else
                {
                    IsEnabled = Directory.Exists(_dirInfo.FullName);
                }
            }
        }

        public TemplateFilter Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                // Applying the filter even when the same instance is assigned again recomputes
                // visibility for the whole subtree.
                _filter = value;
                ApplyFilter(_filter);
            }
        }

        public bool HasVisibleChildren
        {
            get
            {
                return false;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                // No model gives no icon. The library root gets its own icon, and every other
                // folder gets an open or closed icon depending on IsExpanded.
                if (Model == null)
                {
                    return null;
                }
                if (Model.LibraryFolder == Model)
                {
                    return (ImageSource)AssemblyResourceLoader.GetImage(new Uri(Properties.Resources.AddedFolderIcon));
                }
                if (IsExpanded)
                {
                    return (ImageSource)AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.VisionPro.Designer.IDE;component/Explorer/Resources/FolderOpen.png"));
                }
                return (ImageSource)AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.VisionPro.Designer.IDE;component/Explorer/Resources/closedfolder.png"));
            }
        }

        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    if (!base.IsRenameValid)
                    {
                        return false;
                    }
                    // Valid only when no sibling directory already has the trimmed new name,
                    // compared case-insensitively. For example, "Parts" is rejected if "parts"
                    // exists. Any exception, such as one from a null DirInfo or Parent, is logged
                    // and counts as invalid.
                    return !(from x in DirInfo.Parent.EnumerateDirectories()
                             where x.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase)
                             select x).Any();
                }
                catch (Exception exception)
                {
                    _logger.WarnException("Error occurred in validating folder rename", exception);
                }
                return false;
            }
        }

        public TemplateFolder Model
        {
            get
            {
                // Null whenever Subject is not a TemplateFolder, which is why the members guard
                // against a null Model.
                return Subject as TemplateFolder;
            }
        }

        public override string RemoveConfirmationMessage
        {
            get
            {
                // Asks for confirmation only when some TemplateViewModel exists at any depth,
                // whether or not it is visible. Empty folder trees give null.
                if (HasVisibleTemplateChildren(Children))
                {
                    return Properties.Resources.RemoveFolderConfirmation;
                }
                return null;
            }
        }

        public override object ToolTip
        {
            get
            {
                // Without a model, the node text stands in for the path.
                string str = (Model == null ? Text : Model.FullFolderPath);
                if (!IsEnabled)
                {
                    // The resource text is combined with the path as plain text.
                    return Properties.Resources.DisabledFolderName + str;
                }
                return str;
            }
        }

        public TemplateFolderViewModel(TemplateFolder folder) : base(folder)
        {
            // These node types are registered as compatible with this folder node.
            AddCompatibleType(typeof(ImageNode));
            AddCompatibleType(typeof(PMAlignRuntimeNode));
            AddCompatibleType(typeof(BlobRuntimeNode));
            AddCompatibleType(typeof(QuickBuildModelNode));
            // Last_PropertyChanged is hooked before Subject is set so a notification from that
            // assignment is not missed. Building the children and subscribing to the model happen
            // in that handler, not here.
            PropertyChanged += new PropertyChangedEventHandler(Last_PropertyChanged);
            Subject = folder;
        }

        public override bool CanCreateFolder()
        {
            // Subfolders can only be created while the directory still exists.
            return RefreshIsEnabled();
        }

        public override bool CanDelete()
        {
            if (Model == null || Model.LibraryFolder == Model)
            {
                return false;
            }
            // RefreshIsEnabled is evaluated first so the enabled state is current before the base
            // check. The && skips the base call when the directory is gone.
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
            string str;
            try
            {
                // Takes the first free name: the resource name, then the name with 1, then with 2,
                // and so on. If both the base name and the name with 1 exist, the name with 2 is
                // used. No child node is added here; new children come from the model's collection
                // events.
                string fullName = Path.Combine(DirInfo.FullName, Properties.Resources.NewFolderName);
                for (int i = 1; Directory.Exists(fullName); i++)
                {
                    fullName = Path.Combine(DirInfo.FullName, Properties.Resources.NewFolderName + i);
                }
                // The helper reports failure through the out message instead of throwing. A
                // non-empty message is turned into an exception so it reaches the same
                // log-and-show path.
                FileHelper.SafeCreateFolder(fullName, out str);
                if (string.IsNullOrEmpty(str))
                {
                    return;
                }
                throw new Exception(str);
            }
            catch (Exception exception)
            {
                _logger.WarnException("Error occurred in creating template folder", exception);
                Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Properties.Resources.CreateFolderErrorDescription + exception.Message, Properties.Resources.CreateFolderErrorTitle);
            }
        }

        public override void Delete()
        {
            try
            {
                string str;
                // A false return is turned into an exception carrying the helper's message, so
                // both failure kinds are reported the same way.
                if (!FileHelper.TryForceDelete(DirInfo.FullName, out str, 1))
                {
                    throw new Exception(str);
                }
            }
            catch (Exception exception)
            {
                _logger.WarnException("Error occurred in deleting template folder", exception);
                Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Properties.Resources.FolderDeleteErrorDescription + exception.Message, Properties.Resources.FolderDeleteErrorTitle);
            }
        }

        public override void MoveTo(IBaseNode target)
        {
            // Dropping onto anything that is not a template folder is silently ignored.
            if (!(target is TemplateFolderViewModel templateFolderViewModel))
            {
                return;
            }
            try
            {
                // The destination is the target folder's path plus this folder's name.
                string fullName = Path.Combine(templateFolderViewModel.Model.FullFolderPath, FolderName);
                // Trailing separators are trimmed so that "C:\T\A\" and "C:\T\A" compare equal and
                // a move onto the current location is skipped. The comparison ignores case.
                string str = DirInfo.FullName.TrimEnd(new char[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar });
                if (!fullName.Equals(str, StringComparison.OrdinalIgnoreCase))
                {
                    DirInfo.MoveTo(fullName);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged at debug level, unlike the warnings used for create and
                // delete, and are still shown to the user.
                _logger.DebugException("Error occurred in moving template folder", exception);
                Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError("Error occurred in moving template folder" + exception.Message, "Error Moving");
            }
        }

        public override void OnEndRename()
        {
            try
            {
                // The new name is trimmed the same way IsRenameValid trims it, so validation and
                // the actual move agree on the name.
                string fullName = Path.Combine(DirInfo.Parent.FullName, base.RenameTempText.Trim());
                // Trim removes separators from both ends of the current path before the
                // case-insensitive comparison that skips renaming to the same name.
                string folderName = DirInfo.FullName.Trim(new char[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar });
                if (!fullName.Equals(folderName, StringComparison.OrdinalIgnoreCase))
                {
                    DirInfo.MoveTo(fullName);
                }
            }
            catch (Exception exception)
            {
                _logger.DebugException("Error occurred in moving template folder", exception);
                Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError("Error occurred in moving template folder" + exception.Message, "Error Moving");
            }
            // The base rename completion runs even when the move failed and an error was shown.
            base.OnEndRename();
        }

        public void Refresh()
        {
            if (Model == null)
            {
                return;
            }
            // The model re-reads its folder first, and then the filter is reapplied so visibility
            // reflects the reloaded children.
            Model.RefreshFolder();
            ApplyFilter(Filter);
        }

        public override bool RemoveRequiresConfirmation()
        {
            // Removal always asks for confirmation. RemoveConfirmationMessage decides whether
            // there is any text to show.
            return true;
        }

        public override string ToString()
        {
            if (Model == null)
            {
                return "[Folder]" + Text;
            }
            return "[Folder]" + Model.RelativePath;
        }

        internal void RefreshChildrenIsEnabled()
        {
            // Passing false stops RefreshIsEnabled from calling back into an ancestor's
            // RefreshChildrenIsEnabled, which would start this walk over again.
            RefreshIsEnabled(false);
            if (!IsEnabled)
            {
                // A missing directory disables every descendant without checking the disk, because
                // nothing beneath a missing folder can exist.
                _refreshChildrenEnabled(false);
                return;
            }
            foreach (TemplateFolderViewModel item in Children.OfType<TemplateFolderViewModel>())
            {
                // When this folder exists, each subfolder checks its own directory and recurses,
                // and each template re-checks itself.
                item.RefreshChildrenIsEnabled();
            }
            foreach (TemplateViewModel templateViewModel in Children.OfType<TemplateViewModel>())
            {
                templateViewModel.RefreshIsEnabled(false);
            }
        }

        private void _refreshChildrenEnabled(bool isEnabled)
        {
            // Recurses through all subfolders and forces the same flag on every folder and
            // template below this node.
            foreach (TemplateFolderViewModel item in Children.OfType<TemplateFolderViewModel>())
            {
                item.IsEnabled = isEnabled;
                item._refreshChildrenEnabled(isEnabled);
            }
            foreach (TemplateViewModel item1 in Children.OfType<TemplateViewModel>())
            {
                item1.IsEnabled = isEnabled;
            }
        }

        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            bool isEnabled = IsEnabled;
            IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);
            // Only a change in state, and only when recheck is true, triggers a re-evaluation.
            // That re-evaluation starts at the topmost folder under the root, not at the direct
            // parent.
            if (recheck && isEnabled != IsEnabled)
            {
                TemplateFolderViewModel templateFolderViewModel = _getParentFolderVM();
                if (templateFolderViewModel != null)
                {
                    templateFolderViewModel.RefreshChildrenIsEnabled();
                }
            }
            return IsEnabled;
        }

        private TemplateFolderViewModel _getParentFolderVM()
        {
            TemplateFolderViewModel templateFolderViewModel = Parent as TemplateFolderViewModel;
            // Walks up until it reaches a folder whose parent is the root or null. For the tree
            // Root > A > B > C, starting from C it takes B, then A because B's parent is not the
            // root, then stops at A because A's parent is the root. A non-folder parent anywhere
            // in the chain gives null.
            while (templateFolderViewModel != null && templateFolderViewModel.Parent != null && !templateFolderViewModel.Parent.IsRoot)
            {
                templateFolderViewModel = templateFolderViewModel.Parent as TemplateFolderViewModel;
            }
            return templateFolderViewModel;
        }

        private void AddTemplateFolderViewModel(TemplateFolder templateFolder)
        {
            // The filter is assigned after construction through the initializer. The new child
            // filters itself and its own children before it is added.
            TemplateFolderViewModel templateFolderViewModel = new TemplateFolderViewModel(templateFolder)
            {
                Filter = Filter
            };
            AddChild(templateFolderViewModel);
        }

        private void AddTemplateViewModel(Template item)
        {
            TemplateViewModel templateViewModel = new TemplateViewModel(item);
            templateViewModel.Filter = Filter;
            AddChild(templateViewModel);
        }

        private void ApplyFilter(TemplateFilter newFilter)
        {
            // Children are filtered first so their IsVisible values are settled before this
            // folder's visibility is derived from them below.
            foreach (TemplateViewModel templateViewModel in Children.OfType<TemplateViewModel>())
            {
                templateViewModel.Filter = newFilter;
            }
            foreach (TemplateFolderViewModel folderViewModel in Children.OfType<TemplateFolderViewModel>())
            {
                folderViewModel.Filter = newFilter;
            }
            if (newFilter != null)
            {
                // A disabled folder is hidden when the filter hides disabled items. Otherwise a
                // search string must appear in the node text, ignoring case, so "gear" matches
                // "Gears".
                if (newFilter.HideDisabled && !IsEnabled)
                {
                    IsVisible = false;
                }
                else if (!string.IsNullOrWhiteSpace(newFilter.SearchString))
                {
                    IsVisible = Text.ToLower().Contains(newFilter.SearchString.ToLower());
                }
                else
                {
                    IsVisible = true;
                }
            }
            else
            {
                IsVisible = true;
                return;
            }
            // When only folders are shown, or when the filter shows all types with no search, the
            // folder's own result stands. Otherwise it is overwritten by whether any child is
            // visible. That means a name match alone does not keep a folder visible, and a hidden
            // disabled folder reappears if a child is visible.
            if (newFilter.ShowFoldersOnly
                || (newFilter.TemplateType == TemplateType.All && string.IsNullOrWhiteSpace(newFilter.SearchString)))
            {
                return;
            }
            TemplateFolderViewModel templateFolderViewModel = this;
            ObservableCollection<IBaseNode> children = base.Children;
            templateFolderViewModel.IsVisible = children.Any<IBaseNode>((IBaseNode x) => x.IsVisible);
        }

        private static bool HasVisibleTemplateChildren(ObservableCollection<IBaseNode> children)
        {
            // Any direct template child counts, whatever its visibility. Otherwise the method
            // searches subfolders recursively and stops at the first hit.
            if (children.OfType<TemplateViewModel>().Any<TemplateViewModel>())
            {
                return true;
            }
            bool flag;
            foreach (TemplateFolderViewModel templateFolderViewModel in children.OfType<TemplateFolderViewModel>())
            {
                flag = HasVisibleTemplateChildren(templateFolderViewModel.Children);
                if (flag)
                {
                    return true;
                }
            }
            return false;
        }

        private void ModelFolders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    // New folders are added as view models at the end of Children, whatever their
                    // index in the model.
                    foreach (TemplateFolder templateFolder in e.NewItems.OfType<TemplateFolder>())
                    {
                        AddTemplateFolderViewModel(templateFolder);
                    }
                    return;
                }
                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (TemplateFolder item in e.OldItems.OfType<TemplateFolder>())
                    {
                        // The matching child is found by exact, case-sensitive FullFolderPath.
                        // Folders with no matching view model are skipped.
                        TemplateFolderViewModel templateFolderViewModel = Children.OfType<TemplateFolderViewModel>().FirstOrDefault<TemplateFolderViewModel>((TemplateFolderViewModel f) => f.Model.FullFolderPath.Equals(item.FullFolderPath));
                        if (templateFolderViewModel == null)
                        {
                            continue;
                        }
                        templateFolderViewModel.Remove();
                    }
                    return;
                }
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                {
                    // Replace and Move are not mapped item by item; the whole child list is
                    // rebuilt from the model.
                    RebuildChildren();
                    return;
                }
                case NotifyCollectionChangedAction.Reset:
                {
                    // Each child is removed from a copy of Children, because removing children can
                    // change Children while it is being enumerated.
                    foreach (IBaseNode child in Children.ToArray<IBaseNode>())
                    {
                        child.Remove();
                    }
                    RebuildChildren();
                    return;
                }
                default:
                {
                    return;
                }
            }
        }

        private void ExplorerBaseNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A rename or move in the model rebuilds DirInfo from the model's path. Through the
            // DirInfo setter this also updates FolderName and IsEnabled, and the tooltip is
            // notified because it shows that path.
            if (e.PropertyName == Properties.Resources.FolderName || e.PropertyName == Properties.Resources.FolderPath)
            {
                DirInfo = new DirectoryInfo(Model.FullFolderPath);
                OnPropertyChanged(() => ToolTip);
            }
        }

        private void Last_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Properties.Resources.Subject)
            {
                // Children are rebuilt before the subscriptions are swapped. The old model's
                // handlers are detached first so a replaced model can no longer change this node.
                RebuildChildren();
                if (_subscribedFolder != null)
                {
                    _subscribedFolder.Folders.CollectionChanged -= ModelFolders_CollectionChanged;
                    _subscribedFolder.Templates.CollectionChanged -= Templates_CollectionChanged;
                    _subscribedFolder.PropertyChanged -= ExplorerBaseNode_PropertyChanged;
                }
                _subscribedFolder = Subject as TemplateFolder;
                if (_subscribedFolder == null)
                {
                    return;
                }
                _subscribedFolder.Folders.CollectionChanged += new NotifyCollectionChangedEventHandler(ModelFolders_CollectionChanged);
                _subscribedFolder.Templates.CollectionChanged += new NotifyCollectionChangedEventHandler(Templates_CollectionChanged);
                _subscribedFolder.PropertyChanged += new PropertyChangedEventHandler(ExplorerBaseNode_PropertyChanged);
                return;
            }
            if (e.PropertyName != Properties.Resources.IsDisableShow)
            {
                return;
            }
            // When the show-disabled setting changes, the parent and all direct children re-check
            // their enabled state with recheck on, so any change spreads from the topmost folder
            // down.
            TemplateFolderViewModel templateFolderViewModel = Parent as TemplateFolderViewModel;
            if (templateFolderViewModel != null)
            {
                templateFolderViewModel.RefreshIsEnabled();
            }
            foreach (TemplateFolderViewModel item in Children.OfType<TemplateFolderViewModel>())
            {
                item.RefreshIsEnabled();
            }
            foreach (TemplateViewModel templateViewModel in Children.OfType<TemplateViewModel>())
            {
                templateViewModel.RefreshIsEnabled(true);
            }
        }

        private void _unsubscribeModel()
        {
            // Depth-first: every descendant folder detaches before this one. Clearing the field
            // makes repeated calls do nothing.
            foreach (TemplateFolderViewModel item in Children.OfType<TemplateFolderViewModel>())
            {
                item._unsubscribeModel();
            }
            if (_subscribedFolder != null)
            {
                _subscribedFolder.Folders.CollectionChanged -= ModelFolders_CollectionChanged;
                _subscribedFolder.Templates.CollectionChanged -= Templates_CollectionChanged;
                _subscribedFolder.PropertyChanged -= ExplorerBaseNode_PropertyChanged;
                _subscribedFolder = null;
            }
        }

        private void RebuildChildren()
        {
            // Descendant folders are unsubscribed before being discarded so the thrown-away view
            // models stop reacting to model events.
            foreach (TemplateFolderViewModel item in Children.OfType<TemplateFolderViewModel>())
            {
                item._unsubscribeModel();
            }
            base.Children.Clear();
            // Resetting to null first leaves the node disabled when there is no model. It also
            // makes the later assignment count as a change even when the path is the same.
            DirInfo = null;
            if (Model == null)
            {
                return;
            }
            DirInfo = new DirectoryInfo(Model.FullFolderPath);
            // Subfolders are added before templates, each in model order. The arrays are copies,
            // so the loops do not enumerate the model collections directly.
            TemplateFolder[] array = Model.Folders.ToArray<TemplateFolder>();
            for (int i = 0; i < array.Length; i++)
            {
                AddTemplateFolderViewModel(array[i]);
            }
            Template[] templates = Model.Templates.ToArray<Template>();
            for (int j = 0; j < templates.Length; j++)
            {
                AddTemplateViewModel(templates[j]);
            }
        }

        private void Templates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                default:
                {
                    return;
                }
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                {
                    // Unlike the folder handler, a Reset here rebuilds directly, and
                    // RebuildChildren clears the child list.
                    RebuildChildren();
                    return;
                }
                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (Template template in e.OldItems.OfType<Template>())
                    {
                        // The view model is located by full name through ExplorerBaseNode.Find,
                        // scoped to this node. A template with no matching node is ignored.
                        TemplateViewModel templateViewModel = ExplorerBaseNode.Find<TemplateViewModel>((TemplateViewModel t) => t.GetFullName() == template.FullName, this);
                        if (templateViewModel == null)
                        {
                            continue;
                        }
                        templateViewModel.Remove();
                    }
                    return;
                }
                case NotifyCollectionChangedAction.Add:
                {
                    // Each added template gets a new view model carrying the current filter,
                    // appended after the existing children.
                    foreach (Template current in e.NewItems.OfType<Template>())
                    {
                        AddTemplateViewModel(current);
                    }
                    return;
                }
            }
        }
    }
}
