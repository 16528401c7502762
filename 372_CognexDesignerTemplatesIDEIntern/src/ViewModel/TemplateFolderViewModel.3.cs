using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
	/// <summary>
	/// Representation of the templates folders used in the tree node.
	/// </summary>
	internal partial class TemplateFolderViewModel : ExplorerFolderNode
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(TemplateFolderViewModel));

		private DirectoryInfo dirInfo;

		private TemplateFilter filter;

		private TemplateFolder subscribedModel;

		private int templateUpdateDepth;

		/// <summary>
		/// Gets a value indicating whether this <see cref="T:Cognex.Designer.Templates.IDE.Internal.ViewModel.TemplateFolderViewModel"></see> can be renamed.
		/// </summary>
		public override bool CanRename
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The library root folder can never be renamed, and neither can a node that has no
				// model. Otherwise renaming is allowed only while the folder exists on disk.
				if (Model == null || Model.LibraryFolder == Model)
				{
					return false;
				}
				return RefreshIsEnabled();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="System.IO.DirectoryInfo"/>.
		/// </summary>
		/// <value>
		/// The <see cref="System.IO.DirectoryInfo"/>.
		/// </value>
		public DirectoryInfo DirInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return dirInfo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (dirInfo == value)
				{
					return;
				}
				// The field is set before any notification, so handlers already see the new value.
				dirInfo = value;
				OnPropertyChanged(() => DirInfo);
				if (dirInfo != null)
				{
					// A null value keeps the last FolderName but still disables the node.
					FolderName = dirInfo.Name;
				}
				if (dirInfo == null)
				{
					IsEnabled = false;
				}
				else
				{
					// Enabled tracks whether the folder exists on disk when the value is assigned.
					IsEnabled = Directory.Exists(dirInfo.FullName);
				}
			}
		}

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		/// <value>
		/// The <see cref="TemplateFilter"/> object.
		/// </value>
		public TemplateFilter Filter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return filter;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Every assignment, even of the same filter, applies it again through the whole
				// subtree.
				filter = value;
				OnFilterChange(filter);
			}
		}

		/// <summary>
		/// Gets a value indicating whether [has visible children].
		/// </summary>
		/// <value>
		/// <c>True</c> if [has visible children], otherwise <c>false</c>.
		/// </value>
		public bool HasVisibleChildren
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the icon as an <see cref="T:System.Windows.Media.ImageSource"></see> to be displayed for the item in view mode.
		/// </summary>
		public override ImageSource Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Model == null)
				{
					return null;
				}
				if (Model.LibraryFolder == Model)
				{
					return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Images/FolderClosed.png", UriKind.Relative));
				}
				if (IsExpanded)
				{
					return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Images/OpenRootFolderWhite.png", UriKind.Relative));
				}
				return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Templates.IDE;component/Images/ClosedRootFolderWhite.png", UriKind.Relative));
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is rename valid.
		/// </summary>
		/// <value>
		/// true if this instance is rename valid; otherwise, false.
		/// </value>
		public override bool IsRenameValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					if (base.IsRenameValid)
					{
						// Rejects a name already used by a sibling directory, ignoring case and
						// surrounding spaces, because Windows folder names are case-insensitive.
						// Any failure, such as a missing parent, counts as invalid.
						return !DirInfo.Parent.EnumerateDirectories().Any((DirectoryInfo d) => d.Name.Equals(RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
					}
				}
				catch (Exception ex)
				{
					_logger.WarnException(Resources.ErrorAccessingTheFolder, ex);
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <value>
		/// The <see cref="TemplateFolder"/>.
		/// </value>
		public TemplateFolder Model
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Subject as TemplateFolder;
			}
		}

		/// <summary>
		/// The removal confirmation message.
		/// </summary>
		/// <value>The <see cref="T:System.String"></see> representing the remove confirmation message.</value>
		public override string RemoveConfirmationMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A confirmation text is given only when a template exists somewhere in this
				// subtree. Empty folder trees return null.
				if (OverallGetTemplates(base.Children))
				{
					return Resources.AllTemplatesUnderThisFolderWillBeDeleted;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns a string that represents the tool tip object.
		/// </summary>
		/// <returns>
		/// Returns a string that represents the tool tip object.
		/// </returns>
		public override object ToolTip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string text = (Model == null) ? base.Text : Model.FullFolderPath;
				if (!base.IsEnabled)
				{
					return Resources.DescriptionReadOnly + text;
				}
				return text;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="T:Cognex.Designer.IDE.Explorer.Nodes.Internal.ExplorerFolderNode"></see> can create a folder.
		/// </summary>
		/// <returns>
		///   <see langword="true"></see> if this instance can create new folder; otherwise, <see langword="false"></see>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanCreateFolder()
		{
			return RefreshIsEnabled();
		}

		/// <summary>
		/// Gets a value indicating whether this instance can delete.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance can delete; otherwise, <c>false</c>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanDelete()
		{
			if (Model == null)
			{
				return false;
			}
			// The library root folder itself can never be deleted.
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

		/// <summary>
		/// Determines whether this instance can drag.
		/// </summary>
		/// <returns>
		/// <c>true</c> if this instance can drag; otherwise, <c>false</c>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanDrag()
		{
			if (RefreshIsEnabled())
			{
				return base.CanDrag();
			}
			return false;
		}

		/// <summary>
		/// Checks if this instance can accept a <see cref="T:Cognex.Designer.IDE.Explorer.IBaseNode"></see> as a drop target.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.DragEventArgs"></see> instance containing the event data.</param>
		/// <returns>
		///   <see langword="true"></see> if this instance could recive a drop; otherwise, <see langword="false"></see>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanDrop(DragEventArgs e)
		{
			if (RefreshIsEnabled())
			{
				return base.CanDrop(e);
			}
			return false;
		}

		/// <summary>
		/// Creates the new folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void CreateNewFolder()
		{
			int num = 1;
			string text = null;
			try
			{
				string text2 = Path.Combine(DirInfo.FullName, Resources.NewFolder);
				// Picks the first free name by appending 1, 2, 3, and so on to the localized base
				// name, for example "New Folder", then "New Folder1".
				while (Directory.Exists(text2))
				{
					text2 = Path.Combine(DirInfo.FullName, Resources.NewFolder + num++);
				}
				// Reports failure through an error text rather than by throwing. That text is
				// turned into an exception so that it goes through the same logging and message
				// box as other errors.
				Cognex.Designer.Utils.IO.FileHelper.SafeCreateFolder(text2, out text);
				if (!string.IsNullOrEmpty(text))
				{
					throw new Exception(text);
				}
			}
			catch (Exception exception)
			{
				_logger.WarnException(Resources.ErrorCreatingNewFolder, exception);
				MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + exception.Message, Resources.UnableToCreateNewFolder);
			}
		}

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Delete()
		{
			try
			{
				// The delete is attempted through a helper, and a false result is turned into an
				// exception so the user sees its message. No node is removed here; the tree only
				// changes if the model reports a change.
				if (!Cognex.Designer.Utils.IO.FileHelper.TryForceDelete(DirInfo.FullName, out var errorMessage, 1))
				{
					throw new Exception(errorMessage);
				}
			}
			catch (Exception exception)
			{
				_logger.WarnException(Resources.ErrorRenameFolder, exception);
				MessageBoxHelper.ShowError(string.Concat(Resources.UnableToDeleteFolder, exception.Message), Resources.UnableToDeleteFolder__2);
			}
		}

		/// <summary>
		/// Moves to target.
		/// </summary>
		/// <param name="target">The target.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void MoveTo(IBaseNode target)
		{
			TemplateFolderViewModel templateFolderViewModel = target as TemplateFolderViewModel;
			// Drops onto anything other than a template folder are ignored.
			if (templateFolderViewModel == null)
			{
				return;
			}
			try
			{
				string folder = Path.Combine(templateFolderViewModel.Model.FullFolderPath, FolderName);
				// Trailing separators are trimmed so that a path with a trailing slash still
				// compares equal. Moving into the folder it is already in does nothing.
				string currentFolder = DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
				if (!folder.Equals(currentFolder, StringComparison.OrdinalIgnoreCase))
				{
					DirInfo.MoveTo(folder);
				}
			}
			catch (Exception exception)
			{
				_logger.DebugException(Resources.ErrorPerformingTheMove, exception);
				MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + exception.Message, Resources.UnableToRename);
			}
		}

		/// <summary>
		/// Called when [end rename].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnEndRename()
		{
			try
			{
				// RenameTempText is trimmed, as in IsRenameValid.
				string path = Path.Combine(DirInfo.Parent.FullName, RenameTempText.Trim());
				string currentPath = DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
				// Renaming to the same name, ignoring case, skips the disk move. The base method
				// is called even after a failure so that rename mode always ends.
				if (!path.Equals(currentPath, StringComparison.OrdinalIgnoreCase))
				{
					DirInfo.MoveTo(path);
				}
			}
			catch (Exception exception)
			{
				_logger.DebugException(Resources.ErrorPerformingTheMove, exception);
				MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + exception.Message, Resources.UnableToRename);
			}
			base.OnEndRename();
		}

		/// <summary>
		/// Refreshes this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			if (Model != null)
			{
				Model.RefreshFolder();
				// The filter is applied again after the model rereads the disk, so new nodes get
				// the current visibility.
				OnFilterChange(Filter);
			}
		}

		/// <summary>
		/// Determines whether [remove requires confirmation].
		/// </summary>
		/// <returns> True if a confirmation dialog should be shown. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool RemoveRequiresConfirmation()
		{
			return true;
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			if (Model == null)
			{
				return "Folders " + base.Text;
			}
			return "Folders " + Model.RelativePath;
		}

		/// <summary>
		/// Refreshes all the children templates isEnabled flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshChildrenIsEnabled()
		{
			// recheck is false here so that this call cannot start a refresh of the top folder
			// while the top folder is already refreshing downward.
			RefreshIsEnabled(false);
			if (!IsEnabled)
			{
				SetChildrenIsEnabled(false);
				return;
			}
			foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
			{
				folder.RefreshChildrenIsEnabled();
			}
			foreach (TemplateViewModel template in base.Children.OfType<TemplateViewModel>())
			{
				template.RefreshIsEnabled(false);
			}
		}

		/// <summary>
		/// Updates the enabled state from the existence of the folder on disk.
		/// </summary>
		/// <param name="recheck">If set to <c>true</c>, a change refreshes the whole top folder.</param>
		/// <returns> The new enabled state. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool RefreshIsEnabled(bool recheck = true)
		{
			bool wasEnabled = IsEnabled;
			IsEnabled = DirInfo != null && Directory.Exists(DirInfo.FullName);
			// Only a change in state sets off the subtree refresh, so repeated calls with no
			// change stay cheap. The refresh itself passes recheck false, which keeps it from
			// setting off another round.
			if (recheck && wasEnabled != IsEnabled)
			{
				// Only the branch under the folder just below the root is refreshed, not the whole
				// tree. If no such ancestor exists, nothing more is refreshed.
				TemplateFolderViewModel topFolder = GetTopFolder();
				if (topFolder != null)
				{
					topFolder.RefreshChildrenIsEnabled();
				}
			}
			return IsEnabled;
		}

		/// <summary>
		/// Recursively sets the enabled state of all the children templates.
		/// </summary>
		/// <param name="isEnabled">The enabled state.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetChildrenIsEnabled(bool isEnabled)
		{
			foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
			{
				folder.SetChildrenIsEnabled(isEnabled);
			}
			foreach (TemplateViewModel template in base.Children.OfType<TemplateViewModel>())
			{
				template.IsEnabled = isEnabled;
			}
		}

		/// <summary>
		/// Gets the ancestor folder placed directly below the root node.
		/// </summary>
		/// <returns> The top folder, or <c>null</c>. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TemplateFolderViewModel GetTopFolder()
		{
			TemplateFolderViewModel folder = Parent as TemplateFolderViewModel;
			// Stops at the folder whose parent is the root. Returns null if the direct parent is
			// not a folder node.
			while (folder != null && folder.Parent != null && !folder.Parent.IsRoot)
			{
				folder = folder.Parent as TemplateFolderViewModel;
			}
			return folder;
		}

		/// <summary>
		/// Adds a node for the sub folder.
		/// </summary>
		/// <param name="folder">The folder.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSubFolder(TemplateFolder folder)
		{
			TemplateFolderViewModel folderViewModel = new TemplateFolderViewModel(folder, templateService, Register, explorerContext);
			// A new subfolder takes on the current filter, so it does not start visible while a
			// search is hiding its siblings.
			folderViewModel.Filter = Filter;
			AddChild(folderViewModel);
		}

		/// <summary>
		/// Adds a node for the template on the UI thread, unless one with the same file already exists.
		/// </summary>
		/// <param name="template">The template.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DispatchTemplate(Template template)
		{
			Application application = Application.Current;
			if (application == null)
			{
				return;
			}
			// BeginInvoke queues the work and returns at once. Template nodes therefore appear
			// after this method returns, and after the folder nodes that OnModelChanged adds
			// directly.
			application.Dispatcher.BeginInvoke(new Action(() =>
			{
				TemplateViewModel templateViewModel = new TemplateViewModel(template, templateService, Register, explorerContext);
				// The add runs later on the dispatcher, so a node for the same file may already
				// have been added by an earlier queued call. Comparing by FilePath at run time
				// keeps the file from showing up twice.
				if (base.Children.OfType<TemplateViewModel>().All((TemplateViewModel t) => t.FilePath != templateViewModel.FilePath))
				{
					templateViewModel.Filter = Filter;
					AddChild(templateViewModel);
				}
			}));
		}

		/// <summary>
		/// Recursively checks the filter to refresh all the children visibility.
		/// </summary>
		/// <param name="filter">The filter.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFilterChange(TemplateFilter filter)
		{
			if (filter == null)
			{
				base.IsVisible = true;
			}
			else if (filter.HideDisabled && !base.IsEnabled)
			{
				base.IsVisible = false;
			}
			else if (string.IsNullOrWhiteSpace(filter.SearchString))
			{
				base.IsVisible = true;
			}
			else
			{
				// The match is a case-insensitive substring test on the node text. For example,
				// the search "cal" matches "Calibration".
				base.IsVisible = Text.ToLower().Contains(filter.SearchString.ToLower());
			}
			foreach (TemplateViewModel template in base.Children.OfType<TemplateViewModel>())
			{
				template.Filter = filter;
			}
			foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
			{
				folder.Filter = filter;
			}
			// With no filter, or in folders-only mode, the folder keeps the visibility it got from
			// its own name and enabled state.
			if (filter == null || filter.ShowFoldersOnly)
			{
				return;
			}
			if (filter.TemplateType != TemplateType.All || !string.IsNullOrWhiteSpace(filter.SearchString))
			{
				// Runs after the children have received the filter, so their IsVisible values are
				// already current. A folder with no visible child is hidden even if its own name
				// matches the search. An empty folder is hidden whenever a type or a search is
				// active.
				base.IsVisible = base.Children.Any((IBaseNode n) => n.IsVisible);
			}
		}

		/// <summary>
		/// Checks if this folder or one of its sub folders holds a template.
		/// </summary>
		/// <param name="children">The children.</param>
		/// <returns> True if a template is found, false otherwise. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool OverallGetTemplates(ObservableCollection<IBaseNode> children)
		{
			if (children.OfType<TemplateViewModel>().Any())
			{
				return true;
			}
			foreach (TemplateFolderViewModel item in children.OfType<TemplateFolderViewModel>())
			{
				if (OverallGetTemplates(item.Children))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Handles the <see cref="E:FolderCollectionChange" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">
		/// The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFolderCollectionChange(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
			case NotifyCollectionChangedAction.Add:
				foreach (TemplateFolder item in e.NewItems.OfType<TemplateFolder>())
				{
					AddSubFolder(item);
				}
				break;
			case NotifyCollectionChangedAction.Remove:
				foreach (TemplateFolder item2 in e.OldItems.OfType<TemplateFolder>())
				{
					// Matches by FullFolderPath with a case-sensitive comparison. If no node
					// matches, the removal is ignored.
					TemplateFolderViewModel templateFolderViewModel = base.Children.OfType<TemplateFolderViewModel>().FirstOrDefault((TemplateFolderViewModel f) => f.Model.FullFolderPath.Equals(item2.FullFolderPath));
					if (templateFolderViewModel != null)
					{
						templateFolderViewModel.Remove();
					}
				}
				break;
			case NotifyCollectionChangedAction.Replace:
			case NotifyCollectionChangedAction.Move:
				OnModelChanged();
				break;
			case NotifyCollectionChangedAction.Reset:
				// The folder nodes are copied with ToArray because Remove changes base.Children while
				// the loop is running.
				foreach (IBaseNode node in base.Children.OfType<TemplateFolderViewModel>().ToArray())
				{
					node.Remove();
				}
				if (Model != null)
				{
					foreach (TemplateFolder item3 in Model.Folders.ToArray())
					{
						AddSubFolder(item3);
					}
				}
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubjectOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "FullFolderPath" || e.PropertyName == "Folders")
			{
				// Rebuilds DirInfo from the model path. This updates FolderName and the enabled
				// state, and then the tooltip, which shows the path.
				DirInfo = new DirectoryInfo(Model.FullFolderPath);
				OnPropertyChanged(() => ToolTip);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModelChanged()
		{
			// Clearing the children and setting DirInfo to null first means a null model leaves an
			// empty, disabled node.
			base.Children.Clear();
			DirInfo = null;
			if (Model == null)
			{
				return;
			}
			DirInfo = new DirectoryInfo(Model.FullFolderPath);
			// The collections are copied with ToArray so that changes made while the nodes are
			// being added do not break the loop.
			TemplateFolder[] array = Model.Folders.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				AddSubFolder(array[i]);
			}
			Template[] array2 = Model.Templates.ToArray();
			foreach (Template template in array2)
			{
				DispatchTemplate(template);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTemplateCollectionChange(object sender, NotifyCollectionChangedEventArgs e)
		{
			templateUpdateDepth++;
			switch (e.Action)
			{
			case NotifyCollectionChangedAction.Add:
				foreach (Template item in e.NewItems.OfType<Template>())
				{
					DispatchTemplate(item);
				}
				break;
			case NotifyCollectionChangedAction.Remove:
				foreach (Template alteredTemplate in e.OldItems.OfType<Template>())
				{
					// Searches the whole subtree under this node, not just the direct children,
					// and matches on the full name. A template that has no node yet is skipped
					// without error.
					TemplateViewModel templateViewModel = ExplorerBaseNode.Find<TemplateViewModel>((TemplateViewModel t) => t.GetFullName() == alteredTemplate.FullName, this);
					if (templateViewModel == null)
					{
						continue;
					}
					templateViewModel.Remove();
				}
				break;
			case NotifyCollectionChangedAction.Replace:
			case NotifyCollectionChangedAction.Move:
			case NotifyCollectionChangedAction.Reset:
				OnModelChanged();
				break;
			}
			templateUpdateDepth--;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Subject")
			{
				// The children are rebuilt for the new subject before the event handlers are
				// swapped.
				OnModelChanged();
				if (subscribedModel != null)
				{
					// The handlers are detached from the previous model before attaching to the
					// new one. Without this, the old folder's changes would keep editing this
					// node. Weak events mean a model never keeps this node alive.
					WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)subscribedModel.Folders, "CollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(OnFolderCollectionChange));
					WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)subscribedModel.Templates, "CollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(OnTemplateCollectionChange));
					WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler((INotifyPropertyChanged)subscribedModel, "PropertyChanged", new EventHandler<PropertyChangedEventArgs>(SubjectOnPropertyChanged));
				}
				subscribedModel = Subject as TemplateFolder;
				if (subscribedModel != null)
				{
					WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)subscribedModel.Folders, "CollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(OnFolderCollectionChange));
					WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)subscribedModel.Templates, "CollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(OnTemplateCollectionChange));
					WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged)subscribedModel, "PropertyChanged", new EventHandler<PropertyChangedEventArgs>(SubjectOnPropertyChanged));
				}
			}
			else if (e.PropertyName == "IsEnabled")
			{
				// An enabled change here rechecks the parent and all direct children against the
				// disk. Those calls only cascade further when their own state actually changes.
				TemplateFolderViewModel parentFolder = Parent as TemplateFolderViewModel;
				if (parentFolder != null)
				{
					parentFolder.RefreshIsEnabled(true);
				}
				foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
				{
					folder.RefreshIsEnabled(true);
				}
				foreach (TemplateViewModel template in base.Children.OfType<TemplateViewModel>())
				{
					template.RefreshIsEnabled(true);
				}
			}
		}
	}
}
