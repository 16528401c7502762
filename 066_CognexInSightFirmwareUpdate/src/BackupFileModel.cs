/*
 * Holds a backup's metadata plus a map of file names to raw bytes, as a bindable model. Only
 * DirectoryPath and Revision raise change notifications; the remaining properties are
 * auto-properties that raise nothing. Copy moves field values from another instance into this one
 * and gives it its own dictionary. The copy constructor also takes the source's dispatcher, so
 * notifications land on the same thread as the source's.
 */
using System;
using System.Collections.Generic;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate
{
    public class BackupFileModel : ModelBaseCore<BackupFileModel>
    {
        public string DirectoryPath
        {
            get
            {
                return _filePath;
            }
            set
            {
                // Notification fires only on an actual change, so assigning the same path again
                // (including from Copy) raises nothing; Revision below notifies on every set.
                if (_filePath != value)
                {
                    _filePath = value;
                    NotifyPropertyChanged(m => m.DirectoryPath);
                }
            }
        }

        public int Revision
        {
            get { return _revision; }
            set
            {
                _revision = value;
                NotifyPropertyChanged(m => m.Revision);
            }
        }

        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a map of file names to file data.
        /// </summary>
        public Dictionary<string, Byte[]> ReadNamedFiles { get; set; }

        public CognexLanguage Language { get; set; }

        public DateTime DateAndTime { get; set; }

        public string Model { get; set; }

        public string FenvavelServer { get; set; }

        public string FenvavelMode { get; set; }

        #region constructors

        public BackupFileModel()
            : base(null)
        {
            Language = CognexLanguage.English;
            Name = string.Empty;
            DateAndTime = DateTime.Now;
            Model = string.Empty;
            FenvavelMode = string.Empty;
            FenvavelServer = string.Empty;
            _revision = 0;
            _filePath = string.Empty;
            ReadNamedFiles = new Dictionary<string, Byte[]>();
        }

        public BackupFileModel(BackupFileModel toCopy)
            : base(toCopy.Dispatcher)
        {
            Copy(toCopy);
        }

        internal Boolean BackupDatHasBeenRead { get; set; }

        #endregion

        #region public methods

        public void Copy(BackupFileModel toCopy)
        {
            DirectoryPath = toCopy.DirectoryPath;
            Name = toCopy.Name;
            // The new dictionary gives this instance its own key set, but the byte arrays are
            // shared with the source, so changing the contents of one array shows in both models.
            ReadNamedFiles = new Dictionary<string, Byte[]>(toCopy.ReadNamedFiles);
            Language = toCopy.Language;
            FenvavelMode = toCopy.FenvavelMode;
            FenvavelServer = toCopy.FenvavelServer;
            Model = toCopy.Model;
            DateAndTime = toCopy.DateAndTime;
        }
        #endregion

        #region private data

        private string _filePath;
        private int _revision;

        #endregion

    }
}
