/*
 * View model for a dialog that names a new template and chooses the folder it is saved in. The
 * constructor builds a browser that shows enabled folders only. It listens weakly to the browser's
 * root node and sets the library and folder paths from the selected folder. When the selection
 * changes, those paths are set again and Name is re-raised, and edits to RenameTempText re-raise
 * ApplyCommand. Apply asks before overwriting, copies RenameTempText into Name, refreshes the
 * folder path and raises RequestClose with true, while Cancel raises it with false.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel;
	using Cognex.Designer.Core.ObjectModel.Events;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.Nodes;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.IDE.Internal.Templating;
	using Cognex.Designer.Templates.IDE.Properties;
	using Cognex.Designer.UI.Utils;
	using Cognex.Designer.Utils.IO.Interfaces;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;

	internal class NewTemplateViewModel : TemplateViewModel, IApplyCancelCommands, IRequestClose
	{
		RelayCommand _newFolderCommand;
		RelayCommand _cancelCommand;
		RelayCommand _applyCommand;

		/****************************************************************************
		 * public constructors section
		 ***************************************************************************/
		public NewTemplateViewModel(Template model, IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager,
			IFileOperations fileOperations) : base(model, modeProvider, register, viewManager)
		{
			this.BrowserViewModel = new TemplateBrowserViewModel(TemplateService.GetInstance(), modeProvider, register, viewManager, fileOperations)
			{
				ShowFoldersOnly = true,
				HideDisabled = true
			};

			// A weak subscription, so the root node does not keep this view model alive. The
			// handler receives every property change of the root and filters for SelectedChild
			// itself.
			WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.BrowserViewModel.RootNode, nameof(INotifyPropertyChanged.PropertyChanged),
				this.OnBrowserViewModelSelectedItemChanged);
			// Must follow the BrowserViewModel assignment because it reads RootNode, so the model
			// has a folder before the dialog is shown.
			this.SetCurrentModelFolderPath();
			PropertyChanged += this.OnPropertyChanged;

			this.IsRenaming = true;
		}

		/**
		 * public properties section
		 */
		public TemplateBrowserViewModel BrowserViewModel { get; set; }

		/// <summary>
		/// Each command is built on first access and cached in its field, so bindings always get
		/// the same instance.
		/// </summary>
		public RelayCommand NewFolderCommand => _newFolderCommand ??= new RelayCommand(this.ExecuteNewFolder, this.CanNewFolderExecute);

		public ICommand CancelCommand => _cancelCommand ??= new RelayCommand(this.CancelNewTemplate);

		public ICommand ApplyCommand => _applyCommand ??= new RelayCommand(this.ApplyNewTemplate, this.CanApplyCancelTemplate);

		/**
		 * private methods section
		 */
		void ApplyNewTemplate()
		{
			// if the template already exists, then prompt to overwrite.
			if (this.IsOverwrite)
			{
				// Answering No returns early, which leaves Name unchanged and keeps the dialog
				// open.
				if (!this.OverwriteExistingItem())
				{
					return;
				}
			}

			// resolve the rename to a save.
			this.Name = this.RenameTempText;
			// Runs again after Name is set, so the model picks up the final name and the folder
			// selected at the moment of applying.
			this.SetCurrentModelFolderPath();

			OnRequestClose(true);
		}

		bool OverwriteExistingItem()
		{
			MessageBoxResult result = MessageBox.Show(Resources.ATemplateWithThisNameAlreadyExists + Environment.NewLine +
				Resources.AreYouSureYouWantToOverwriteIt, Resources.OverwriteExistingTemplate, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
			return result == MessageBoxResult.Yes;
		}

		/// <summary>
		/// Depth-first search of the whole tree that stops at the first node being renamed; an
		/// empty sequence yields false.
		/// </summary>
		bool IsRenamingItem(IEnumerable<IBaseNode> nodes)
		{
			foreach (IBaseNode node in nodes)
			{
				if (node.IsRenaming)
				{
					return true;
				}
				if (this.IsRenamingItem(node.Children))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The checks run in order and the first failure supplies errorText, so with no folder
		/// selected the message is PleaseSelectAFolder even if the name is also invalid. errorText
		/// is null only when the method returns true.
		/// </summary>
		bool CanApplyCancelTemplate(out string errorText)
		{
			var selectedNode = this.BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
			if (selectedNode == null)
			{
				errorText = Resources.PleaseSelectAFolder;
				return false;
			}

			// See if the folder that the new template was saved in still exists.
			if (!selectedNode.IsEnabled)
			{
				errorText = Resources.FolderNoLongerExists;
				return false;
			}

			// Make sure a selected folder exists and has a name.
			if (!this.ValidateProperty(nameof(RenameTempText), out errorText))
			{
				return false;
			}

			// Do not allow people to rename or export until they perform the operation.
			if (this.IsRenamingItem(this.BrowserViewModel.RootNode.Children))
			{
				errorText = Resources.CannotExportWhilePerformingARename;
				return false;
			}

			errorText = null;
			return true;
		}

		void CancelNewTemplate()
		{
			OnRequestClose(false);
		}

		bool CanNewFolderExecute()
		{
			var selectedItem = this.BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;
			return selectedItem != null && selectedItem.CanCreateFolder();
		}

		void ExecuteNewFolder()
		{
			var selectedItem = ((IRootNode)this.BrowserViewModel.RootNode).SelectedItem as ExplorerBaseNode;
			if (selectedItem == null)
			{
				return;
			}

			// Checked again because Execute can be invoked without a prior CanExecute query.
			if (selectedItem.CanCreateFolder())
			{
				selectedItem.CreateNewFolder();
			}
		}

		void OnPropertyChanged(object o, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(RenameTempText))
			{
				// Re-raising ApplyCommand makes bindings re-query whether Apply is allowed after
				// each name edit.
				this.OnPropertyChanged(() => this.ApplyCommand);
			}
		}

		void OnBrowserViewModelSelectedItemChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ITreeNode.SelectedChild))
			{
				// Update of model is protected by SelectedChild.
				this.SetCurrentModelFolderPath();
				// The folder affects the resulting model, so Name is re-announced for the bound
				// view.
				base.OnPropertyChanged(nameof(TemplateViewModel.Name));
			}
		}

		/// <summary>
		/// With nothing selected and root children [file, FolderA, FolderB], FolderA is used. First
		/// throws InvalidOperationException if the root has no folder child.
		/// </summary>
		void SetCurrentModelFolderPath()
		{
			// Look for a selected TemplateFolderViewModel. If one isn't selected, find the first selectable TemplateFolderViewModel.
			var selectableFolder = this.BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
			if (selectableFolder == null)
			{
				// Make sure we pick a viable folder when nothing is selected.
				selectableFolder = this.BrowserViewModel.RootNode.Children.OfType<TemplateFolderViewModel>().First();
			}

			this.LibraryPath = selectableFolder.Model.LibraryFolder.FullFolderPath;
			this.FolderPath = selectableFolder.Model.RelativePath;
			this.UpdateModel();

			// Raised after UpdateModel so validity is judged against the new folder, and the
			// RenameTempText notification in turn re-raises ApplyCommand through
			// OnPropertyChanged.
			this.OnPropertyChanged(() => this.IsRenameValid);
			this.OnPropertyChanged(() => this.RenameTempText);
		}

		public event RequestCloseEventHandler RequestClose;

		protected virtual void OnRequestClose(bool? result)
		{
			// Copying the delegate to a local first means a handler removed concurrently cannot
			// cause a null invocation.
			RequestCloseEventHandler handler = RequestClose;
			handler?.Invoke(this, new RequestCloseEventArgs(result));
		}
		private void ExecuteNewFolder(object obj)
		{
			ExecuteNewFolder();
		}

		private bool CanNewFolderExecute(object obj)
		{
			return CanNewFolderExecute();
		}

		private void CancelNewTemplate(object obj)
		{
			CancelNewTemplate();
		}

		private void ApplyNewTemplate(object obj)
		{
			ApplyNewTemplate();
		}

		private bool CanApplyCancelTemplate(object obj)
		{
			// Command bindings only need the boolean, so the error text is discarded.
			return CanApplyCancelTemplate(out var _);
		}
	}
}
