namespace Cognex.Launcher.Controls.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Cognex.Launcher.Controls.ViewModels.Extensions;
    using Cognex.Launcher.Sdk;

    /// <summary>
    /// This view model is created for app devices to see what firmware there is available for
    /// and update devices with the selected one.
    /// </summary>
    public class FirmwareUpdateDeviceViewModel : DeviceViewModel
    {
        private FirmwareUpdateModel _model;
        private readonly ObservableCollection<FirmwareFileViewModel> _availableUpdates = new ObservableCollection<FirmwareFileViewModel>();
        private bool _initializationComplete;

        public FirmwareUpdateDeviceViewModel(DeviceModel model) : base(model)
        {
        }

        /// <summary>
        /// returns the observable collection of available firmware updates.
        /// </summary>
        public ObservableCollection<FirmwareFileViewModel> AvailableUpdates
        {
            get { return _availableUpdates; }
        }


        /// <summary>
        /// Gets or sets the selected firmware file.
        /// </summary>
        public FirmwareFileViewModel SelectedFile
        {
            get
            {
                // A new wrapper is built on every read, so two reads never return the same
                // instance; compare results with Equals, not by reference.
                return _model.SelectedFirmwareFile == null ? null :
                                                             new FirmwareFileViewModel(_model.SelectedFirmwareFile);
            }
            set
            {
                if (value != null)
                {
                    _model.SelectedFirmwareFile = AvailableUpdates.First(file => file.Equals(value)).CreateModel();
                }
                else
                {
                    _model.SelectedFirmwareFile = null;
                }
             
            }
        }


        /// <summary>
        /// Get or sets a value indicating whether the view model state is inited and can be updated.
        /// </summary>
        public bool InitializationComplete
        {
            get
            {
                return _initializationComplete;
            }
            set
            {
                _initializationComplete = value;
            }
        }

        /// <summary>
        /// Gets the firmware update state.
        /// </summary>
        ///
        public FirmwareUpdateModel.State State
        {
            get
            {
                return _model.CurrentState;
            }
        }

        /// <summary>
        /// Updates the view from firmware update model.
        /// </summary>
        /// <param name="model">the firmware update model to use for update view.</param>
        /// <returns>true if successful, false if the model belongs to another device.</returns>
        public bool Update(FirmwareUpdateModel model)
        {
            // Rejects models for other devices by comparing MAC addresses; this field is the base
            // class device model, not the firmware model of this class.
            if (model.Device.MacAddressLong != base._model.MacAddressLong)
            {
                return false;
            }

            // Set before the list is rebuilt so that the Update(model.Device) call at the end can
            // report that no firmware file fits this device.
            InitializationComplete = true;

            _model = model;

            // refresh available updates
            var files = _model.AvailableFirmwareFiles.Select(file => new FirmwareFileViewModel( file )).ToList();
            // Sorting happens before the collection is filled, so bound views receive the entries
            // already in order.
            files.Sort(new FirmwareFileViewModelComparer());

            AvailableUpdates.Clear();

            foreach (var fileViewModel in files)
            {
                AvailableUpdates.Add(fileViewModel);

                if (model.SelectedFirmwareFile == null)
                {
                    continue;
                }

                if (!fileViewModel.Equals(model.SelectedFirmwareFile))
                {
                    continue;
                }

                // Selection must follow adding the item, since the SelectedFile setter looks the
                // value up in AvailableUpdates.
                SelectedFile = fileViewModel;
            }

            // Runs last so the error message reflects the refreshed list and the initialization
            // flag.
            Update(model.Device);

            return true;
        }

        /// <summary>
        /// Checks that firmware is supported by FirmwareUpdateDeviceViewModel.
        /// </summary>
        /// <param name="file">File to check.</param>
        /// <returns>true if supported.</returns>
        public bool IsFirmwareIsSupported(FirmwareFileViewModel file)
        {
            // Throws if called before a firmware model or device has been set, because _model is
            // still null then.
            return _model.AvailableFirmwareFiles.Any(f => file.Equals(f));
        }

        /// <summary>
        /// Updates the view with device model.
        /// </summary>
        /// <param name="model">the device model for update the view</param>
        /// <returns>true if the update is successful.</returns>
        public override bool Update(DeviceModel model)
        {
            // The device update can run before any firmware model has been given, so an empty
            // model is created to hold the device.
            if (_model == null)
            {
                _model = new FirmwareUpdateModel();
            }

            if (!base.Update(model))
            {
                return false;
            }

            _model.Device = model;

            // An update failure takes priority over the missing-firmware message; until
            // initialization completes, an empty list is not an error.
            if (HasError)
            {
                AppendedErrorMessage = Properties.Resources.UnableToUpdate;
            }
            else if (AvailableUpdates.None(null) && InitializationComplete)
            {
                AppendedErrorMessage = Properties.Resources.FirmwareFileWasNotFoundForThisController;
            }
            else
            {
                AppendedErrorMessage = string.Empty;
            }

            return true;
        }

        /// <summary>
        /// returns the firmware updates as model form.
        /// </summary>
        /// <param name="backupRestore">if set to true the model will backup/restore application and firmware settings.</param>
        /// <param name="updateAvailable">not used.</param>
        /// <param name="updateToAll">not used.</param>
        /// <returns>FirmwareUpdateModel</returns>
        internal FirmwareUpdateModel GetFirmwareUpdateModel(
            bool backupRestore,
            bool updateAvailable,
            bool updateToAll)
        {
            // A copy is returned so that changes made to the request, such as the backup option,
            // do not alter this view model's state.
            FirmwareUpdateModel model = new FirmwareUpdateModel(_model);

            model.SelectedFirmwareFile = _model.SelectedFirmwareFile;

            if (backupRestore)
            {
                // A settings backup and restore is attached only on request; otherwise the value
                // the copy holds is kept.
                model.BackupRestore = new BackupRestoreModel();
            }

            return model;
        }
    }
}
