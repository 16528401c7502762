/*
 * Backs the performance profiler settings dialog by building a name-sorted, selectable list of
 * every Task in the register and a profiler name that sets an output folder under the public user
 * data folder, validating both. Two commands copy the selected task handle names to the profiler
 * launcher and profile either a deployed application or test mode. Both commands are disabled
 * while any property error exists.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	internal class PerformanceProfilerSettingsViewModel : NotifyObject
	{
		/// <summary>
		/// Wraps one Task for a check list, showing its Name and using its Handle name as the
		/// identifier passed to the launcher.
		/// </summary>
		public class TaskSelectViewModel : NotifyObject
		{
			private bool _isSelected;

			public string DisplayName => _displayName;

			private readonly string _displayName;

			public string FullName => _fullname;

			private readonly string _fullname;

			public bool IsSelected
			{
				get
				{
					return _isSelected;
				}
				set
				{
					SetBackingField(ref _isSelected, value, "IsSelected");
				}
			}

			public TaskSelectViewModel(Task task)
				: base()
			{
				_displayName = task.Name;
				_fullname = task.Handle.Name;
			}
		}

		private readonly IApplicationFolders _applicationFolders;

		private string _profilerName;

		public ICommand ProfileDeployedAppCommand => _profileDeployedAppCommand;

		private readonly ICommand _profileDeployedAppCommand;

		public ICommand ProfileInTestModeCommand => _profileInTestModeCommand;

		private readonly ICommand _profileInTestModeCommand;

		public string ProfilerName
		{
			get
			{
				return _profilerName;
			}
			set
			{
				// Validation and the RootOutputDirectory notification run only when
				// SetBackingField reports a change; a blank name is an error, otherwise the
				// combined output path is checked as a local folder path.
				if (SetBackingField(ref _profilerName, value, "ProfilerName"))
				{
					if (string.IsNullOrWhiteSpace(_profilerName))
					{
						SetPropertyError(Resources.MustEnterName, "ProfilerName");
					}
					else
					{
						if (FileHelper.ValidateLocalFolderPath(RootOutputDirectory, out var msg))
						{
							ClearPropertyError("ProfilerName");
						}
						else
						{
							SetPropertyError(msg, "ProfilerName");
						}
					}
					// RootOutputDirectory is derived from ProfilerName, so bindings must re-read
					// it; for the name MyProject it becomes the public user data folder plus
					// PerformanceProfiler\MyProject.
					OnPropertyChanged("RootOutputDirectory");
				}
			}
		}

		public string RootOutputDirectory => Path.Combine(_applicationFolders.GetPublicUserDataFolder(), "PerformanceProfiler", ProfilerName);

		public string[] TargetNames
		{
			get
			{
				IEnumerable<TaskSelectViewModel> collection = from vm in TaskList
															  where vm.IsSelected
															  select vm;
				// Names keep the display-name order of TaskList.
				return collection.Select((TaskSelectViewModel vm) => vm.FullName).ToArray();
			}
		}

		public IEnumerable<TaskSelectViewModel> TaskList => _tasks;

		private readonly IEnumerable<TaskSelectViewModel> _tasks;

		public PerformanceProfilerSettingsViewModel(IApplicationFolders applicationFolders, IRegister register, IProfilerLauncher profilerLauncher, IGeneralProjectSettings generalProjectSettings, IWindowManager windowManager)
		{
			_applicationFolders = applicationFolders;
			ErrorsChanged += PerformanceProfilerSettingsViewModel_ErrorsChanged;
			Task[] tasks = register.FindComponents<Task>();
			// ToList builds the wrappers once, so selection state and attached handlers persist; a
			// lazy query would make new wrappers on each enumeration.
			_tasks = (from task in tasks
					  select new TaskSelectViewModel(task) into task
					  orderby task.DisplayName
					  select task).ToList();
			ProfilerName = generalProjectSettings.Settings.ProjectName;
			foreach (TaskSelectViewModel vm in _tasks)
			{
				// The handler is attached before IsSelected is restored from the launcher's last
				// targets, so restoring runs the at-least-one-task check.
				vm.PropertyChanged += TaskSelectViewModel_PropertyChanged;
				vm.IsSelected = profilerLauncher.TargetNames.Contains(vm.FullName);
			}
			_profileDeployedAppCommand = new RelayCommand(delegate
			{
				// Pushing the selection to the launcher before each run also makes it the
				// selection restored the next time this view model is built.
				profilerLauncher.TargetNames = TargetNames;
				// When the deployed-application attempt returns false, ProfilerWindow is shown as
				// a dialog bound to this view model.
				if (!profilerLauncher.TryProfileDeployedApplication(RootOutputDirectory))
				{
					ProfilerWindow obj = new ProfilerWindow
					{
						DataContext = this
					};
					windowManager.ShowCenteredDialog(obj);
				}
			}, (object _) => !HasErrors);
			_profileInTestModeCommand = new RelayCommand(delegate
			{
				profilerLauncher.TargetNames = TargetNames;
				profilerLauncher.ProfileTestMode(RootOutputDirectory);
			}, (object _) => !HasErrors);
		}

		private void PerformanceProfilerSettingsViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			// Each command's can-execute test reads HasErrors, so both command properties are
			// re-announced whenever the error set changes.
			OnPropertyChanged("ProfileDeployedAppCommand");
			OnPropertyChanged("ProfileInTestModeCommand");
		}

		private void TaskSelectViewModel_PropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName != nameof(TaskSelectViewModel.IsSelected))
			{
				return;
			}
			if (!ValidateTargetItems(out string msg))
			{
				SetPropertyError(msg, "TargetNames");
			}
			else
			{
				ClearPropertyError("TargetNames");
			}
		}

		private bool ValidateTargetItems(out string msg)
		{
			msg = null;
			// One selected task is enough; an empty task list always fails.
			if (TaskList.Any((TaskSelectViewModel t) => t.IsSelected))
			{
				return true;
			}
			msg = Resources.AtleastOneTaskMustBeSelected;
			return false;
		}
	}
}
