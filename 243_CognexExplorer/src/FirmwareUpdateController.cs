namespace Cognex.Explorer
{
    using Cognex.Telvaren.Net;
    using Cognex.Common;
    using Cognex.Explorer.Resources;
    using Cognex.Explorer.ServiceModel;
    using Cognex.Extensions;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.ExplorerPlugin;
    using Cognex.InSight.Job.Common;
    using Cognex.Launcher.Sdk;
    using Cognex.Launcher.Sdk.API;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Drives the firmware update dialog through selection, confirmation and update.
    /// </summary>
    internal class FirmwareUpdateController : IDisposable
    {
        /// <summary>
        /// Store the Force Update checkbox value between open/close events.
        /// </summary>
        private static bool sForceUpdateState;

        /// <summary>
        /// Store the Disabling Backup and Restore checkbox between open/close events.
        /// </summary>
        private static bool sDisableBackupAndRestoreState;

        #region Data
        /// <summary>
        /// Display List for UI
        /// </summary>
        private readonly BindingList<FirmwareUpdateWorkingSensorModel> mDisplayList;

        /// <summary>
        /// Firmware Update service.
        /// </summary>
        private readonly IFirmwareUpdateService mFirmwareUpdateService;

        /// <summary>
        /// UI interface for firmware update process.
        /// </summary>
        private readonly IFirmwareUpdateUserInterface mUserInterface;

        /// <summary>
        /// Sensor definitions.
        /// </summary>
        private readonly IInSightEnumeratorModel mDeviceModel;

        /// <summary>
        /// Current Ui state.
        /// </summary>
        private State mUiState;

        /// <summary>
        /// Working, things will happen to the UI.
        /// </summary>
        private bool mWorking;

        /// <summary>
        /// Controls the cancellation of a task.
        /// </summary>
        private CancellationTokenSource mCancelOperation;

        /// <summary>
        /// Explorer User Model to hold credentials.
        /// </summary>
        private readonly IUserModel mUserModel;

        /// <summary>
        /// Only warn report once.
        /// </summary>
        private bool mWarnOnNoRestore;

        /// <summary>
        /// A full list of all files in the selected folder.
        /// </summary>
        private IEnumerable<FirmwareFileModel> mFirmwareFiles;

        /// <summary>
        /// Store off the current sync context.
        /// </summary>
        private SynchronizationContext mSynchronizationContext;

        /// <summary>
        /// Cancellation token for closing the UI object.
        /// </summary>
        private CancellationToken mClosingCancel;

        /// <summary>
        /// The closing registration with the cancellation token source.
        /// </summary>
        private CancellationTokenRegistration mClosingRegistration;
        #endregion //Data

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpdateController"/> class.
        /// </summary>
        /// <param name="updateService">The update service.</param>
        /// <param name="ui">The UI.</param>
        /// <param name="devices">The device enumerator model.</param>
        /// <param name="userModel">User model for credential / password prompts.</param>
        /// <param name="closingCancel">Token that is cancelled when the UI closes.</param>
        public FirmwareUpdateController(IFirmwareUpdateService updateService, IFirmwareUpdateUserInterface ui, IInSightEnumeratorModel devices, IUserModel userModel, CancellationToken closingCancel)
        {
            NewtonsoftAssemblyLoader.RegisterForResolveAssemblyFailure();
            this.mSynchronizationContext = SynchronizationContext.Current;
            this.mUserModel = userModel;
            this.mFirmwareUpdateService = updateService;
            this.mDeviceModel = devices;
            this.mUserInterface = ui;
            this.mClosingCancel = closingCancel;
            this.mDisplayList = new BindingList<FirmwareUpdateWorkingSensorModel>();

            this.mDeviceModel.SensorListChanged += this.DeviceModelOnSensorListChanged;
            // Unhooks the sensor list handler when the UI closes, so later enumerator events no
            // longer reach this controller.
            this.mClosingRegistration = this.mClosingCancel.Register(() => this.mDeviceModel.SensorListChanged -= this.DeviceModelOnSensorListChanged);

            // The initial fill runs with adding allowed. No firmware lookup happens yet, because
            // mFirmwareFiles is still null.
            this.UpdateDisplayList(false);
            this.mUserInterface.SetOptions(sForceUpdateState, sDisableBackupAndRestoreState);
            this.mUserInterface.SetFormTitle(Explorer.FirmwareUpdateController_ReturnToSelection_Select_Vision_Systems_for_Firmware_Update);
        }

        #endregion // Constructor

        #region IDisposable Implementation
        /// <summary>
        /// Handles the disposal of the instance of this class.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Finalize all clean-up code.
        /// </summary>
        ~FirmwareUpdateController()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Clean-up code.
        /// </summary>
        /// <param name="disposing">Whether or not the object is being called in by a dispose
        /// method </param>
        protected void Dispose(bool disposing)
        {
            // Only managed resources are held, so the finalizer path releases nothing.
            if (disposing)
            {
                // Unhooks the closing callback so that a later cancel of the closing token does
                // not reach this instance.
                this.mClosingRegistration.Dispose();
                if (this.mCancelOperation != null)
                {
                    this.mCancelOperation.Dispose();
                    this.mCancelOperation = null;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display list.
        /// </summary>
        public BindingList<FirmwareUpdateWorkingSensorModel> DisplayList
        {
            get { return this.mDisplayList; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Find all firmware files and the version in the selected folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="readProgress">The reader progress.</param>
        public async Task FindAvialableFirmwareAtStartup(string folder, IProgress<double> readProgress)
        {
            // The token source exists only for the duration of the scan. While it is not null,
            // OnCancelPress offers to cancel.
            this.mCancelOperation = new CancellationTokenSource();
            this.mUserInterface.SetText(Explorer.FirmwareUpdateController_FindAvialableFirmware_Searching_for_valid_firmware__this_may_take_some_time_to_determine_for_older_sensors, Explorer.FirmwareUpdateController_FindAvialableFirmware_Update, Explorer.FirmwareUpdateController_FindAvialableFirmware_Cancel);
            await this.Try(async () =>
            {
                this.mFirmwareFiles = await mFirmwareUpdateService.GetAllFirmwareFiles(folder, readProgress, this.mCancelOperation.Token);

                await this.GetAvailableFirmwareForDevice(this.mDisplayList.Select(device => device.InnerModel.Device), this.mCancelOperation.Token);
            });
            this.mUserInterface.SetText(Explorer.FirmwareUpdateController_ReturnToSelection_Check_the_sensors_and_click__Update__to_load_new_firmware_, Explorer.FirmwareUpdateController_FindAvialableFirmware_Update, Explorer.FirmwareUpdateController_FindAvialableFirmware_Close);
            // Reached even when the scan failed or was cancelled, because Try swallows all
            // exceptions.
            this.mCancelOperation.Dispose();
            this.mCancelOperation = null;
            this.mUserInterface.CancelEnable(true);
        }

        /// <summary>
        /// Gets the latest firmware that be installed for each device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <param name="cts">Cancellation token source for operation.</param>
        private async Task GetAvailableFirmwareForDevice(IEnumerable<DeviceModel> devices, CancellationToken cts)
        {
            var progress = new Progress<DeviceModel>(this.UpdateStatus);
            var taskList = this.mFirmwareUpdateService.GetDeviceFirmware(devices, progress, cts, this.mFirmwareFiles, this.mUserModel.NetworkCredential).ToList();

            while (taskList.Any())
            {
                // Results are handled in completion order, so each row refreshes as soon as its
                // own device finishes rather than waiting for the slowest one.
                var firstDone = await Task.WhenAny(taskList);
                taskList.Remove(firstDone);
                // Result does not block here because WhenAny has already returned this task. If
                // the task faulted, Result throws an AggregateException, which ends the loop and
                // is reported by Try.
                var updateModel = firstDone.Result;
                if (updateModel.Device.UpgradeSupported && updateModel.AvailableFirmwareFiles.Count > 0)
                {
                    // Keeps the highest version. On a tie the earlier file wins, because next
                    // replaces agg only when strictly greater. For example, with 5.1, 6.0 and 6.0,
                    // the first 6.0 is chosen. No default is picked when upgrade is unsupported or
                    // no files match.
                    updateModel.SelectedFirmwareFile = updateModel.AvailableFirmwareFiles.Aggregate((agg, next) => next.Version.CompareVersions(agg.Version) > 0 ? next : agg);
                }

                this.UpdateTaskStatusOnCompletion(updateModel, false);
            }
        }

        /// <summary>
        /// Determines whether this instance can close.
        /// </summary>
        /// <param name="formClosing">Whether or not the form is closing.</param>
        /// <returns>True when closing is allowed, false otherwise.</returns>
        public bool CanClose(bool formClosing = false)
        {
            // Closing is refused during confirmation, because the unselected rows are parked in
            // mNotSelectedArray until ReturnToSelection restores them. It is also refused while an
            // operation is running.
            bool canClose = (this.mUiState != State.WaitingForConfirmation && !this.mWorking);
            // The message is shown only for a real form close attempt, not when the caller is only
            // asking.
            if (this.mWorking & formClosing)
            {
                this.mUserInterface.ShowMessageBox(Explorer.FirmwareUpdateSdkDialog_OnFormClosing_Unable_to_close_until_the_current_operation_completes, Explorer.FirmwareUpdateController_Firmware_Update_Caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.None);
            }

            return canClose;
        }

        /// <summary>
        /// Called when cancel is pressed.
        /// </summary>
        public void OnCancelPress()
        {
            if (this.mCancelOperation != null)
            {
                // mCancelOperation is tested again after the modal prompt, because the operation
                // may finish and null it while the box is open.
                if (this.mUserInterface.ShowMessageBox(Explorer.FirmwareUpdateController_OnCancelPress_Are_you_sure_you_want_to_cancel_, Explorer.FirmwareUpdateController_FindAvialableFirmware_Cancel, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.Yes && this.mCancelOperation != null)
                {
                    this.mCancelOperation.Cancel();
                    this.mUserInterface.CancelEnable(false);
                }
            }

            // When nothing is running, Cancel also acts as "go back". This returns to selection
            // from confirmation or from the completed view.
            if (!this.mWorking)
            {
                this.ReturnToSelection();
            }
        }

        /// <summary>
        /// Called when update is pressed.
        /// </summary>
        public async Task OnUpdatePress()
        {
            switch (this.mUiState)
            {
                case State.WaitingForSelection:
                    this.SelectToConfirmation();
                    break;
                case State.WaitingForConfirmation:
                    await this.ConfirmationToUpdateComplete();
                    break;
                case State.WaitingToGoBackToSelection:
                    this.ReturnToSelection();
                    break;
            }
        }

        /// <summary>
        /// Was in confirmation, will be in update complete or cancel.
        /// </summary>
        /// <returns>A completion promise for the async call.</returns>
        private async Task ConfirmationToUpdateComplete()
        {
            var toUpdateList = this.mDisplayList.Where(device => device.Selected).ToList();
            if (this.mUserInterface.NoRestore && !this.mWarnOnNoRestore)
            {
                // show the disable backup and restore warning message
                if (this.mUserInterface.ShowMessageBox(Explorer.FirmwareUpdateController_OnUpdatePress_, Explorer.FirmwareUpdateController_Firmware_Update_Caption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.No)
                {
                    return; // dialog says not to do the update, so bail
                }

                this.mWarnOnNoRestore = true;
            }

            this.mUserInterface.SetText(Explorer.FirmwareUpdateController_ConfirmationToUpdateComplete_Updating_sensors__press_cancel_to_abort_at_the_next_safe_opportunity, Explorer.FirmwareUpdateController_ConfirmationToUpdateComplete_Updating___, Explorer.FirmwareUpdateController_FindAvialableFirmware_Cancel);
            this.mCancelOperation = new CancellationTokenSource();
            await this.UpdateFirmware(toUpdateList, this.mCancelOperation.Token, this.mUserInterface.NoRestore, this.mUserInterface.ForceUpdate);
            this.mCancelOperation.Dispose();
            this.mCancelOperation = null;
            this.mUserInterface.CancelEnable(true);

            // Do not remove devices that had an operation issue.
            toUpdateList.Where(model => model.InnerModel.Device.OperationError == null).ForEach(model => model.Selected = false);

            this.mUserInterface.SetText(Explorer.FirmwareUpdateController_OnUpdatePress_Firmware_update_complete__select_additional_sensors_or_close_, Explorer.FirmwareUpdateController_OnUpdatePress_Go_Back, Explorer.FirmwareUpdateController_FindAvialableFirmware_Close);
            this.mUiState = State.WaitingToGoBackToSelection;
            this.mUserInterface.SetFormCloseVisible(true);
            this.mUserInterface.SetFormTitle(Explorer.FirmwareUpdateController_ConfirmationToUpdateComplete_Firmware_Update_Complete);
        }

        /// <summary>
        /// Moves to confirmation from selection.
        /// </summary>
        private void SelectToConfirmation()
        {
            var now = this.mDisplayList.Where(device => device.Selected).ToList();
            if (!now.Any())
            {
                this.mUserInterface.ShowMessageBox(Explorer.FirmwareUpdateController_OnUpdatePress_There_are_no_sensors_selected_, Explorer.FirmwareUpdateController_Firmware_Update_Caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
                return;
            }

            this.mDisplayList.RaiseListChangedEvents = false;
            // ToArray is what drives the lazy iterator. Without it no rows would be removed. List
            // change events are switched off during the removal so the grid gets one ResetBindings
            // instead of one event per removed row.
            this.mNotSelectedArray = this.PopAndEnumerateNotSelectedDevices().ToArray();
            this.mDisplayList.RaiseListChangedEvents = true;
            this.mDisplayList.ResetBindings();

            // The options are saved to the statics only when moving on to confirmation. The next
            // dialog instance then starts with them through SetOptions.
            sForceUpdateState = this.mUserInterface.ForceUpdate;
            sDisableBackupAndRestoreState = this.mUserInterface.NoRestore;
            this.ClearStatus();
            this.mUserInterface.SetFormTitle(Explorer.FirmwareUpdateController_SelectToConfirmation_Update_Vision_System_Firmware);
            this.mUserInterface.SetFormCloseVisible(false);
            this.mUserInterface.SetText(Explorer.FirmwareUpdateController_OnUpdatePress_Confirm_the_sensors_to_update_, Explorer.FirmwareUpdateController_OnUpdatePress_Confirm_Update, Explorer.FirmwareUpdateController_FindAvialableFirmware_Cancel);
            this.mUserInterface.ShowSensorUpdate();
            this.mUiState = State.WaitingForConfirmation;
        }

        /// <summary>
        /// Holds the rows removed from the display list while confirmation or update is shown. It
        /// is empty in the selection view.
        /// </summary>
        private FirmwareUpdateWorkingSensorModel[] mNotSelectedArray = Arrays<FirmwareUpdateWorkingSensorModel>.Empty;

        /// <summary>
        /// This method removes un-selected devices and returns it to the caller.
        /// </summary>
        /// <returns>Un-selected devices.</returns>
        private IEnumerable<FirmwareUpdateWorkingSensorModel> PopAndEnumerateNotSelectedDevices()
        {
            // Walks from the end so that RemoveAt never shifts a row that has not been visited
            // yet. With rows A, B, C and only B selected, C is removed at index 2, then B is kept,
            // then A is removed at index 0.
            for (var index = this.mDisplayList.Count - 1; index > -1; index--)
            {
                var currentDevice = this.mDisplayList[index];
                if (currentDevice.Selected)
                {
                    continue; // devices that are selected should be left in the list
                }

                // otherwise remove from the list, move it into the list that startup put it into
                this.mDisplayList.RemoveAt(index);
                // Because this is an iterator, a row is removed only when the caller pulls it.
                // Rows come out in reverse display order.
                yield return currentDevice;
            }
        }

        /// <summary>
        /// Try to do something, showing a dialog as needed, if it bombs.
        /// </summary>
        /// <param name="method">The method.</param>
        private async Task Try(Func<Task> method)
        {
            this.WorkingState(true);
            try
            {
                await method();
            }
            catch (Exception ex)
            {
                bool shown = false;
                var earlierException = ex as AggregateException;
                if (earlierException != null)
                {
                    // Cancellations are stripped from the flattened inner exceptions. If only
                    // cancellations were present, shown becomes true and no error box appears.
                    // Otherwise the message is built from the real failures only.
                    var flatInner = earlierException.Flatten().InnerExceptions.ToList();
                    flatInner.RemoveAll(x => x is OperationCanceledException);
                    shown = flatInner.Count == 0;
                    if (!shown)
                    {
                        ex = new AggregateException(flatInner);
                    }
                }

                // A direct cancellation, not wrapped in an AggregateException, is also treated as
                // a quiet cancel.
                if (ex is OperationCanceledException)
                {
                    // if cancelled suppress the exception
                    shown = true;
                }

                if (!shown)
                {
                    this.mUserInterface.ShowMessageBox(Explorer.FirmwareUpdateController_FindAvialableFirmware_ + ex.Message, Explorer.FirmwareUpdateController_Firmware_Update_Caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
            }

            // Reached whether the method succeeded, failed or was cancelled, since every exception
            // is caught above. This means mWorking is always cleared.
            this.WorkingState(false);
        }

        /// <summary>
        /// Handle changes to the sensor list.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="sensorListChangedEventArgs">The <see cref="SensorListChangedEventArgs"/> instance containing the event data.</param>
        private void DeviceModelOnSensorListChanged(object sender, SensorListChangedEventArgs sensorListChangedEventArgs)
        {
            // Sensor list events can arrive on another thread. The work is posted to the context
            // captured in the constructor, so the constructor must run on the UI thread for list
            // and grid access to be on that thread.
            this.mSynchronizationContext.Post(
                state =>
                {
                    try
                    {
                        // Checked again inside the posted callback, because closing may have
                        // happened between the Post and the moment it runs.
                        if (!this.mClosingCancel.IsCancellationRequested)
                        {
                            // Outside the selection view, existing rows are still refreshed but
                            // new sensors are not added, so the confirmed list does not change
                            // during confirmation or update.
                            this.UpdateDisplayList(this.mUiState != State.WaitingForSelection);
                        }
                    }
                    catch (Exception)
                    {
                        // We can't really do anything here if unable to.
                    }
                }, null);
        }

        /// <summary>
        /// Internal callback method for updating firmware.
        /// </summary>
        /// <param name="toUpdateList">Devices to update.</param>
        /// <param name="cts">Cancellation token source.</param>
        /// <param name="dontRestore">Dont restore firmware.</param>
        /// <param name="ignoreErrors">cContinue firmware on error.</param>
        /// <returns>Awaitable Task.</returns>
        private async Task UpdateFirmware(List<FirmwareUpdateWorkingSensorModel> toUpdateList, CancellationToken cts, bool dontRestore = false, bool ignoreErrors = false)
        {
            await this.Try(async () =>
            {
               var progress = new Progress<DeviceModel>(this.UpdateStatus);
               if (!dontRestore)
               {
                    // Every row in the display list gets a new BackupRestoreModel, not only the
                    // selected ones. Here the display list holds only the confirmed devices.
                    this.mDisplayList.ToList().ForEach(m => m.InnerModel.BackupRestore = new BackupRestoreModel());
               }

                toUpdateList.ForEach(updateModel =>
                {
                    // The single force flag drives both AllowStateChange and IgnoreConnectedUsers.
                    updateModel.InnerModel.Device.AllowStateChange = ignoreErrors;
                    updateModel.InnerModel.Device.IgnoreConnectedUsers = ignoreErrors;
                });

                var errors = false;
                var taskList = this.mFirmwareUpdateService.UpdateFirmware(toUpdateList.Select(workingModel => workingModel.InnerModel), progress, cts, this.mUserModel.NetworkCredential, ignoreErrors).ToList();
                while (taskList.Any())
                {
                    var firstDone = await Task.WhenAny(taskList);
                    taskList.Remove(firstDone);
                    this.UpdateTaskStatusOnCompletion(firstDone.Result, true);
                    // Failures are collected across all devices so that one error message covers
                    // the whole batch.
                    errors = errors || (firstDone.Result.Device.OperationError != null);
                }

                this.mDeviceModel.Refresh();
                if (errors)
                {
                    string text = Explorer.FirmwareUpdateController_UpdateFirmware_The_firmware_update_of_one_or_more_vision_systems_has_failed;
                    // The restore note is appended only when backup and restore was enabled for
                    // this run.
                    if (!dontRestore)
                    {
                        text += Explorer.FirmwareUpdateController_UpdateFirmware_;
                    }

                    this.mUserInterface.SetErrorProvider(text);
                }
            });
        }

        /// <summary>
        /// Clear all status values.
        /// </summary>
        private void ClearStatus()
        {
            this.mDisplayList.ToList().ForEach(displayItem =>
            {
                displayItem.ClearStatus();
                this.DisplayList.ResetItem(this.mDisplayList.IndexOf(displayItem));
            });

            this.mUserInterface.SetErrorProvider(string.Empty);
        }

        /// <summary>
        /// Return back to the selection view.
        /// </summary>
        private void ReturnToSelection()
        {
            this.mUiState = State.WaitingForSelection;
            this.mUserInterface.ShowSensorSelection();
            this.mUserInterface.SetFormTitle(Explorer.FirmwareUpdateController_ReturnToSelection_Select_Vision_Systems_for_Firmware_Update);
            this.mUserInterface.SetFormCloseVisible(true);
            this.mUserInterface.SetText(Explorer.FirmwareUpdateController_ReturnToSelection_Check_the_sensors_and_click__Update__to_load_new_firmware_, Explorer.FirmwareUpdateController_FindAvialableFirmware_Update, Explorer.FirmwareUpdateController_FindAvialableFirmware_Close);
            // Puts back the rows that were parked when confirmation began, then clears the parking
            // array so they cannot be added twice.
            this.mDisplayList.AddRange(this.mNotSelectedArray);
            this.mNotSelectedArray = Arrays<FirmwareUpdateWorkingSensorModel>.Empty;
            this.UpdateDisplayList(false);
        }

        /// <summary>
        /// Find the appropriate device in the list.
        /// </summary>
        /// <param name="list">List of devices to search.</param>
        /// <param name="device">Device of interest.</param>
        /// <returns>Working model containing the device.</returns>
        private static FirmwareUpdateWorkingSensorModel FindDevice(IEnumerable<FirmwareUpdateWorkingSensorModel> list, DeviceModel device)
        {
            // Devices are matched by numeric MAC address, not by host name or IP, so a renamed or
            // readdressed camera still maps to its row. Returns null when there is no match.
            return list.FirstOrDefault(model => model.InnerModel.Device.MacAddressLong == device.MacAddressLong);
        }

        /// <summary>
        /// Update the list after the task is done.
        /// </summary>
        /// <param name="task">Task which completed.</param>
        /// <param name="firmwareUpdateComplete">When true, the firmware upload is complete. This is false when first finding firmware.</param>
        private void UpdateTaskStatusOnCompletion(FirmwareUpdateModel task, bool firmwareUpdateComplete)
        {
            if (!this.mClosingCancel.IsCancellationRequested)
            {
                var existingItem = FindDevice(this.mDisplayList, task.Device);
                if (existingItem != null)
                {
                    // Marking the row complete makes UpdateStatus ignore any progress reports that
                    // arrive late for this device.
                    existingItem.FirmwareUpdateComplete = firmwareUpdateComplete;
                    existingItem.InnerModel.Copy(task);
                    // Forced to 100 so a finished row never shows partial progress, even if the
                    // last progress report was lower.
                    existingItem.InnerModel.Device.OperationProgress = 100;
                    this.DisplayList.ResetItem(this.mDisplayList.IndexOf(existingItem));
                }
                else
                {
                    // Devices parked during confirmation have no grid row, but they still take the
                    // result so the data is current when they return.
                    existingItem = FindDevice(this.mNotSelectedArray, task.Device);
                    if (existingItem != null)
                    {
                        existingItem.InnerModel.Copy(task);
                    }
                }
            }
        }

        /// <summary>
        /// Update our watched list of devices.
        /// </summary>
        /// <param name="device">Device with new status information.</param>
        private void UpdateStatus(DeviceModel device)
        {
            if (!this.mClosingCancel.IsCancellationRequested)
            {
                var existingItem = FindDevice(this.mDisplayList, device);
                if (existingItem != null)
                {
                    // Skips status updates after completion, so a late progress report cannot
                    // overwrite the final result.
                    if (!existingItem.FirmwareUpdateComplete)
                    {
                        existingItem.CopyStatus(device);
                        this.DisplayList.ResetItem(this.mDisplayList.IndexOf(existingItem));
                    }
                }
                else
                {
                    existingItem = FindDevice(this.mNotSelectedArray, device);
                    if (existingItem != null)
                    {
                        existingItem.CopyStatus(device);
                    }
                }
            }
        }

        /// <summary>
        /// Change the UI state to working or not.
        /// </summary>
        /// <param name="working">Whether or not the UI should be in a working state.</param>
        private void WorkingState(bool working)
        {
            this.mWorking = working;
            this.mUserInterface.UpdateEnableState(!working);
        }

        /// <summary>
        /// Update the backing list display list with the latest sensor information.
        /// </summary>
        /// <param name="dontAdd">True when new devices should not be added false when new devices should be added.</param>
        private async void UpdateDisplayList(bool dontAdd)
        {
            // handle devices already in the list
            this.mDisplayList.ForEach(displaySensor =>
            {
                // Sensors without network settings cannot be matched by MAC and are skipped.
                var deviceData = this.mDeviceModel.InSights.FirstOrDefault(s => s.NetworkSettings != null && s.NetworkSettings.MacId.MacIdStringToLong() == displaySensor.InnerModel.Device.MacAddressLong);
                if (deviceData != null)
                {
                    displaySensor.CurrentVersion = deviceData.InSightVersion;
                    displaySensor.InnerModel.Device.Version = deviceData.StdVersion;
                    // Rows created while a sensor was in fail-safe mode copy its identity fields
                    // again on each refresh. WasInFailSafe is taken from the sensor, so the
                    // copying stops once the sensor has left fail-safe mode.
                    if (displaySensor.WasInFailSafe)
                    {
                        // update any fields needing it from the failsafe state to the real sensor
                        displaySensor.ModelImage = deviceData.Images.SmallImage;
                        displaySensor.ModelType = deviceData.Model;
                        displaySensor.InnerModel.Device.HostName = deviceData.Name;
                        displaySensor.Device = deviceData;
                        displaySensor.WasInFailSafe = deviceData.IsInFailSafeMode;
                        this.mDisplayList.ResetItem(this.mDisplayList.IndexOf(displaySensor));
                    }
                }
            });

            if (!dontAdd)
            {
                // add new devices to the list if any exist
                var newDevicesFound = this.mDeviceModel.InSights.Where(sensor => !sensor.IsHostTableEntry && !sensor.IsEmulator && sensor.NetworkSettings != null && this.mDisplayList.All(displaySensor => sensor.NetworkSettings.MacId.MacIdStringToLong() != displaySensor.InnerModel.Device.MacAddressLong)).ToList();
                if (newDevicesFound.Any())
                {
                    // CreateModel returns null for a sensor it cannot build, for example when the
                    // IP address cannot be parsed. Such sensors are dropped.
                    var list = newDevicesFound.Select(sensor => CreateModel(sensor)).Where(model => model != null);
                    this.mDisplayList.AddRange(list);
                    // Firmware is looked up for late-arriving sensors only after the startup scan
                    // has loaded the file list.
                    if (this.mFirmwareFiles != null)
                    {
                        // The lookup for newly found sensors stops after 5 seconds or when the UI
                        // closes, whichever comes first. Failures are only logged, because no user
                        // operation is running.
                        using (var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
                        {
                            using (var linkedCancel = CancellationTokenSource.CreateLinkedTokenSource(cancel.Token, this.mClosingCancel))
                            {
                                try
                                {
                                    await this.GetAvailableFirmwareForDevice(list.Select(fw => fw.InnerModel.Device), linkedCancel.Token);
                                }
                                catch (Exception ex)
                                {
                                    ExceptionHelper.Log(ex);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create a firmware update view model.
        /// </summary>
        /// <param name="sensor">Sensor model to use in creation.</param>
        /// <returns>New firmware update working model.</returns>
        internal static FirmwareUpdateWorkingSensorModel CreateModel(IInSightModel sensor)
        {
            try
            {
                return new FirmwareUpdateWorkingSensorModel
                {
                    ModelImage = sensor.Images.SmallImage,
                    ModelType = sensor.Model,
                    CurrentVersion = sensor.InSightVersion,
                    WasInFailSafe = sensor.IsInFailSafeMode,
                    InnerModel = new FirmwareUpdateModel
                    {
                        Device = new DeviceModel
                        {
                            HostName = sensor.Name,
                            Version = sensor.StdVersion,
                            IPAddress = System.Net.IPAddress.Parse(sensor.NetworkSettings.IpAddress),
                            MacAddress = sensor.NetworkSettings.MacId,
                            MacAddressLong = TelvarenNetworkHelper.MacIdStringToLong(sensor.NetworkSettings.MacId),
                            HwType = sensor.HardwareType,
                            InFailSafeMode = sensor.IsInFailSafeMode,
                            IsEmulator = sensor.IsEmulator,
                            IsImprovedEncryptionSupported = sensor.ImprovedEncryptionSupported
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                // A sensor with bad network data is logged and skipped rather than stopping the
                // whole list.
                ExceptionHelper.Log(ex);
                return null;
            }
        }
        #endregion // Methods

        /// <summary>
        /// Current Ui State
        /// </summary>
        private enum State
        {
            /// <summary>
            /// Waiting in main screen for sensors to be selected
            /// </summary>
            WaitingForSelection,

            /// <summary>
            /// Waiting in update screen for confirmation
            /// </summary>
            WaitingForConfirmation,

            /// <summary>
            /// Waiting after update complete for the user to pick Go Back or Close.
            /// </summary>
            WaitingToGoBackToSelection,
        }
    }
}
