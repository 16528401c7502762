using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Launcher.Sdk;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    ///     A ViewModel class representing a device to which backups can be made and restored.
    /// </summary>
    public class BackupRestoreDeviceViewModel : DeviceViewModel
    {
        #region Member Variables

        /// <summary>
        ///     Model for this instance of the view model.
        /// </summary>
        private BackupRestoreModel _backupRestoreModel;

        public BackupRestoreDeviceViewModel(DeviceModel model) : base(model)
        {
        }

        /// <summary>
        ///     Available backup files.
        /// </summary>
        private IEnumerable<BackupFileViewModel> _sortedAvailableBackupFiles;

        /// <summary>
        ///     Selected backup file.
        /// </summary>
        private BackupFileViewModel _selectedBackup;

        /// <summary>
        ///     If true, all backup files for the device are available.
        /// </summary>
        private bool _showAllBackups;

        #endregion
		#region Public Properties

        /// <summary>
        ///     The sorted list of backup files.  The newest files are first.
        /// </summary>
        public IEnumerable<BackupFileViewModel> SortedAvailableBackupFiles
        {
            get
			{
				return _sortedAvailableBackupFiles;
			}
            set
            {
                this.SetField(ref _sortedAvailableBackupFiles, value, nameof(SortedAvailableBackupFiles));
            }
        }

		/// <summary>
		///     The selected backup file.
		/// </summary>
		public BackupFileViewModel SelectedBackup
		{
			get
			{
				return _selectedBackup;
			}
			set
			{
				_selectedBackup = value;
			}
		}

        /// <summary>
        ///     Show all backup files, not just those created by this device.
        /// </summary>
        public bool ShowAllBackups
        {
			get
			{
				return _showAllBackups;
			}
            set
            {
                if (_showAllBackups != value)
                {
                    _showAllBackups = value;
                    // The list is rebuilt only when the value actually changes.
                    UpdateAvailableBackupFiles();
                }
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        ///     Update this ViewModel.
        /// </summary>
        /// <param name="model">
        ///     The updated model.
        /// </param>
        /// <returns>
        ///     True if the updated model represents the same device, otherwise false.
        /// </returns>
        public bool Update(BackupRestoreModel model)
        {
            // Devices are matched by MAC address; a model for another device leaves this instance
            // unchanged.
            if (model.Device.MacAddressLong != _model.MacAddressLong)
            {
                return false;
            }

            _backupRestoreModel = model;
            // The backup list is rebuilt before the base device data is updated.
            UpdateAvailableBackupFiles();
            base.Update(model.Device);

            return true;
        }

        /// <summary>
        ///     Update this ViewModel.
        /// </summary>
        /// <param name="model">
        ///     The updated model.
        /// </param>
        /// <returns>
        ///     True if the updated model represents the same device, otherwise false.
        /// </returns>
        public override bool Update(DeviceModel model)
        {
            if (!base.Update(model))
            {
                return false;
            }

            if (_backupRestoreModel != null)
            {
				// The stored model's device is replaced so that a later restore request carries
				// the latest device data.
				_backupRestoreModel.Device = model;
            }

            return true;
        }

        #endregion
        #region Private Methods

        /// <summary>
        ///     Update the collection of available backup files.
        /// </summary>
        private void UpdateAvailableBackupFiles()
        {
            if (_backupRestoreModel == null)
            {
                return;
            }

            // The filter and sort are deferred, so every enumeration re-runs them and builds new
            // BackupFileViewModel instances; with ShowAllBackups false, only files whose CreatedBy
            // is true are kept.
            SortedAvailableBackupFiles = _backupRestoreModel.AvailableBackupFiles
                                               .Where(file => ShowAllBackups || file.CreatedBy)
                                               .OrderByDescending(file => file.DateAndTime)
                                               .Select(file => new BackupFileViewModel(file));

            BackupFileViewModel selectedBackup = null;

            var availableBackupFiles = SortedAvailableBackupFiles;

            // The null check on _backupRestoreModel repeats the guard at the start of this method.
            if (!availableBackupFiles.Any() || _backupRestoreModel == null)
            {
                return;
            }

            if (_backupRestoreModel.SelectedBackupFile == null)
            {
                return;
            }

            // Matching is by Path with an ordinal comparison, since each enumeration yields fresh
            // view model objects that can't be compared by reference.
            selectedBackup = availableBackupFiles.FirstOrDefault(file => string.Equals(_backupRestoreModel.SelectedBackupFile.Path, file.Path));

            // When only this device's backups are shown, the newest one replaces any path match,
            // because the list is sorted newest first.
            if (!ShowAllBackups)
            {
                selectedBackup = availableBackupFiles.FirstOrDefault();
            }

            // An existing selection is kept, so the model and the selection change only while
            // SelectedBackup is still null.
            if (SelectedBackup != null || selectedBackup == null)
            {
                return;
            }

            // The model's selection is set to the underlying file model with the same path,
            // keeping the model in step with the view model.
            _backupRestoreModel.SelectedBackupFile = _backupRestoreModel.AvailableBackupFiles.FirstOrDefault(file => string.Equals(file.Path, selectedBackup.Path));

			SelectedBackup = selectedBackup;
            // The SelectedBackup setter raises no change notification, so it is raised here
            // explicitly.
            FirePropertyChangedExplicit(nameof(SelectedBackup));
        }

        /// <summary>
        ///     Generate a BackupRestoreModel object from this ViewModel.
        /// </summary>
        /// <returns>
        ///     The generated BackupRestoreModel object.
        /// </returns>
        internal BackupRestoreModel CreateBackupRestoreModel()
        {
            var model = new BackupRestoreModel(_backupRestoreModel);

            // Store the selected backup file, which may not be the "current" selection in the _backupRestoreModel
            model.SelectedBackupFile = SelectedBackup?.CreateBackupFileModel();

            // Showing all backups is taken to mean the chosen file may come from another device,
            // so the restore is marked as going to a different device.
            model.RestoreToDifferentDevice = ShowAllBackups;

            return model;
        }

        #endregion
    }
}
