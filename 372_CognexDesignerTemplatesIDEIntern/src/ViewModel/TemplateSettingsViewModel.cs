/*
 * Keeps an editable list of template library folders for a settings page, with the default
 * template folder first and added folders after it. The add and remove commands edit the list.
 * Cancel reloads the list from the model through RefreshFromModel. Apply writes every entry after
 * the first into the model's AdditionalLibraryLocations, so the default folder is never stored,
 * and RemoveLibraryCommand keeps it at index 0 to match that skip.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.States;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using System.Windows.Input;
using Cognex.Designer.IDE;
using Cognex.Designer.Templates.IDE.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Composition;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
	[Export(typeof(TemplateSettingsViewModel))]
	internal class TemplateSettingsViewModel : ViewModelBase<TemplateSettings>, IApplyCancelCommands
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(TemplateSettingsViewModel));

		#region private fields

		private RelayCommand _addLibraryCommand;
		private RelayCommand _applyCommand;
		private RelayCommand _cancelCommand;
		private RelayCommand<DirectoryInfo> _removeLibraryCommand;
		private DirectoryInfo _selectedItem;
		private ObservableCollection<DirectoryInfo> _libraries;

		#endregion

		#region Constructor

		/// <summary>
		/// Starts with only the default folder; the model's entries arrive when RefreshFromModel
		/// runs.
		/// </summary>
		public TemplateSettingsViewModel()
		{
			Libraries = new ObservableCollection<DirectoryInfo>();

			Libraries.Add(new DirectoryInfo(Template.DefaultTemplateFolder));
		}

		#endregion

		#region Public Properties

		public ICommand AddLibraryCommand
		{
			get { return _addLibraryCommand ?? (_addLibraryCommand = new RelayCommand(AddLibrary)); }
		}

		public ObservableCollection<DirectoryInfo> Libraries
		{
			get { return _libraries; }
			private set { _libraries = value; }
		}

		public ICommand RemoveLibraryCommand
		{
			get
			{
				// Created once and cached. The can-execute check blocks null and the default
				// folder by full path, since UpdateModel assumes that folder stays at index 0.
				if (_removeLibraryCommand == null)
					_removeLibraryCommand = new RelayCommand<DirectoryInfo>(RemoveLibrary,
						(di) => di != null && di.FullName != (Template.DefaultTemplateFolder));

				return _removeLibraryCommand;
			}
		}

		public DirectoryInfo SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				_selectedItem = value;
				OnPropertyChanged("SelectedItem");
			}
		}

		#endregion

		#region IApplyCancelCommands


		public ICommand ApplyCommand
		{
			// Apply is enabled only while HasError is false, and ValidateProperty below always
			// reports valid.
			get { return _applyCommand ?? (_applyCommand = new RelayCommand(Apply, (_) => !HasError)); }
		}

		public ICommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel)); }
		}

		#endregion

		private void AddLibrary(object _)
		{
			using (CommonOpenFileDialog folderPicker = new CommonOpenFileDialog() { IsFolderPicker = true })
			{
				var result = folderPicker.ShowDialog();

				if(result != CommonFileDialogResult.Ok)
					return;

				var newDirectory = new DirectoryInfo(folderPicker.FileName);

				// A path already listed is selected instead of being added twice. The match is an
				// exact, case-sensitive string comparison of full paths.
				var removeDirectory = Libraries.FirstOrDefault(d => d.FullName == newDirectory.FullName);

				if (removeDirectory != null)
				{
					SelectedItem = removeDirectory;
					return;
				}

				// A folder at any depth below a listed folder is refused; parents of listed
				// folders are accepted. A drive root has no Parent and skips this check.
				if(newDirectory.Parent != null && Libraries.Any(l => IsBelow(newDirectory, l)))
				{
					MessageBoxHelper.ShowError(Resources.YouCantSelectADirectoryThatIsASubDirectoryOfAn, Resources.NotAValidDirectory);
					return;
				}

				Libraries.Add(newDirectory);
			}
		}

		/// <summary>
		/// Walks up from the directory's parent to the root. For example, C:\a\b\c against library
		/// C:\a checks C:\a\b, then C:\a, and returns true. The directory itself is never compared,
		/// so equal paths return false.
		/// </summary>
		private static bool IsBelow(DirectoryInfo directory, DirectoryInfo library)
		{
			for (var parent = directory.Parent; parent != null; parent = parent.Parent)
			{
				if (parent.FullName.Equals(library.FullName))
					return true;
			}
			return false;
		}

		private void RemoveLibrary(DirectoryInfo selected)
		{
			// Matches by full path. If nothing matches, null is passed to Remove, which leaves the
			// list unchanged.
			Libraries.Remove(Libraries.FirstOrDefault(l => l.FullName == selected.FullName));
		}

		private void Apply(object _)
		{
			UpdateModel(true);
		}

		private void Cancel(object _)
		{
			RefreshFromModel();
		}

		protected override bool ValidateProperty(string propertyName, out string errorMessage)
		{
			errorMessage = null;

			return true;
		}

		#region IViewModel

		public override void RefreshFromModel()
		{
			// The list is rebuilt with the default folder first, so index 0 is what UpdateModel
			// skips.
			Libraries.Clear();
			Libraries.Add(new DirectoryInfo(Template.DefaultTemplateFolder));

			var locations = Model.AdditionalLibraryLocations;

			for (int i = 0; i < locations.Length; i++)
			{
				string path = locations[i];

				Libraries.Add(new DirectoryInfo(path));
			}
		}

		public override TemplateSettings UpdateModel(bool updateOrCreate = true)
		{
			// Model must be set before Apply runs; the updateOrCreate argument is not used.
			if (Model == null)
				throw new NullReferenceException("Can't update null template settings");

			var model = Model;
			// Writes into the existing model object and returns it. For example, the list
			// [default, D:\x] stores ["D:\x"].
			model.AdditionalLibraryLocations = Libraries.Skip(1).Select(l => l.FullName).ToArray();

			return model;
		}

		#endregion
	}
}
