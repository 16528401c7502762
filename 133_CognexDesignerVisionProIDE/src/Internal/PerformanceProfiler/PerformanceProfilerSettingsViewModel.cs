/*
 * Holds the settings for a profiling run: a profiler name that forms the report output folder, and
 * an alphabetically sorted list of tasks the user picks as targets. The constructor builds two
 * commands that copy the selected task names into the launcher. One tries to profile a deployed
 * application and shows a ProfilerWindow dialog bound to this view model when that attempt returns
 * false. The other profiles in test mode. Both commands are enabled only while HasErrors is false,
 * and changing the name or a task's selection re-runs the matching validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // a namespace Resources would hide it
    internal class PerformanceProfilerSettingsViewModel : NotifyObject
    {
        private readonly IApplicationFolders _applicationFolders;
        private string _profilerName;
        private readonly ICommand _profileDeployedAppCommand;
        private readonly ICommand _profileInTestModeCommand;
        /// <summary>
        /// Materialised with ToList so the handlers attached in the constructor stay on the same
        /// item instances that later reads of TaskList return.
        /// </summary>
        private readonly IEnumerable<TaskSelectViewModel> _taskList;

        /// <summary>
        /// One selectable row per task: DisplayName is the task's Name shown to the user, while
        /// FullName is its handle name, the value passed to the launcher.
        /// </summary>
        public class TaskSelectViewModel : NotifyObject
        {
            public TaskSelectViewModel(Cognex.Designer.Sequences.Internal.Task task)
            {
                DisplayName = task.Name;
                FullName = task.Handle.Name;
            }

            private bool _isSelected;

            public string DisplayName { get; }

            public string FullName { get; }

            public bool IsSelected
            {
                get => _isSelected;
                set => SetBackingField(ref _isSelected, value, nameof(IsSelected));
            }
        }

        public PerformanceProfilerSettingsViewModel(IApplicationFolders applicationFolders, IRegister register,
                                                    IProfilerLauncher profilerLauncher,
                                                    IGeneralProjectSettings generalProjectSettings,
                                                    IWindowManager windowManager)
        {
            _applicationFolders = applicationFolders;
            // Subscribed before ProfilerName is assigned below, so an error raised by that first
            // assignment already notifies HasErrors.
            ErrorsChanged += Self_ErrorsChanged;

            _profileDeployedAppCommand = new RelayCommand(o =>
            {
                profilerLauncher.TargetNames = TargetNames;
                // When this returns false, the settings dialog opens modally with this view model
                // as its data context.
                if (!profilerLauncher.TryProfileDeployedApplication(RootOutputDirectory))
                {
                    var profilerWindow = new ProfilerWindow
                                         {
                                             DataContext = this
                                         };
                    windowManager.ShowCenteredDialog(profilerWindow);
                }
            }, o => !HasErrors);

            _profileInTestModeCommand = new RelayCommand(o =>
            {
                profilerLauncher.TargetNames = TargetNames;
                profilerLauncher.ProfileTestMode(RootOutputDirectory);
            }, o => !HasErrors);

            // Assigning through the setter validates the project name and the resulting output
            // path straight away.
            ProfilerName = generalProjectSettings.Settings.ProjectName;
            _taskList    = register.FindComponents<Cognex.Designer.Sequences.Internal.Task>().Select(task => new TaskSelectViewModel(task)).OrderBy(task => task.DisplayName).ToList();

            foreach (var t in TaskList)
            {
                // The handler is attached before IsSelected is set, so restoring a selection from
                // the launcher's current TargetNames goes through the same validation as a user
                // click.
                t.PropertyChanged += Task_PropertyChanged;
                t.IsSelected = profilerLauncher.TargetNames.Contains(t.FullName);
            }
        }

        public ICommand ProfileDeployedAppCommand => _profileDeployedAppCommand;

        public ICommand ProfileInTestModeCommand => _profileInTestModeCommand;

        public string ProfilerName
        {
            get => _profilerName;

            set
            {
                if (SetBackingField(ref _profilerName,
                    value,
                    nameof(ProfilerName)))
                {
                    // An empty or blank name is reported first; otherwise the whole output path is
                    // checked as a local folder, and that check's message is stored against
                    // ProfilerName.
                    if (string.IsNullOrWhiteSpace(_profilerName))
                    {
                        SetPropertyError(Resources.MustEnterName, nameof(ProfilerName));
                    }
                    else if (FileHelper.ValidateLocalFolderPath(RootOutputDirectory, out var error))
                    {
                        ClearPropertyError(nameof(ProfilerName));
                    }
                    else
                    {
                        SetPropertyError(error, nameof(ProfilerName));
                    }

                    // RootOutputDirectory is derived from ProfilerName and has no setter of its
                    // own, so bindings need this separate notification.
                    OnPropertyChanged(nameof(RootOutputDirectory));
                }
            }
        }

        /// <summary>
        /// The name is appended after the trailing separator, so public folder C:\Data and name
        /// Line1 give C:\Data\PerformanceReports\Line1.
        /// </summary>
        public string RootOutputDirectory =>
            Path.Combine(_applicationFolders.GetPublicUserDataFolder(), @"PerformanceReports\") + ProfilerName;

        /// <summary>
        /// Full names of all names to log.
        /// </summary>
        public string[] TargetNames =>
            TaskList.Where(vm => vm.IsSelected).Select(vm => vm.FullName).ToArray();

        public IEnumerable<TaskSelectViewModel> TaskList => _taskList;

        private void Self_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            OnPropertyChanged(nameof(HasErrors));
            // Lets bindings showing errors on TargetNames re-query them.
            OnPropertyChanged(nameof(TargetNames));
        }

        /// <summary>
        /// Only selection changes matter, and the error is stored against TargetNames because that
        /// is the value the commands send.
        /// </summary>
        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TaskSelectViewModel.IsSelected))
            {
                if (!Validate(out var error))
                {
                    SetPropertyError(error, nameof(TargetNames));
                }
                else
                {
                    ClearPropertyError(nameof(TargetNames));
                }
            }
        }
        
        /// <summary>
        /// Valid only when at least one task is selected, so an empty task list always fails.
        /// </summary>
        private bool Validate(out string error)
        {
            error = null;

            if (TaskList.Any(t => t.IsSelected)) return true;

            error = Resources.AtleastOneTaskMustBeSelected;

            return false;
        }
    }
}
