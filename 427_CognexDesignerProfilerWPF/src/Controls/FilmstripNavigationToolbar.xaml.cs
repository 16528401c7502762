/*
 * Wires four navigation buttons to the filmstrip's profile collection, runs a settings dialog that
 * copies recording settings between the recording model and the view model, and imports recorded
 * profiles from an FTP or local folder. The navigation commands are built once and only their
 * Source is rebound when the DataContext changes. The settings handler loads model values into the
 * view model, shows the dialog on that same view model, and writes back only when the dialog
 * returns true. Import runs inside a waiting dialog whose Closed event reports the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.EZ.Common;
using Cognex.Designer.EZ.Platform;
using Cognex.Designer.EZ.WPF.Commands;
using Cognex.Designer.EZ.WPF.View;
using Cognex.Designer.Profiler.Models.ProfileRecording;
using Cognex.Designer.Profiler.Models.ProfilerServices.ProfileRecordingServices;
using Cognex.Designer.Profiler.ViewModels.FilmStrip;
using Cognex.Designer.Profiler.WPF.RecordedProfiles;
using Cognex.Designer.Profiler.WPF.Resources.Strings;
using Cognex.Designer.Profiler.WPF.FilteredFolderSelector;
using Cognex.Designer.Profiler.WPF.FilteredFolderSelector.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;


namespace Cognex.Designer.Profiler.WPF.Controls
{
    public partial class FilmstripNavigationToolbar
    {
        /// <summary>
        /// Put into the view model when the model's directory is blank, and filtered out on save so
        /// this text never reaches the model.
        /// </summary>
        private const string DEFAULT_PROFILE_RECORDING_DIRECTORY = "<default recording directory>";

        private readonly IWindowManager _windowManager;

        public FilmstripNavigationToolbar()
        {
            // Resolved once and reused by both the settings dialog and the import waiting dialog.
            _windowManager = Locator.Current.GetInstance<IWindowManager>();
            InitializeComponent();

            // These commands have no Source until OnDataContextChanged assigns one, so they stay
            // unbound until a data context arrives.
            _btnFirst.Command = new MoveCurrentToFirstCommand();
            _btnPrevious.Command = new MoveCurrentToPreviousCommand();
            _btnNext.Command = new MoveCurrentToNextCommand();
            _btnLast.Command = new MoveCurrentToLastCommand();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaching from the old collection first means a new context that is not a
            // FilmstripViewModel leaves the commands with a null Source rather than the stale one.
            if (e.OldValue != null)
            {
                ((NavigationCommandBase)_btnFirst.Command).Source = null;
                ((NavigationCommandBase)_btnPrevious.Command).Source = null;
                ((NavigationCommandBase)_btnNext.Command).Source = null;
                ((NavigationCommandBase)_btnLast.Command).Source = null;
            }

            if (e.NewValue == null)
                return;

            // A context of any other type yields null here, which is assigned as the Source below.
            var profiles = (e.NewValue as FilmstripViewModel)?.Profiles;

            ((NavigationCommandBase)_btnFirst.Command).Source = profiles;
            ((NavigationCommandBase)_btnPrevious.Command).Source = profiles;
            ((NavigationCommandBase)_btnNext.Command).Source = profiles;
            ((NavigationCommandBase)_btnLast.Command).Source = profiles;
        }

        private void filmstripSettings_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new FilmstripConfigDialog();
            var vm = DataContext as FilmstripViewModel;

            // Captured before the dialog because the dialog edits this same view model directly,
            // so these are the values restored on cancel.
            var playbackSpeed = vm?.PlaybackSpeed;
            var enableLoopPlayback = vm?.LoopPlayback;

            if (vm != null)
            {
                var recordingModel = Locator.Current.GetInstance<IProfilerProfileRecordingModel>();
                vm.ProfileRecordingMaxProfilesNum = recordingModel.ProfileRecordingMaxProfilesNum;
                vm.ProfileRecordingDevice = recordingModel.ProfileRecordingDevice;

                var recordingDirectory = recordingModel.ProfileRecordingDirectory;
                // IsNullOrWhiteSpace already covers null and empty, so null, "" and "   " all map
                // to the default text.
                vm.ProfileRecordingDirectory = string.IsNullOrEmpty(recordingDirectory) || string.IsNullOrWhiteSpace(recordingDirectory)
                                                   ? DEFAULT_PROFILE_RECORDING_DIRECTORY
                                                   : recordingDirectory;
                vm.ParseProfileRecordingCondition(recordingModel.ProfileRecordingCondition);
                vm.ProfileRecordingEnabled = recordingModel.ProfileRecordingEnabled;
            }

            // Sharing the DataContext makes dialog edits land live on the view model, which is why
            // cancel must undo them.
            dlg.DataContext = DataContext;

            var configSaved = _windowManager.ShowCenteredDialog(dlg);

            // Both false and null count as cancel; only playback speed and looping are restored,
            // and the edited recording fields are not copied to the model, which reloads them next
            // time the dialog opens.
            if (configSaved != true)
            {
                if (vm != null)
                {
                    vm.PlaybackSpeed = playbackSpeed.Value;
                    vm.LoopPlayback = enableLoopPlayback.Value;
                }

                return;
            }

            if (vm != null)
            {
                var recordingModel = Locator.Current.GetInstance<IProfilerProfileRecordingModel>();
                recordingModel.ProfileRecordingMaxProfilesNum = vm.ProfileRecordingMaxProfilesNum;
                recordingModel.ProfileRecordingDevice = vm.ProfileRecordingDevice;

                // After trimming, a blank value or the default text leaves the model's existing
                // directory unchanged.
                var recordingDirectory = vm.ProfileRecordingDirectory.Trim();
                if (!string.IsNullOrEmpty(recordingDirectory) && !string.IsNullOrWhiteSpace(recordingDirectory)
                    && recordingDirectory != DEFAULT_PROFILE_RECORDING_DIRECTORY)
                    recordingModel.ProfileRecordingDirectory = recordingDirectory;

                // The view model turns its edited fields back into a condition value, the reverse
                // of the parse done before the dialog opened.
                recordingModel.ProfileRecordingCondition = vm.GetProfileRecordingCondition();
                recordingModel.ProfileRecordingEnabled = vm.ProfileRecordingEnabled;
            }
        }

        private void ImportProfilesFromPathButton_Click(object sender, RoutedEventArgs e)
        {
            var selectRecordedProfilesViewModel = new SelectRecordedProfilesViewModel();
            // Only FTP folders are deleted, through the recording service; file-scheme folders are
            // ignored, and nothing happens unless the registered filmstrip is a
            // FilmstripViewModel.
            selectRecordedProfilesViewModel.DeleteFolderFunc = selectedFolder =>
            {
                if (selectedFolder == null)
                    return;

                if (!(Locator.Current.GetInstance<IFilmstripViewModel>() is FilmstripViewModel))
                    return;

                if (selectedFolder.FullPath.Scheme == Uri.UriSchemeFtp)
                {
                    var profileRecordingService = Locator.Current.GetInstance<IProfilerRecordingService>();
                    if (profileRecordingService != null)
                    {
                        profileRecordingService.DeleteProfilesFromController(selectedFolder.FullPath.ToString());
                    }
                }
            };

            var dialogResult = ViewDialog.ShowDialog(selectRecordedProfilesViewModel);
            if (dialogResult != true)
                return;

            // -1 marks that no import ran; the result handler treats every value up to zero as
            // failure, so an early return or an unsupported scheme shows the warning.
            var importedProfiles = -1;

            // Runs when the waiting dialog closes and reads the count written by the task through
            // the closure; for example a result of 12 shows the success message formatted with 12.
            void OnProfilesImportTaskAction(object o, EventArgs args)
            {
                if (importedProfiles > 0)
                {
                    SystemDialogService.Current.ShowMessage(
                        MessageBoxIcon.Information,
                        Filmstrip.FilmStrip_ImportRecordedProfilesFromControllerResultSuccessTitle,
                        string.Format(Filmstrip.FilmStrip_ImportRecordedProfilesFromControllerResultSuccess, importedProfiles));
                }
                else
                {
                    SystemDialogService.Current.ShowMessage(
                        MessageBoxIcon.Warning,
                        Filmstrip.FilmStrip_ImportRecordedProfilesFromControllerResultFailedTitle,
                        Filmstrip.FilmStrip_ImportRecordedProfilesFromControllerResultFailed);
                }
            }

            var waitingDialog = new WaitingDialog
            {
                TaskToExecute = () =>
                {
                    var filmStrip = Locator.Current.GetInstance<IFilmstripViewModel>() as FilmstripViewModel;
                    if (filmStrip == null)
                        return;

                    // The selection dialog returned true, so SelectedFolder is used without a null
                    // check.
                    var folderPath = selectRecordedProfilesViewModel.SelectedFolder.FullPath;

                    if (folderPath.Scheme == Uri.UriSchemeFtp)
                    {
                        importedProfiles = filmStrip.ImportRecordedProfilesFromController(folderPath.ToString());
                    }
                    else if (folderPath.Scheme == Uri.UriSchemeFile)
                    {
                        List<FileInfo> files = FileSearch.GetFiles(folderPath.LocalPath);
                        // If the file list is null, the null-conditional chain passes null rather
                        // than an empty list to the import.
                        importedProfiles = filmStrip.ImportRecordedProfilesFromLocalMachine(files?.Select(fi => fi.FullName).ToList());
                    }
                }
            };

            // Subscribed before showing the dialog so the result message appears once the import
            // task finishes and the dialog closes.
            waitingDialog.Closed += OnProfilesImportTaskAction;
            _windowManager.ShowCenteredDialog(waitingDialog);
        }
    }

}
