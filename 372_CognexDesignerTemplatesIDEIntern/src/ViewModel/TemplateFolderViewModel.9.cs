/*
 * A node in the explorer tree that stands for one template folder on disk. It wraps the
 * TemplateFolder held in Subject and keeps IsEnabled tied to whether its directory exists,
 * spreading a change of that state through the top-level folder's whole subtree. A TemplateFilter
 * pushed into Filter decides visibility for this node and every descendant. Handlers for the
 * model's Folders, Templates and property events add, remove or rebuild child nodes; they are
 * attached when a "FullFolderPath" change reaches this node. Create, delete, move and rename act
 * on DirInfo through the file system and do not edit Children; failures are logged and shown in a
 * message box.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

#endregion

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
	internal partial class TemplateFolderViewModel : ExplorerFolderNode
	{
		/// <summary>
		/// Logger shared by every instance; file-operation failures are written here before the
		/// error box is shown.
		/// </summary>
		private static readonly ILogger s_logger;

		/// <summary>
		/// Backing field for Filter; null means no filtering, so the node is visible.
		/// </summary>
		private TemplateFilter _filter;

		#region Constructors

		static TemplateFolderViewModel()
		{
			s_logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));
		}

		#endregion Constructors

		#region Fields (3)

		/// <summary>
		/// Directory this node points at; null makes the node disabled.
		/// </summary>
		private DirectoryInfo _dirInfo;

		/// <summary>
		/// Model whose events this node is subscribed to, kept apart from Subject so the handlers
		/// can be detached from the old model when the subject changes.
		/// </summary>
		private TemplateFolder _model;

		#endregion Fields (3)

		#region Properties (9)

		/// <summary>
		/// False with no model and for the library root, which is a model whose LibraryFolder is
		/// itself; otherwise true only if the directory exists, checked through RefreshIsEnabled,
		/// which may also refresh the surrounding tree.
		/// </summary>
		public override bool CanRename
		{
            get
            {
                bool rval = false;

                if (Model != null)
                {
                    if (Model.LibraryFolder != Model)
                    {
                        rval = RefreshIsEnabled();
                    }
                }

                return rval;
            }
        }

        public DirectoryInfo DirInfo
        {
            get
            {
                return this._dirInfo;
            }
            set
            {
                // Reference comparison: a new DirectoryInfo for the same path still passes and
                // re-derives FolderName and IsEnabled.
                if (this._dirInfo == value)
                {
                    return;
                }

                this._dirInfo = value;
                this.OnPropertyChanged(() => this.DirInfo);

                if (this._dirInfo != null)
                {
                    this.FolderName = this._dirInfo.Name;
                    // IsEnabled reflects whether the directory existed at the moment of
                    // assignment.
                    this.IsEnabled = Directory.Exists(this._dirInfo.FullName);
                }
                else
                {
                    this.IsEnabled = false;
                }
            }
        }

        public TemplateFilter Filter
        {
            get
            {
                return this._filter;
            } 
            set
            {
                // No equality check, so every assignment reapplies the filter to this node and,
                // through the children's setters, the whole subtree.
                this._filter = value;

                this.Refresh(this._filter);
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
                if (Model == null)
                {
                    return null;
                }

                // The library root always gets the library icon; other folders switch icon with
                // IsExpanded.
                if (Model.LibraryFolder == Model)
                {
						return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Resources/Library16.png"));
                }

                if (this.IsExpanded)
                {
					return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Resources/FolderStructure_Open_16.png"));
                }

				return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Templates.IDE;component/Resources/FolderStructure_Closed_16.png"));
            }
        }

        public override bool IsRenameValid
        {
            get
            {
                try
                {
                    // After the base check, a trimmed name matching any directory under the
                    // parent, ignoring case, is invalid; e.g. typing " parts " beside an existing
                    // "Parts" yields false. The folder itself is among those directories, so its
                    // current name in any case also yields false.
                    if (base.IsRenameValid)
                    {
                        return !this.DirInfo
                            .Parent.EnumerateDirectories().Any(c => c.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, such as a null DirInfo or a directory without a parent, makes
                    // the name invalid instead of propagating.
                    s_logger.WarnException("Cannot validate new Folder name", ex);
                }

                return false;
            }
        }

        public TemplateFolder Model
        {
            get
            {
                // Null when Subject is not a TemplateFolder; most members check for this first.
                return this.Subject as TemplateFolder;
            }
        }

        public override string RemoveConfirmationMessage
        {
            get
            {
                // Searches the whole subtree through HasTemplates; with no template anywhere
                // below, the message is null.
                if (HasTemplates(Children))
                {
                    return Properties.Resources.AllTemplatesUnderThisFolderWillBeDeleted;
                }

                return null;
            }
        }

        public override object ToolTip
        {
            get
            {
                // Without a model the node's Text stands in for the path; disabled nodes wrap the
                // path in the NotAccessible message.
                string path = Model != null ? Model.FullFolderPath : Text;

                if (!IsEnabled)
                {
                    return string.Format(Cognex.Designer.Templates.IDE.Properties.Resources.NotAccessible, path);
                }

                return path;
            }
        }

        #endregion Properties (9)

        #region Methods (22)

        public override bool CanCreateFolder()
        {
            // Creating a subfolder only needs the directory to exist; the library root is not
            // excluded here.
            return RefreshIsEnabled();
        }

        /// <summary>
        /// Checks run cheapest first: no model, library root, missing directory, and only then the
        /// base rules.
        /// </summary>
        public override bool CanDelete()
        {
            if (Model == null)
            {
                return false;
            }

            if (Model.LibraryFolder == Model)
            {
                return false;
            }

            if (!RefreshIsEnabled())
            {
                return false;
            }

            return base.CanDelete();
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
            string path, error = null;

            try
            {
                // Probes for a free name: the resource name, then with 1, 2, … appended; if the
                // plain name and the name plus "1" both exist, i ends at 2.
                int i = 0;
                path = Path.Combine(DirInfo.FullName, Resources.NewFolderl);
                while (Directory.Exists(path))
                {
                    path = Path.Combine(DirInfo.FullName, Resources.NewFolderl + ++i);
                }

                FileHelper.SafeCreateFolder(path, out error);
                // A reported error is turned into an exception so that one catch block handles
                // both kinds of failure.
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                s_logger.WarnException("Unable to create new Folder", ex);

                MessageBoxHelper.ShowError(Properties.Resources.UnableToCreateANewFolder + ex.Message, Properties.Resources.UnableToCreateNewFolder);
            }
        }

        public override void Delete()
        {
            try
            {
                string error;
                // A false result is turned into an exception so that logging and the error box
                // stay in one place.
                if (!FileHelper.TryForceDelete(this.DirInfo.FullName, out error, 1))
                {
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                s_logger.WarnException("Unable to Delete Folder", ex);

                MessageBoxHelper.ShowError(Properties.Resources.UnableToDeleteFolder + ex.Message, Properties.Resources.UnableToDeleteFolder__2);
            }
        }

        public override void MoveTo(IBaseNode target)
        {
            // Drops on anything other than a template folder are ignored silently.
            TemplateFolderViewModel targetFolder = target as TemplateFolderViewModel;
            if (targetFolder == null)
            {
                return;
            }

            try
            {
                // The folder keeps its own name under the target folder's path.
                var newPath = Path.Combine(targetFolder.Model.FullFolderPath, this.FolderName);

                var sep = new[] {Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar};

                // Trailing separators are trimmed and case is ignored, so dropping a folder back
                // onto its current parent does no move.
                if (!newPath.Equals(this.DirInfo.FullName.TrimEnd(sep), StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(newPath);
                }
            }
            catch (Exception ex)
            {
                // Logged at debug level with rename wording, though the operation is a move.
                s_logger.DebugException("Unable to Rename Folder", ex);

                MessageBoxHelper.ShowError(Properties.Resources.UnableToPerformTheRename + ex.Message, Properties.Resources.UnableToRename);
            }
        }

        public override void OnEndRename()
        {
            try
            {
                // The new path is the sibling named by the trimmed rename text.
                var dest = Path.Combine(DirInfo.Parent.FullName, this.RenameTempText.Trim());

                var sep = new[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar };

                // A case-insensitive match with the current path means nothing changed, so no move
                // is attempted.
                if (!dest.Equals(this.DirInfo.FullName.Trim(sep), StringComparison.OrdinalIgnoreCase))
                {
                    this.DirInfo.MoveTo(dest);
                }
            }
            catch (Exception ex)
            {
                s_logger.DebugException("Unable to Rename Folder", ex);

                MessageBoxHelper.ShowError(Properties.Resources.UnableToPerformTheRename + ex.Message, Properties.Resources.UnableToRename);
            }

            // Runs even when the move failed, so the rename mode always ends.
            base.OnEndRename();
        }

        /// <summary>
        /// Reloads the model from disk, then reapplies the current filter; does nothing without a
        /// model.
        /// </summary>
        public void Refresh()
        {
            if (Model != null)
            {
                Model.RefreshFolder();

                Refresh(this.Filter);
            }
        }

        /// <summary>
        /// Removal always asks for confirmation, even when RemoveConfirmationMessage is null.
        /// </summary>
        public override bool RemoveRequiresConfirmation()
        {
            return true;
        }

        public override string ToString()
        {
            if (Model == null)
            {
                return "Folder: " + Text;
            }

            return "Folder: " + Model.RelativePath;
        }

        internal void RefreshChildrenIsEnabled()
        {
            // recheck is false so this refresh does not call back up to the top-level folder,
            // which would recurse.
            RefreshIsEnabled(false);

            if (!IsEnabled)
            {
                // A disabled folder disables its whole subtree without checking the disk for each
                // child.
                SetChildrenIsEnabled(false);
                return;
            }

            foreach (var child in Children.OfType<TemplateFolderViewModel>())
            {
                child.RefreshChildrenIsEnabled();
            }

            foreach (var child in Children.OfType<TemplateViewModel>())
            {
                child.RefreshIsEnabled(false);
            }
        }

        /// <summary>
        /// Updates IsEnabled from disk and returns it; when recheck is true and the state flipped,
        /// the top-level folder rechecks its whole subtree. Example: C inside B inside A, A under
        /// the root; C's directory vanishes, GetFolderParent returns A, and
        /// A.RefreshChildrenIsEnabled walks A, B and C.
        /// </summary>
        internal virtual bool RefreshIsEnabled(bool recheck = true)
        {
            var isEnabled = IsEnabled;

            this.IsEnabled = DirInfo != null && Directory.Exists(this.DirInfo.FullName);

            if (recheck && isEnabled != IsEnabled)
            {
                TemplateFolderViewModel parent = GetFolderParent();
                if (parent != null)
                {
                    parent.RefreshChildrenIsEnabled();
                }
            }

            return IsEnabled;
        }

        private void SetChildrenIsEnabled(bool isEnabled)
        {
            // Sets the given state on every descendant folder and template without touching the
            // disk.
            foreach (var child in Children.OfType<TemplateFolderViewModel>())
            {
                child.IsEnabled = isEnabled;
                child.SetChildrenIsEnabled(isEnabled);
            }

            foreach (var child in Children.OfType<TemplateViewModel>())
            {
                child.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Climbs from the parent to the ancestor whose own parent is the root; returns null if a
        /// non-folder node sits on the way or the direct parent is not a folder.
        /// </summary>
        private TemplateFolderViewModel GetFolderParent()
        {
            var f = Parent as TemplateFolderViewModel;

            while (f != null && f.Parent != null)
            {
                if (f.Parent.IsRoot)
                {
                    break;
                }

                f = f.Parent as TemplateFolderViewModel;
            }

            return f;
        }

        private void IniciateSubFolder(TemplateFolder folder)
        {
            // Filter is assigned before AddChild, so the new node's visibility is computed before
            // it joins the tree.
            var viewmodel = new TemplateFolderViewModel(folder, ImageList, Register);
            viewmodel.Filter = this.Filter;
            this.AddChild(viewmodel);
        }

        private void IniciateTemplate(Cognex.Designer.IDE.Internal.Templating.Template template)
        {
            var viewmodel = new TemplateViewModel(template, ImageList, this.Register);
            viewmodel.Filter = this.Filter;
            this.AddChild(viewmodel);
        }

        /// <summary>
        /// Refreshs the children with the specified filter program.
        /// </summary>
        /// <param name="filter">
        /// The filter program.
        /// </param>
        private void Refresh(TemplateFilter filter)
        {
            // Own visibility is decided first: no filter shows it, HideDisabled hides a disabled
            // folder, a search string needs a case-insensitive substring match of Text.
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

            // Children get the filter before the last check below, so their IsVisible values are
            // current when it reads them.
            foreach (var view in Children.OfType<TemplateViewModel>())
            {
                view.Filter = filter;
            }

            foreach (var view in Children.OfType<TemplateFolderViewModel>())
            {
                view.Filter = filter;
            }

            // With ShowFoldersOnly, the folder's own name match stands.
            if (filter == null || filter.ShowFoldersOnly)
            {
                return;
            }

            // When TemplateType is not -1 or a search is set, the folder shows only if some child
            // does; e.g. searching "cal" shows a folder "Calib" at first but hides it again if no
            // child matches.
            if ((int) filter.TemplateType != -1 || !string.IsNullOrWhiteSpace(filter.SearchString))
            {
                this.IsVisible = Children.Any(n => n.IsVisible);
            }
        }

        /// <summary>
        /// Depth-first search that stops at the first template node found at any depth.
        /// </summary>
        private bool HasTemplates(ObservableCollection<IBaseNode> collection)
        {
            if (collection.OfType<TemplateViewModel>().Any())
            {
                return true;
            }

            foreach (var folder in collection.OfType<TemplateFolderViewModel>())
            {
                if (HasTemplates(folder.Children))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Methods (22)

        /// <summary>
        /// Keeps folder child nodes in step with the model's Folders collection; added folders are
        /// appended after existing children.
        /// </summary>
        private void Model_Folders_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach(var folder in e.NewItems.OfType<TemplateFolder>())
                    {
                        IniciateSubFolder(folder);
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Replace and Move rebuild all children, folders and templates, from the
                    // model.
                    ResetChildren();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    {
                        // Iterates over a copy because Remove changes Children during the loop.
                        // Only folder nodes come from this collection, so only folder children
                        // are removed.
                        foreach (var item in Children.OfType<TemplateFolderViewModel>().ToArray())
                        {
                            item.Remove();
                        }
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    {
                        foreach (var folder in e.OldItems.OfType<TemplateFolder>())
                        {
                            var folder1 = folder;
                            // Matches by exact, case-sensitive path string; a folder with no
                            // matching node is skipped.
                            var toRemove = this.Children.OfType<TemplateFolderViewModel>().FirstOrDefault(f => f.Model.FullFolderPath == folder1.FullFolderPath);

                            if (toRemove != null)
                            {
                                toRemove.Remove();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A path change in the model rebuilds DirInfo, which also updates FolderName and
        /// IsEnabled.
        /// </summary>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FullFolderPath":
                case "RelativePath":

                    this.DirInfo = new DirectoryInfo(Model.FullFolderPath);

                    // ToolTip is derived from the model path, so its binding is told explicitly.
                    this.OnPropertyChanged(() => this.ToolTip);
                        
                    break;
            }
        }

        /// <summary>
        /// Rebuilds all children from the model: folders first, then templates, so folders list
        /// above templates.
        /// </summary>
        private void ResetChildren()
        {
            this.Children.Clear();

            // Clearing DirInfo first disables the node, and the fresh DirectoryInfo below always
            // re-derives name and state, even for the same path.
            this.DirInfo = null;

            if (Model == null)
            {
                return;
            }

            this.DirInfo = new DirectoryInfo(Model.FullFolderPath);

            // Snapshots the collections with ToArray before building nodes from them.
            foreach (var templateFolder in this.Model.Folders.ToArray())
                this.IniciateSubFolder(templateFolder);

            foreach (var template in this.Model.Templates.ToArray())
                this.IniciateTemplate(template);
        }

        /// <summary>
        /// Keeps template child nodes in step with the model's Templates collection.
        /// </summary>
        private void Model_Templates_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (var template in e.NewItems.OfType<Cognex.Designer.IDE.Internal.Templating.Template>())
                        this.IniciateTemplate(template);
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                // Unlike the folder handler, a Reset here rebuilds every child, templates and
                // folders alike.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    ResetChildren();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var template in e.OldItems.OfType<Cognex.Designer.IDE.Internal.Templating.Template>())
                    {
                        var current1 = template;
                        // Looks up the node by comparing GetFullName with the removed template's
                        // FullName; a template with no node is skipped.
                        var viewModel = Find<Cognex.Designer.Templates.IDE.Internal.ViewModel.TemplateViewModel>(t => t.GetFullName() == current1.FullName, this);
                        if (viewModel != null)
                        {
                            viewModel.Remove();
                        }
                    }
                    break;
            }
        }

        private void TemplateFolderViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FullFolderPath":
                    // Children are rebuilt from Subject before the event handlers move to it.
                    ResetChildren();

                    if (_model != null)
                    {
                        // Handlers are detached from the old model before attaching to the new
                        // one, so repeated path changes never leave duplicate subscriptions.
                        _model.Folders.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Model_Folders_CollectionChanged);
                        _model.Templates.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Model_Templates_CollectionChanged);
                        _model.PropertyChanged -= new PropertyChangedEventHandler(this.Model_PropertyChanged);
                    }

                    _model = this.Subject as TemplateFolder;

                    if (_model != null)
                    {
                        _model.Folders.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Model_Folders_CollectionChanged);
                        _model.Templates.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Model_Templates_CollectionChanged);
                        _model.PropertyChanged += new PropertyChangedEventHandler(this.Model_PropertyChanged);
                    }
                    break;

                case "RelativePath":
                    // On a relative path change, the parent and the direct children recheck their
                    // directories with recheck on, so any flip refreshes the top-level folder's
                    // subtree.
                    var parent = Parent as TemplateFolderViewModel;
                    if (parent != null)
                    {
                        parent.RefreshIsEnabled(true);
                    }

                    foreach (var child in Children.OfType<TemplateFolderViewModel>())
                    {
                        child.RefreshIsEnabled(true);
                    }

                    foreach (var child in Children.OfType<TemplateViewModel>())
                    {
                        child.RefreshIsEnabled(true);
                    }
                    break;
            }
        }
    }
}
