/*
 * Backs a dialog that names a new template and picks its destination folder in a template browser
 * tree. CanApply gates the Apply command by checking, in order, the selected folder, whether that
 * folder is enabled, the name's validity, and that no tree node is mid-rename. Apply copies the
 * typed text into Name, pulls the library and relative paths from the selected folder, and raises
 * RequestClose with true; Cancel raises it with false. BrowserViewModel must be set before
 * NewFolderCommand or ApplyCommand is evaluated, since their checks read its RootNode.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
	internal class NewTemplateViewModel : TemplateViewModel, IApplyCancelCommands, IRequestClose
	{
		/// <inheritdoc cref="IRequestClose.RequestClose"/>
		public event RequestCloseEventHandler RequestClose;

		private TemplateBrowserViewModel _browserViewModel;

		public TemplateBrowserViewModel BrowserViewModel
		{
			get { return _browserViewModel; }
			set { _browserViewModel = value; }
		}

		private RelayCommand _newFolderCommand;
		private RelayCommand _cancelCommand;
		private RelayCommand _applyCommand;

		public RelayCommand NewFolderCommand
		{
			get
			{
				// Each command is built on first access and then cached, so bindings always get
				// the same instance.
				return _newFolderCommand ?? (
					_newFolderCommand = new RelayCommand(
						param => CreateNewFolder(),
						param => CanCreateNewFolder()));
			}
		}

		protected virtual void OnRequestClose(bool? result)
		{
			// Copying the event to a local first means a handler removed between the null check
			// and the call cannot cause a null reference.
			RequestCloseEventHandler handler = RequestClose;
			if (handler != null)
				handler(this, new RequestCloseEventArgs(result));
		}

		public ICommand CancelCommand
		{
			get
			{
				return _cancelCommand ?? (
					_cancelCommand = new RelayCommand(
						param => { Cancel(); }));
			}
		}

		public ICommand ApplyCommand
		{
			get
			{
				return _applyCommand ?? (
					_applyCommand = new RelayCommand(
						param => { Apply(); },
						param => CanApply(out _)));
			}
		}

		private void Apply()
		{
			Name = RenameTempText;
			UpdateFromSelectedFolder();
			OnRequestClose(true);
		}

		/// <summary>
		/// Depth-first search of the whole subtree that stops at the first renaming node; an empty
		/// collection yields false.
		/// </summary>
		private bool IsAnyNodeRenaming(IEnumerable<IBaseNode> nodes)
		{
			foreach (IBaseNode node in nodes)
			{
				if (node.IsRenaming)
					return true;
				if (IsAnyNodeRenaming(node.Children))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The first failing check sets result to its message; result is null only when every check
		/// passes.
		/// </summary>
		private bool CanApply(out string result)
		{
			if (BrowserViewModel.RootNode.SelectedItem is null)
			{
				result = Resources.PleaseSelectAFolder;
				return false;
			}

			// The selection may be a node that isn't a folder, so this cast can be null even when
			// SelectedItem is not.
			TemplateFolderViewModel selectedFolder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
			if (selectedFolder == null)
			{
				result = Resources.PleaseSelectAFolder;
				return false;
			}

			if (!selectedFolder.IsEnabled)
			{
				result = Resources.FolderNoLongerExists;
				return false;
			}

			// ValidateProperty supplies the name's error message through result.
			if (ValidateProperty(nameof(Name), out result) == false)
				return false;

			if (IsAnyNodeRenaming(BrowserViewModel.RootNode.Children))
			{
				result = Resources.CannotExportWhilePerformingARename;
				return false;
			}

			result = null;
			return true;
		}

		private void Cancel()
		{
			OnRequestClose(false);
		}

		private bool CanCreateNewFolder()
		{
			// A null selection, or one that isn't an ExplorerBaseNode, fails the pattern match and
			// disables the command.
			return BrowserViewModel.RootNode.SelectedItem is ExplorerBaseNode node && node.CanCreateFolder();
		}

		private void CreateNewFolder()
		{
			ExplorerBaseNode selectedNode = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;
			if (selectedNode != null && selectedNode.CanCreateFolder())
			{
				selectedNode.CreateNewFolder();
			}
		}

		private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Name))
				OnPropertyChanged(() => ApplyCommand);
		}

		private void FolderNodePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(BaseNode.RenameTempText))
			{
				UpdateFromSelectedFolder();
				// An empty property name tells bindings that every property may have changed.
				OnPropertyChanged(string.Empty);
			}
		}

		private void UpdateFromSelectedFolder()
		{
			TemplateFolderViewModel selectedFolder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
			// With no folder selected, the first top-level folder is used; First throws if the
			// root has no folder children.
			if (selectedFolder == null)
				selectedFolder = BrowserViewModel.RootNode.Children.OfType<TemplateFolderViewModel>().First();
			LibraryPath = selectedFolder.Model.LibraryFolder.FullFolderPath;
			FolderPath = selectedFolder.Model.RelativePath;
			UpdateModel();
			OnPropertyChanged(() => IsRenameValid);
			OnPropertyChanged(() => RenameTempText);
		}
	}
}
