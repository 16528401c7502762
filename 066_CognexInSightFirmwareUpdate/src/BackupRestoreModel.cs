/*
 * Bindable state for a backup or restore run: the backup file, the sensor, processor settings
 * text, error-handling flags and the names of files that failed to restore. Each property setter
 * raises PropertyChanged through the base class, and setting Error also raises ErrorMessage. Copy
 * shares the BackupFile instance, passes the Sensor to SensorModel's copy constructor and builds a
 * new list for the failed file names.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.FirmwareUpdate
{
    [CLSCompliant(false)]
    public class BackupRestoreModel : ModelBaseCore<BackupRestoreModel>
    {
        public BackupFileModel BackupFile
        {
            get { return _backupFile; }
            set
            {
                _backupFile = value;
                NotifyPropertyChanged(m => m.BackupFile);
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

        public string ProcSettings
        {
            get { return _procSettings; }
            set
            {
                _procSettings = value;
                NotifyPropertyChanged(m => m.ProcSettings);
            }
        }

        public bool GetProcSettings
        {
            get { return _getProcSettings; }
            set
            {
                _getProcSettings = value;
                NotifyPropertyChanged(m => m.GetProcSettings);
            }
        }

        public bool IgnoreErrors
        {
            get { return _ignoreErrors; }
            set
            {
                _ignoreErrors = value;
                NotifyPropertyChanged(m => m.IgnoreErrors);
            }
        }

        /// <remarks>
        /// This handy Error.Message helper, makes UI data binding complicated 
        /// and not clear - that's why it's separated to two Properties
        /// </remarks>
        public string ErrorMessage
        {
            get
            {
                // Returns an empty string rather than null, so bound text shows nothing when no
                // error is set.
                if (_error == null) return string.Empty;
                return _error.Message;
            }
        }

        public Exception Error
        {
            get { return _error; }
            set
            {
                _error = value;
                NotifyPropertyChanged(m => m.Error);
                // ErrorMessage has no setter of its own, so it is refreshed here; without this,
                // bindings on it would keep showing the old text.
                NotifyPropertyChanged(m => m.ErrorMessage);
            }
        }

        public List<Exception> IgnoredBackupErrors
        {
            get { return _ignoredBackupErrors; }
            set
            {
                _ignoredBackupErrors = value;
                NotifyPropertyChanged(m => m.IgnoredBackupErrors);
            }
        }

        /// <summary>
        /// Starts as an empty BackupFileModel with no dispatcher, so BackupFile is non-null on a
        /// fresh instance, while Sensor and IgnoredBackupErrors stay null until assigned.
        /// </summary>
        private BackupFileModel _backupFile = new BackupFileModel();

        #region constructors

        public BackupRestoreModel(IDispatcher dispatcher = null)
            : base(dispatcher)
        {
        }

        public BackupRestoreModel(BackupRestoreModel copy)
            : base(copy.Dispatcher)
        {
            Copy(copy);
        }

        #endregion

        #region public methods

        public void Copy(BackupRestoreModel copy)
        {
            Error = copy.Error;
            // Assigns the same BackupFileModel reference, so both models see later edits made to
            // that backup file.
            BackupFile = copy.BackupFile;
            Sensor = new SensorModel(copy.Sensor);
            ProcSettings = copy.ProcSettings;
            // The identity ConvertAll yields a separate list holding the same strings, so adding
            // or removing names in one model leaves the other model's list unchanged.
            FailedToRestoreFilesList = copy.FailedToRestoreFilesList.ConvertAll(s => s);
        }
        #endregion

        #region private data

        private SensorModel _sensor;
        private string _procSettings;
        private bool _getProcSettings;
        private bool _ignoreErrors;
        private Exception _error;
        List<string> _failedToRestoreFilesList = new List<string>();
        private List<Exception> _ignoredBackupErrors;

        public List<string> FailedToRestoreFilesList
        {
            get { return _failedToRestoreFilesList; }
            set { _failedToRestoreFilesList = value; NotifyPropertyChanged(m => m.FailedToRestoreFilesList); }
        }

       #endregion

    }
}
