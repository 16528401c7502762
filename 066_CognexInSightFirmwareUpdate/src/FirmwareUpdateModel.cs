/*
 * Top-level bindable state for a firmware update: candidate firmware files, the chosen file, the
 * sensor, an optional backup/restore model, a limited-mode flag, a verification outcome and an
 * error. Each setter raises PropertyChanged. The BackupRestore setter pushes the current Sensor
 * into the model it receives, and Error falls back to that model's error when none is set here.
 * Copy builds fresh copies of the nested models, so the copy can be changed without touching the
 * source.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.FirmwareUpdate
{
    [CLSCompliant(false)]
    public class FirmwareUpdateModel : ModelBaseCore<FirmwareUpdateModel>
    {
        /// <summary>
        /// VerificationFailure is -1, NotTested 0 and Verified 1, so a field that was never set
        /// reads as NotTested.
        /// </summary>
        public enum FirmwareUpdateVerification { VerificationFailure = -1, NotTested, Verified };

        public List<FirmwareFileModel> AvailableFirmwareFiles
        {
            get { return _availableFirmwareFiles; }
            set
            {
                _availableFirmwareFiles = value;
                NotifyPropertyChanged(m => m.AvailableFirmwareFiles);
            }
        }

        public FirmwareFileModel SelectedFirmwareFile
        {
            get { return _selectedFirmwareFile; }
            set
            {
                _selectedFirmwareFile = value;
                NotifyPropertyChanged(m => m.SelectedFirmwareFile);
            }
        }

        public SensorModel Sensor
        {
            get { return _sensor; }
            set
            {
                _sensor = value;
                NotifyPropertyChanged(m => m.Sensor);
            }
        }

        public BackupRestoreModel BackupRestore
        {
            get { return _backupRestoreModel; }
            set
            {
                _backupRestoreModel = value;
                if (_backupRestoreModel != null)
                {
                    // The assigned model ends up sharing this model's SensorModel instance; a
                    // later Sensor assignment here is not pushed again, so Sensor has to be set
                    // before BackupRestore.
                    _backupRestoreModel.Sensor = Sensor;
                }
                NotifyPropertyChanged(m => m.BackupRestore);
            }
        }

        public bool FupLimited
        {
            get { return _fupLimited; }
            set
            {
                _fupLimited = value;
                NotifyPropertyChanged(m => m.FupLimited);
            }
        }

        public FirmwareUpdateVerification VerificationResults
        {
            get { return _verification; }
            set
            {
                _verification = value;
                NotifyPropertyChanged(m => m.VerificationResults);
            }
        }

        public string ErrorMessage
        {
            get
            {
                if (Error == null) return string.Empty;
                return Error.Message;
            }
        }

        public Exception Error
        {
            get
            {
                // Example: with _error null and BackupRestore.Error set, this returns the backup
                // error; a non-null _error takes precedence.
                return _error ?? (BackupRestore != null ? BackupRestore.Error : null);
            }
            set
            {
                _error = value;
                NotifyPropertyChanged(m => m.Error);
                NotifyPropertyChanged(m => m.ErrorMessage);
            }
        }

        #region constructors

        public FirmwareUpdateModel(IDispatcher dispatcher = null)
            : base(dispatcher)
        {
        }

        public FirmwareUpdateModel(FirmwareUpdateModel toCopy)
            : base(toCopy.Dispatcher)
        {
            Copy(toCopy);
        }

        #endregion

        #region public methods

        public void Copy(FirmwareUpdateModel toCopy)
        {
            if (toCopy.AvailableFirmwareFiles != null)
            {
                // When the source list is null this branch is skipped and the existing list stays,
                // which is the empty list on a new instance.
                AvailableFirmwareFiles =
                    toCopy.AvailableFirmwareFiles.ConvertAll(file => new FirmwareFileModel(file));
            }

            SelectedFirmwareFile = null;
            if (toCopy.SelectedFirmwareFile != null)
            {
                // This is a separate copy, not one of the instances in AvailableFirmwareFiles, so
                // a reference comparison against that list will not find it.
                SelectedFirmwareFile = new FirmwareFileModel(toCopy.SelectedFirmwareFile);
            }

            // Copies the source's effective error, which may be its backup/restore error, into
            // this model's own field.
            Error = toCopy.Error;

            FupLimited = toCopy.FupLimited;

            VerificationResults = toCopy.VerificationResults;

            if (toCopy.Sensor != null)
            {
                Sensor = new SensorModel(toCopy.Sensor);
            }

            if (toCopy.BackupRestore != null)
            {
                // This runs after Sensor is copied, so the setter replaces the Sensor it copied
                // from the source with this model's Sensor, which is the fresh copy made above
                // when the source had one.
                BackupRestore = new BackupRestoreModel(toCopy.BackupRestore);
            }
            else
            {
                BackupRestore = null;
            }
        }
        #endregion

        #region private data

        private List<FirmwareFileModel> _availableFirmwareFiles = new List<FirmwareFileModel>();
        private FirmwareFileModel _selectedFirmwareFile;
        private SensorModel _sensor;
        private BackupRestoreModel _backupRestoreModel;
        private bool _fupLimited;
        private FirmwareUpdateVerification _verification;
        private Exception _error;

        #endregion
    }
}
