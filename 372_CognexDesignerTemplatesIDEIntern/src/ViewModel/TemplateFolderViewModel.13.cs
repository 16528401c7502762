/*
 * Presents a template folder on disk as a node in an explorer tree and keeps that node in step
 * with both the folder model and the directory. Changes to the model's Folders and Templates
 * collections arrive through weak event handlers, which add, remove or rebuild child nodes. A
 * change of Subject rebuilds the children and moves those subscriptions to the new model. Enabled
 * state follows whether the directory exists, and a change found by RefreshIsEnabled is pushed
 * down from the top folder through RefreshChildrenIsEnabled. The filter is applied to this node
 * and handed to each child, and file operations log failures and show an error box.
 */
using Cognex.Designer.Core;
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
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
	internal partial class TemplateFolderViewModel : ExplorerFolderNode
	{
		/// <summary>
		/// Shared by every instance and set once in the static constructor; records failures of the
		/// file operations before the error box is shown.
		/// </summary>
		private static readonly ILogger Log;

		private DirectoryInfo dirInfo;

		private TemplateFilter filter;

		/// <summary>
		/// The model whose Folders, Templates and PropertyChanged events this node is subscribed
		/// to, kept so those handlers can still be removed after Subject already points elsewhere.
		/// </summary>
		private TemplateFolder subscribedFolder;

		/// <summary>
		/// Raised on entry to OnTemplatesCollectionChanged and lowered on exit, so it is nonzero
		/// only while that handler runs, counting nested calls.
		/// </summary>
		private int templateChangeDepth;

		public override bool CanRename
		{
			get
			{
				// The library folder itself can't be renamed; for any other folder the directory
				// must still exist, and the check refreshes IsEnabled as a side effect.
				if (Model != null && Model.LibraryFolder != Model)
				{
					return RefreshIsEnabled();
				}
				return false;
			}
		}

		public DirectoryInfo DirInfo
		{
			get
			{
				return dirInfo;
			}
			set
			{
				// Assigning the same instance raises no PropertyChanged and leaves FolderName and
				// IsEnabled untouched.
				if (dirInfo == value)
				{
					return;
				}
				dirInfo = value;
				OnPropertyChanged(() => DirInfo);
				if (dirInfo != null)
				{
					this.FolderName = dirInfo.Name;
					// FolderName takes the name from the path even when the directory is missing,
					// so the node keeps its label but is shown disabled.
					this.IsEnabled = Directory.Exists(dirInfo.FullName);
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
				return filter;
			}
			set
			{
				filter = value;
				// The filter is re-applied on every assignment, even of the same instance, so
				// reassigning pushes a changed filter down the tree.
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

		public override ImageSource Icon
		{
			get
			{
				if (Model == null)
				{
					return null;
				}
				// The library root gets its own icon; other folders switch between two icons by
				// IsExpanded.
				if (Model.LibraryFolder == Model)
				{
					return AssemblyResourceLoader.GetImage(new Uri("/DVGUBSN2P2rhiq4h9tW.wDMrtpk2Y5yyzsdxed6w.png", UriKind.Relative));
				}
				if (!base.IsExpanded)
					return AssemblyResourceLoader.GetImage(new Uri("/DVGUBSN2P2rhiq4h9tW.zAP0jStvlkuSsCu5PSNw.png", UriKind.Relative));
				return AssemblyResourceLoader.GetImage(new Uri("/DVGUBSN2P2rhiq4h9tW.JJ3vKri7rOQ6wWgf1b3w.png", UriKind.Relative));
			}
		}

		public override bool IsRenameValid
		{
			get
			{
				// Any failure, such as a null DirInfo or Parent or a failing directory
				// enumeration, is logged and counts as invalid.
				try
				{
					if (base.IsRenameValid)
					{
						// The folder's own directory is among the siblings, so a rename that only
						// changes case, such as Parts to parts, is also reported invalid.
						return !DirInfo.Parent.EnumerateDirectories().Any((DirectoryInfo t) => t.Name.Equals(base.RenameTempText.Trim(), StringComparison.OrdinalIgnoreCase));
					}
				}
				catch (Exception ex)
				{
					Log.WarnException("Unable to determine if rename is valid", ex);
				}
				return false;
			}
		}

		public TemplateFolder Model
		{
			get
			{
				return base.Subject as TemplateFolder;
			}
		}

		public override string RemoveConfirmationMessage
		{
			get
			{
				// A confirmation text is given only when some descendant holds a template; a
				// subtree of empty folders gives null.
				if (HasNonemptyDescendant(base.Children))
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
				string text = Model != null ? Model.FullFolderPath : base.Text;
				if (this.IsEnabled)
				{
					return text;
				}
				// A disabled node's tooltip tells that its directory is missing.
				return "Directory not found: " + text;
			}
		}

		public override bool CanCreateFolder()
		{
			return RefreshIsEnabled();
		}

		public override bool CanDelete()
		{
			// Deleting is refused for the library folder and for a folder whose directory no
			// longer exists.
			if (Model != null && Model.LibraryFolder != Model && RefreshIsEnabled())
			{
				return base.CanDelete();
			}
			return false;
		}

		public override bool CanDrag()
		{
			if (RefreshIsEnabled())
			{
				return base.CanDrag();
			}
			return false;
		}

		public override bool CanDrop(DragEventArgs e)
		{
			return RefreshIsEnabled() && base.CanDrop(e);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Displaying message")]
		public override void CreateNewFolder()
		{
			string error;
			try
			{
				string text = Path.Combine(DirInfo.FullName, "NewFolder");
				int index = 1;
				// Picks the first free name: if NewFolder and NewFolder1 exist, the loop tries
				// NewFolder1, then stops at NewFolder2.
				while (Directory.Exists(text))
				{
					text = Path.Combine(DirInfo.FullName, "NewFolder" + index++);
				}
				// A failure reported through the error string is turned into an exception so it
				// reaches the same log and message box as a thrown one.
				FileHelper.SafeCreateFolder(text, out error);
				if (!string.IsNullOrEmpty(error))
				{
					throw new Exception(error);
				}
			}
			catch (Exception ex)
			{
				Log.WarnException("Unable to create new folder", ex);
				MessageBoxHelper.ShowError(Resources.UnableToCreateANewFolder + ex.Message, Resources.UnableToCreateNewFolder);
			}
		}

		[SuppressMessage("Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Ok to catch exception here.")]
		public override void Delete()
		{
			try
			{
				string error;
				// A false result is rethrown with its error text so both kinds of failure share
				// one handler.
				if (!FileHelper.TryForceDelete(DirInfo.FullName, out error))
				{
					throw new Exception(error);
				}
			}
			catch (Exception ex)
			{
				Log.WarnException("Unable to delete folder", ex);
				MessageBoxHelper.ShowError(Resources.UnableToDeleteFolder + ex.Message, Resources.UnableToDeleteFolder__2);
			}
		}

		public override void MoveTo(IBaseNode target)
		{
			TemplateFolderViewModel templateFolderViewModel = target as TemplateFolderViewModel;
			// Drops on anything other than a template folder are ignored without a message.
			if (templateFolderViewModel == null)
			{
				return;
			}
			try
			{
				string newPath = Path.Combine(templateFolderViewModel.Model.FullFolderPath, FolderName);
				// Trailing separators are trimmed so a path ending in a separator compares equal
				// to the combined target; an equal path means the folder is already there and
				// nothing is moved.
				string originalPath = DirInfo.FullName.TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
				if (!newPath.Equals(originalPath, StringComparison.OrdinalIgnoreCase))
				{
					fileSystem.MoveDirectory(originalPath, newPath);
				}
			}
			catch (Exception ex)
			{
				Log.DebugException("Unable to perform rename", ex);
				MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
			}
		}

		[SuppressMessage("Designer", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Renaming should not fail in any case, so the new name assigne can be saved.")]
		public override void OnEndRename()
		{
			try
			{
				// The trimmed rename text is used here, matching what the validity check compared.
				string path = Path.Combine(DirInfo.Parent.FullName, base.RenameTempText.Trim());
				string originalPath = DirInfo.FullName.Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
				// When the new path equals the current one ignoring case, nothing is moved, so
				// confirming an unchanged name does nothing on disk.
				if (!path.Equals(originalPath, StringComparison.OrdinalIgnoreCase))
				{
					DirInfo.MoveTo(path);
				}
			}
			catch (Exception ex)
			{
				Log.DebugException("Unable to perform rename", ex);
				MessageBoxHelper.ShowError(Resources.UnableToPerformTheRename + ex.Message, Resources.UnableToRename);
			}
			// Called after the catch, so the rename edit ends whether or not the move succeeded.
			base.OnEndRename();
		}

		public void Refresh()
		{
			if (Model == null)
			{
				return;
			}
			// The model refresh comes first, so the filter is then applied to whatever children it
			// leaves.
			Model.RefreshFolder();
			ApplyFilter(Filter);
		}

		public override bool RemoveRequiresConfirmation()
		{
			return true;
		}

		public override string ToString()
		{
			if (Model == null)
			{
				return "TemplateFolderViewModel" + base.Text;
			}
			return "TemplateFolderViewModel" + Model.RelativePath;
		}

		internal void RefreshChildrenIsEnabled()
		{
			// recheck is false so the walk stays downward instead of starting again from the top
			// folder.
			RefreshIsEnabled(false);
			if (!base.IsEnabled)
			{
				// A missing directory disables every template below this folder at any depth
				// without checking their own files; nested folders keep their own IsEnabled.
				DisableChildrenRecursive(false);
				return;
			}
			foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
			{
				folder.RefreshChildrenIsEnabled();
			}
			foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
			{
				item.RefreshIsEnabled(false);
			}
		}

		/// <summary>
		/// Walks the whole subtree setting IsEnabled on template nodes only; folder nodes are just
		/// passed through.
		/// </summary>
		private void DisableChildrenRecursive(bool enabled)
		{
			foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
			{
				folder.DisableChildrenRecursive(enabled);
			}
			foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
			{
				item.IsEnabled = enabled;
			}
		}

		internal virtual bool RefreshIsEnabled(bool recheck = true)
		{
			bool flag = base.IsEnabled;
			// Enabled exactly when DirInfo is set and its directory exists.
			base.IsEnabled = (DirInfo != null) && Directory.Exists(DirInfo.FullName);
			// Only a change of state triggers the wider refresh; e.g. a folder turning disabled
			// makes the top folder disable all templates beneath that folder.
			if (recheck && flag != base.IsEnabled)
			{
				TemplateFolderViewModel templateFolderViewModel = GetTopFolder();
				if (templateFolderViewModel != null)
				{
					templateFolderViewModel.RefreshChildrenIsEnabled();
				}
			}
			return base.IsEnabled;
		}

		private TemplateFolderViewModel GetTopFolder()
		{
			// Starts from the parent, not this node, and climbs to the highest folder whose parent
			// is missing or the root; a folder that already sits under the root, or a climb that
			// meets a non-folder parent, yields null.
			TemplateFolderViewModel templateFolderViewModel = base.Parent as TemplateFolderViewModel;
			while (templateFolderViewModel != null)
			{
				if (templateFolderViewModel.Parent == null || templateFolderViewModel.Parent.IsRoot)
				{
					return templateFolderViewModel;
				}
				templateFolderViewModel = templateFolderViewModel.Parent as TemplateFolderViewModel;
			}
			return null;
		}

		private void AddFolderNode(TemplateFolder templateFolder)
		{
			TemplateFolderViewModel folderViewModel = new TemplateFolderViewModel(templateFolder, templateService, (IRegister)base.Register, explorerContext, fileSystem);
			// A new child inherits the current filter, so a folder added while filtering is
			// filtered at once.
			folderViewModel.Filter = Filter;
			base.AddChild(folderViewModel);
		}

		private void AddTemplate(Template template)
		{
			Application current = Application.Current;
			// Without a running WPF application there is no dispatcher, and the template gets no
			// node.
			if (current == null)
			{
				return;
			}
			// Creation is queued on the UI dispatcher and runs later; the FilePath check keeps a
			// template queued twice from getting two nodes.
			current.Dispatcher.BeginInvoke(new Action(() =>
			{
				TemplateViewModel templateViewModel = new TemplateViewModel(template, templateService, (IRegister)base.Register, explorerContext);
				if (base.Children.OfType<TemplateViewModel>().All((TemplateViewModel t) => t.FilePath != templateViewModel.FilePath))
				{
					templateViewModel.Filter = Filter;
					base.AddChild(templateViewModel);
				}
			}));
		}

		private void ApplyFilter(TemplateFilter newFilter)
		{
			// Own visibility first: no filter shows the folder, HideDisabled hides a disabled one,
			// a blank search shows it, and otherwise the search must occur in Text ignoring case.
			if (newFilter == null)
			{
				base.IsVisible = true;
			}
			else if (newFilter.HideDisabled && !this.IsEnabled)
			{
				base.IsVisible = false;
			}
			else if (string.IsNullOrWhiteSpace(newFilter.SearchString))
			{
				base.IsVisible = true;
			}
			else
			{
				base.IsVisible = base.Text.ToLower().Contains(newFilter.SearchString.ToLower());
			}

			// Children receive the filter before the final step because that step reads their
			// resulting visibility.
			foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
			{
				item.Filter = newFilter;
			}
			foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
			{
				folder.Filter = newFilter;
			}

			// With ShowFoldersOnly the folder keeps the visibility set above.
			if (newFilter == null || newFilter.ShowFoldersOnly)
			{
				return;
			}
			// When a type or search narrows the view, the folder shows only if some child is
			// visible, replacing the result above; e.g. searching vis hides a folder named Vision
			// whose children all fail to match.
			if (newFilter.TemplateType != TemplateType.All || !string.IsNullOrWhiteSpace(newFilter.SearchString))
			{
				base.IsVisible = base.Children.Any((IBaseNode n) => n.IsVisible);
			}
		}

		private bool HasNonemptyDescendant(ObservableCollection<IBaseNode> children)
		{
			// Depth-first search that stops at the first template node found.
			if (children.OfType<TemplateViewModel>().Any())
			{
				return true;
			}
			foreach (TemplateFolderViewModel folder in children.OfType<TemplateFolderViewModel>())
			{
				if (HasNonemptyDescendant(folder.Children))
				{
					return true;
				}
			}
			return false;
		}

		private void OnFoldersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
			case NotifyCollectionChangedAction.Add:
				foreach (TemplateFolder templateFolder in e.NewItems.OfType<TemplateFolder>())
				{
					AddFolderNode(templateFolder);
				}
				break;
			case NotifyCollectionChangedAction.Remove:
				foreach (TemplateFolder item in e.OldItems.OfType<TemplateFolder>())
				{
					TemplateFolder currentFolder = item;
					// The removed model is matched by exact, case-sensitive FullFolderPath; an
					// unmatched folder is skipped.
					TemplateFolderViewModel templateFolderViewModel = base.Children.OfType<TemplateFolderViewModel>().FirstOrDefault((TemplateFolderViewModel f) => f.Model.FullFolderPath.Equals(currentFolder.FullFolderPath));
					if (templateFolderViewModel != null)
					{
						templateFolderViewModel.Remove();
					}
				}
				break;
			case NotifyCollectionChangedAction.Replace:
			case NotifyCollectionChangedAction.Move:
				// Replace and Move rebuild all children, templates included.
				RebuildChildren();
				break;
			case NotifyCollectionChangedAction.Reset:
				// A reset removes the folder children only; template nodes stay.
				foreach (IBaseNode removableNode in base.Children.OfType<TemplateFolderViewModel>().ToArray())
				{
					removableNode.Remove();
				}
				break;
			}
		}

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Name" || e.PropertyName == "FullFolderPath")
			{
				// A new DirectoryInfo is always a new reference, so the setter runs and updates
				// FolderName and IsEnabled; ToolTip is raised by hand because it is computed from
				// them.
				DirInfo = new DirectoryInfo(Model.FullFolderPath);
				OnPropertyChanged(() => ToolTip);
			}
		}

		private void RebuildChildren()
		{
			base.Children.Clear();
			// Clearing DirInfo first disables the node, so with no model it stays empty and
			// disabled.
			DirInfo = null;
			if (Model == null)
			{
				return;
			}
			DirInfo = new DirectoryInfo(Model.FullFolderPath);
			// ToArray takes a snapshot, so the loops enumerate a fixed copy even if the model
			// collections change meanwhile.
			foreach (TemplateFolder templateFolder in Model.Folders.ToArray())
			{
				AddFolderNode(templateFolder);
			}
			foreach (Template template in Model.Templates.ToArray())
			{
				// Templates are added through the dispatcher, so their nodes appear after the
				// folder nodes.
				AddTemplate(template);
			}
		}

		private void OnTemplatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			templateChangeDepth++;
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
					// The node is matched by GetFullName against the removed template's FullName;
					// if none matches, nothing is removed.
					TemplateViewModel templateViewModel = ExplorerBaseNode.Find<TemplateViewModel>((TemplateViewModel t) => t.GetFullName() == template.FullName, this);
					if (templateViewModel != null)
					{
						templateViewModel.Remove();
					}
				}
				break;
			case NotifyCollectionChangedAction.Replace:
			case NotifyCollectionChangedAction.Move:
			// Unlike the folder handler, a Reset here rebuilds every child.
			case NotifyCollectionChangedAction.Reset:
				RebuildChildren();
				break;
			}
			templateChangeDepth--;
		}

		private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Subject")
			{
				// Children are rebuilt from the new Subject before the subscriptions move from the
				// old model held in subscribedFolder.
				RebuildChildren();
				if (subscribedFolder != null)
				{
					// Weak handlers don't keep this node alive through the model; the same three
					// must be removed from the old model or its changes would keep reaching this
					// node.
					WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)subscribedFolder.Folders, "CollectionChanged", OnFoldersCollectionChanged);
					WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler((INotifyCollectionChanged)subscribedFolder.Templates, "CollectionChanged", OnTemplatesCollectionChanged);
					WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(subscribedFolder, "PropertyChanged", OnModelPropertyChanged);
				}
				subscribedFolder = base.Subject as TemplateFolder;
				// A Subject that is not a TemplateFolder leaves the node with no subscriptions.
				if (subscribedFolder == null)
				{
					return;
				}
				WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)subscribedFolder.Folders, "CollectionChanged", OnFoldersCollectionChanged);
				WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler((INotifyCollectionChanged)subscribedFolder.Templates, "CollectionChanged", OnTemplatesCollectionChanged);
				WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(subscribedFolder, "PropertyChanged", OnModelPropertyChanged);
				return;
			}
			if (e.PropertyName == "IsEnabled")
			{
				// An IsEnabled change makes the parent and each direct child re-check their
				// directories; any check that finds a change then refreshes from the top folder.
				TemplateFolderViewModel templateFolderViewModel = base.Parent as TemplateFolderViewModel;
				if (templateFolderViewModel != null)
				{
					templateFolderViewModel.RefreshIsEnabled();
				}
				foreach (TemplateFolderViewModel folder in base.Children.OfType<TemplateFolderViewModel>())
				{
					folder.RefreshIsEnabled();
				}
				foreach (TemplateViewModel item in base.Children.OfType<TemplateViewModel>())
				{
					item.RefreshIsEnabled();
				}
			}
		}

		/// <summary>
		/// Creates the class-wide logger once, before the type is first used.
		/// </summary>
		static TemplateFolderViewModel()
		{
			Log = LogManager.GetLogger(typeof(TemplateFolderViewModel));
		}
	}
}
