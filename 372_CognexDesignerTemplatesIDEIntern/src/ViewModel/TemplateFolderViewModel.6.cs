/*
 * Shows one folder of a template library as a node in an explorer tree and keeps it in step with
 * its TemplateFolder model and with the directory on disk. When the node's subject changes, it
 * rebuilds its child nodes from the model's Folders and Templates. It also subscribes, through
 * weak events, to the model's collection and property changes, which add, remove or rebuild child
 * nodes. Enabled state follows whether the directory exists, and a change is handed to the highest
 * folder ancestor below the tree root, which walks its subtree again. A TemplateFilter set on a
 * folder cascades to every descendant, and create, delete, rename and move act directly on the
 * file system, logging and showing an error box on failure.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Linq.Expressions;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    using System.Runtime.CompilerServices;

    internal partial class TemplateFolderViewModel : ExplorerFolderNode
    {
        /// <summary>
        /// Shared by all folder nodes; create, delete and rename-validation failures are logged as
        /// warnings, while rename and move failures are logged at debug level.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

        /// <summary>
        /// Backing field for DirInfo; null means there is no model, and the node is then disabled.
        /// </summary>
        private DirectoryInfo dirInfo;

        private TemplateFilter filter;

        /// <summary>
        /// The TemplateFolder whose events this node is subscribed to, kept apart from Subject so
        /// that the old model can be unsubscribed when Subject changes.
        /// </summary>
        private TemplateFolder model;

        /// <summary>
        /// The library root, whose LibraryFolder is itself, can never be renamed; RefreshIsEnabled
        /// checks the disk again and may pass a changed state up the tree.
        /// </summary>
        public override bool CanRename => Model != null && Model.LibraryFolder != Model && RefreshIsEnabled();


        public DirectoryInfo DirInfo
        {
            get
            {
                return this.dirInfo;
            }
            set
            {
                // DirectoryInfo is compared by reference, so assigning a new instance for the same
                // path still counts as a change and reads the name and existence again.
                if (this.dirInfo != value)
                {
                    this.dirInfo = value;
                    this.OnPropertyChanged(() => this.DirInfo);
                    if (this.dirInfo != null)
                    {
                        this.FolderName = this.dirInfo.Name;
                        // Enabled state is taken from the disk at the moment of assignment; later
                        // deletion is only seen through RefreshIsEnabled.
                        this.IsEnabled = Directory.Exists(this.dirInfo.FullName);
                    }
                    else
                    {
                        this.IsEnabled = false;
                    }
                }
            }
        }

        public TemplateFilter Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                // There is no equality check, so assigning the same filter again still
                // re-evaluates visibility for the whole subtree; Refresh relies on this.
                this.filter = value;
                this.Filter_SetFilterValue(this.filter);
            }
        }

        public bool HasVisibleChildren => false;

        public override ImageSource Icon
        {

            get
            {
                // With no model there is no icon; the library root gets its own image, and other
                // folders show an open or closed image that follows IsExpanded.
                if (Model == null)
                {
                    return null;
                }
                if (Model.LibraryFolder == Model)
                {
                    return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Resources/Folder_Libraries.png"));
                }
                if (IsExpanded)
                {
                    return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Resources/Folder.OpenState.png"));
                }
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Resources/Folder.CloseState.png"));
            }
        }

        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    // After the base check, the trimmed text is compared case-insensitively with
                    // every directory in the parent, including this one, so "Shapes " is rejected
                    // when "shapes" exists, and so is the current name or a change of case only.
                    // Any exception, such as a null DirInfo or an unreadable parent, is logged and
                    // the rename is reported invalid.
                    if (base.IsRenameValid)
                    {
                        return !DirInfo.Parent.EnumerateDirectories().Any(d => d.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                    }
                }
                catch (Exception ex)
                {
                    Logger.WarnException("Rename failed", ex);
                }
                return false;
            }
        }

        public TemplateFolder Model => base.Subject as TemplateFolder;


        public override string RemoveConfirmationMessage
        {

            get
            {
                // The warning is given only when a template exists somewhere in the subtree; null
                // means no extra message, although RemoveRequiresConfirmation still asks.
                if (ContainsTemplate(Children))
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
                // Falls back to the node text when there is no model, and prefixes the disabled
                // notice when the directory is missing.
                string text = ((Model == null) ? ((string)base.Text) : Model.FullFolderPath);
                if (!IsEnabled)
                {
                    return Resources.FolderDisabled + text;
                }
                return text;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanCreateFolder()
        {
            // Each call checks the disk again, so a folder deleted outside the tree stops offering
            // creation as soon as this is queried.
            return RefreshIsEnabled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanDelete()
        {
            // The library root can never be deleted; other folders also need their directory to
            // exist and the base rules to allow it.
            if (this.Model != null && this.Model.LibraryFolder != this.Model)
            {
                return this.RefreshIsEnabled() && base.CanDelete();
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanDrag()
        {
            if (this.RefreshIsEnabled())
            {
                return base.CanDrag();
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanDrop(DragEventArgs e)
        {
            if (this.RefreshIsEnabled())
            {
                return base.CanDrop(e);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateNewFolder()
        {
            try
            {
                // If the base name is taken, the counter is appended with no separator, trying 1,
                // then 2 and so on, until a name with no existing directory is found.
                string text = Path.Combine(this.DirInfo.FullName, Resources.NewFolder);
                int num = 1;
                while (Directory.Exists(text))
                {
                    text = Path.Combine(this.DirInfo.FullName, Resources.NewFolder + num++);
                }
                FileHelper.SafeCreateFolder(text, out string error);
                // A reported error is turned into an exception so that it reaches the same
                // log-and-message path as an exception thrown by the helper.
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException("Unable to create new folder", ex);
                MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Delete()
        {
            try
            {
                // A failed delete is raised as an exception so that the user sees the helper's
                // error text; this method does not remove the node itself.
                if (!FileHelper.TryForceDelete(this.DirInfo.FullName, out string error, 1))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException("Exception on delete", ex);
                MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MoveTo(IBaseNode target)
        {
            // Drops onto anything other than a template folder are ignored without a message.
            TemplateFolderViewModel targetFolder = target as TemplateFolderViewModel;
            if (targetFolder == null)
            {
                return;
            }
            try
            {
                // The destination is this folder's name placed under the target folder's path, so
                // dropping a folder onto its own parent produces its current path and no move
                // happens.
                string oldName = Path.Combine(targetFolder.Model.FullFolderPath, this.FolderName);
                // Trailing separators are trimmed from the current path, so a trailing slash
                // on the current path does not make an unchanged location look different and
                // trigger a move onto itself. The comparison ignores case because Windows paths
                // do.
                string newName = this.DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!oldName.Equals(newName, StringComparison.OrdinalIgnoreCase))
                {
                    // Failures from the file system, such as an existing destination or a move
                    // into one of its own subfolders, are caught below and shown to the user.
                    this.DirInfo.MoveTo(oldName);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugException("Unable to rename", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnEndRename()
        {
            try
            {
                // The new path keeps the current parent and takes the text typed by the user. The
                // text is trimmed here, as IsRenameValid trims it before checking for duplicates.
                string text = Path.Combine(this.DirInfo.Parent.FullName, base.RenameTempText.Trim());
                // Separators are stripped from both ends of the current path before the
                // case-insensitive comparison, so an unchanged name does not cause a move.
                string newName = this.DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!text.Equals(newName, StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(text);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugException("Unable to rename", ex);
                MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
            }
            // Runs whether or not the move succeeded, so rename mode always ends.
            base.OnEndRename();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            if (this.Model != null)
            {
                // The model is rescanned first, and the current filter is then applied again so
                // that new nodes and changed enabled states get the right visibility.
                this.Model.RefreshFolder();
                this.Filter_SetFilterValue(this.Filter);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool RemoveRequiresConfirmation()
        {
            // Removal always asks for confirmation, even when RemoveConfirmationMessage is null.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            if (Model == null)
            {
                // Nodes without a model are described by their text, and all others by the model's
                // relative path.
                return "TemplateFolderModel: Folder: " + this.Text;
            }
            return "TemplateFolderModel: Folder: " + this.Model.RelativePath;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RefreshChildrenIsEnabled()
        {
            // Passing false stops RefreshIsEnabled from calling back up to an ancestor, which
            // would start this walk again.
            this.RefreshIsEnabled(false);
            if (!this.IsEnabled)
            {
                // A disabled folder disables every template below it without checking the disk;
                // nested folder nodes only recurse and keep their own IsEnabled.
                this.RefreshAllChildrenIsEnabled(false);
                return;
            }
            foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
            {
                // An enabled folder lets each subfolder check its own directory, and each template
                // checks itself without passing the change upward.
                item.RefreshChildrenIsEnabled();
            }
            foreach (TemplateViewModel item2 in base.Children.OfType<TemplateViewModel>())
            {
                item2.RefreshIsEnabled(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshAllChildrenIsEnabled(bool enable)
        {
            // Only template nodes have IsEnabled assigned; subfolders are walked so that their
            // templates are reached.
            foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
            {
                item.RefreshAllChildrenIsEnabled(enable);
            }
            foreach (TemplateViewModel item2 in base.Children.OfType<TemplateViewModel>())
            {
                item2.IsEnabled = enable;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            bool isEnabled = this.IsEnabled;
            // The old value is kept so that only an actual change is passed on. For example, a
            // directory deleted outside the tree turns true into false, and the top folder then
            // walks its subtree again.
            this.IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);
            if (recheck && isEnabled != this.IsEnabled)
            {
                TemplateFolderViewModel templateFolderViewModel = FindParentFolderViewModel();
                if (templateFolderViewModel != null)
                {
                    templateFolderViewModel.RefreshChildrenIsEnabled();
                }
            }
            return this.IsEnabled;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private TemplateFolderViewModel FindParentFolderViewModel()
        {
            TemplateFolderViewModel templateFolderViewModel = base.Parent as TemplateFolderViewModel;
            // Climbs while the current folder's parent exists and is not the root, returning the
            // folder just below the root. If an ancestor is not a template folder, the cast gives
            // null and nothing is passed on.
            while (templateFolderViewModel != null && templateFolderViewModel.Parent != null && !templateFolderViewModel.Parent.IsRoot)
            {
                templateFolderViewModel = templateFolderViewModel.Parent as TemplateFolderViewModel;
            }
            return templateFolderViewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendFolder(TemplateFolder templateFolder)
        {
            // Each child shares the owner and Register and gets the current filter at creation,
            // which sets its visibility at once.
            TemplateFolderViewModel child = new TemplateFolderViewModel(templateFolder, this.owner, base.Register)
            {
                Filter = Filter
            };
            AddChild(child);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendTemplate(Template template)
        {
            TemplateViewModel item = new TemplateViewModel(template, this.owner, base.Register)
            {
                Filter = this.Filter
            };
            this.AddChild(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Filter_SetFilterValue(TemplateFilter value)
        {
            // Checks run in order: no filter shows the folder, HideDisabled hides a disabled
            // folder, and otherwise a search string must occur in the text, ignoring case.
            if (value == null)
            {
                this.IsVisible = true;
            }
            else if (value.HideDisabled && !this.IsEnabled)
            {
                this.IsVisible = false;
            }
            else if (!string.IsNullOrWhiteSpace(value.SearchString))
            {
                this.IsVisible = ((string)base.Text).ToLower().Contains(value.SearchString.ToLower());
            }
            else
            {
                this.IsVisible = true;
            }
            // Children are filtered before the final step, so the check of visible children below
            // sees their updated visibility.
            foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
            {
                item.Filter = value;
            }
            foreach (TemplateFolderViewModel item2 in base.Children.OfType<TemplateFolderViewModel>())
            {
                item2.Filter = value;
            }
            if (value == null || value.ShowFoldersOnly)
            {
                return;
            }
            // Only when searching or narrowing by template type, without ShowFoldersOnly, does a
            // folder's visibility become whether any child is visible. For example, with search
            // "cal", a folder named "Calibration" whose children are all hidden is hidden as well.
            if (value.TemplateType == TemplateType.All && string.IsNullOrWhiteSpace(value.SearchString))
            {
                return;
            }
            this.IsVisible = base.Children.Any((IBaseNode n) => n.IsVisible);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ContainsTemplate(ObservableCollection<IBaseNode> children)
        {
            // Searches depth-first and stops at the first template found, so a tree made only of
            // empty folders gives false.
            if (children.OfType<TemplateViewModel>().Any())
            {
                return true;
            }
            foreach (TemplateFolderViewModel item in children.OfType<TemplateFolderViewModel>())
            {
                if (ContainsTemplate(item.Children))
                {
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Folders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedAction action = e.Action;
            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // New folder nodes are appended at the end rather than at the index
                        // reported by the model.
                        foreach (TemplateFolder item in e.NewItems.OfType<TemplateFolder>())
                        {
                            AppendFolder(item);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    foreach (TemplateFolder item2 in e.OldItems.OfType<TemplateFolder>())
                    {
                        // Nodes are matched by exact, case-sensitive comparison of full folder
                        // path; a removed folder with no matching node is skipped.
                        TemplateFolderViewModel templateFolderViewModel = Children.OfType<TemplateFolderViewModel>().FirstOrDefault((TemplateFolderViewModel f) => f.Model.FullFolderPath == item2.FullFolderPath);
                        if (templateFolderViewModel != null)
                        {
                            templateFolderViewModel.Remove();
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                {
                    // Replace and Move rebuild every child, templates included, since positions
                    // cannot be updated piece by piece.
                    FillChildren();
                    break;
                }
                case NotifyCollectionChangedAction.Reset:
                {
                    // The folder children are copied first because Remove changes the collection
                    // being looped over. Template nodes are kept, and the folder nodes are rebuilt
                    // from the model.
                    IBaseNode[] nodes = base.Children.OfType<TemplateFolderViewModel>().ToArray<IBaseNode>();
                    for (int i = 0; i < nodes.Length; i++)
                    {
                        nodes[i].Remove();
                    }
                    if (this.Model != null)
                    {
                        // The model's folders are copied to an array so that changes made while
                        // the nodes are built do not disturb the loop.
                        foreach (TemplateFolder item3 in this.Model.Folders.ToArray())
                        {
                            AppendFolder(item3);
                        }
                    }
                    break;
                }

                default:
                    return;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the path rebuild DirInfo; the new instance always passes the
            // setter's check, so the name and enabled state are read again.
            if (e.PropertyName == "FullName" || e.PropertyName == "DirectoryName")
            {
                this.DirInfo = new DirectoryInfo(Model.FullFolderPath);
                // The tooltip shows the full path, so it is raised whenever the path may have
                // changed.
                this.OnPropertyChanged(() => this.ToolTip);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillChildren()
        {
            // Clearing the children and DirInfo first means that a null model leaves an empty,
            // disabled node.
            base.Children.Clear();
            this.DirInfo = null;
            if (this.Model == null)
            {
                return;
            }
            this.DirInfo = new DirectoryInfo(this.Model.FullFolderPath);
            // Folders are added before templates, in model order, and each child takes on this
            // node's filter.
            TemplateFolder[] array = this.Model.Folders.ToArray();
            for (var counter = 0; counter < array.Length; counter++)
            {
                TemplateFolder templateFolder = array[counter];
                this.AppendFolder(templateFolder);
            }
            Template[] array2 = this.Model.Templates.ToArray();
            for (var counter = 0; counter < array2.Length; counter++)
            {
                Template template = array2[counter];
                this.AppendTemplate(template);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Templates_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedAction action = e.Action;
            switch (action)
            {
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (Template item in e.OldItems.OfType<Template>())
                        {
                            // A node is matched by comparing its full name with the removed
                            // template's full name; if none is found, nothing is removed.
                            TemplateViewModel templateViewModel = ExplorerBaseNode.Find<TemplateViewModel>((TemplateViewModel t) => t.GetFullName() == item.FullName, this);
                            if (templateViewModel != null)
                            {
                                templateViewModel.Remove();
                            }
                        }
                        return;
                    }
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (Template item2 in e.NewItems.OfType<Template>())
                        {
                            this.AppendTemplate(item2);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                // A template Reset rebuilds folder nodes as well, unlike a folder Reset, which
                // keeps template nodes.
                case NotifyCollectionChangedAction.Reset:
                    this.FillChildren();
                    break;

                default:
                    return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TemplateFolderViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On this notification the node rebuilds from its current Subject and moves its
            // subscriptions from the previous model to the new one.
            if (e.PropertyName == DefConstants.RemovedPropertyName)
            {
                this.FillChildren();
                if (this.model != null)
                {
                    // The old model is unsubscribed before the field is replaced, so its later
                    // changes no longer reach this node; weak handlers also do not keep the node
                    // alive.
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(this.model.Folders, nameof(INotifyCollectionChanged.CollectionChanged), Folders_CollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(this.model.Templates, nameof(INotifyCollectionChanged.CollectionChanged), Templates_Changed);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(this.model, nameof(INotifyPropertyChanged.PropertyChanged), Model_PropertyChanged);
                }
                this.model = (base.Subject as TemplateFolder);
                if (this.model != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(this.model.Folders, nameof(INotifyCollectionChanged.CollectionChanged), Folders_CollectionChanged);
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(this.model.Templates, nameof(INotifyCollectionChanged.CollectionChanged), Templates_Changed);
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.model, nameof(INotifyPropertyChanged.PropertyChanged), Model_PropertyChanged);
                }
            }
            else if (e.PropertyName == "IsEnabled")
            {
                // A change of enabled state makes the parent and each direct child check their
                // directories again; with a recheck, any of them that changes passes it further
                // on.
                TemplateFolderViewModel templateFolderViewModel = Parent as TemplateFolderViewModel;
                if (templateFolderViewModel != null)
                {
                    templateFolderViewModel.RefreshIsEnabled();
                }
                foreach (TemplateFolderViewModel item in base.Children.OfType<TemplateFolderViewModel>())
                {
                    item.RefreshIsEnabled();
                }
                foreach (TemplateViewModel item2 in base.Children.OfType<TemplateViewModel>())
                {
                    item2.RefreshIsEnabled(true);
                }
            }
        }

    }
}
