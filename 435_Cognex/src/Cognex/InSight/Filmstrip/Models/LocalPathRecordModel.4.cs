using Model = Cognex.Filmstrip.Acquisition.Model;
using System;
using System.IO;

namespace Cognex.InSight.Filmstrip.Models
{
    public abstract class LocalPathRecordModel : Model
    {
        protected LocalPathRecordModel(string filePath)
            : base(filePath)
        {
        }

        public virtual string FilePath
        {
            get => Source as string;
            set
            {
                // Paths are compared ignoring case, so a value differing only in letter case
                // neither replaces Source nor raises a change notification.
                if (!string.Equals(FilePath, value, StringComparison.OrdinalIgnoreCase))
                {
                    Source = value;

                    OnPropertyChanged(nameof(FilePath));
                }
            }
        }

        public virtual string GenerateThumbPath()
        {
            return FilePath;
        }

        public void Rename(string newFileNameWithoutExtension)
        {
            var path = Path.GetDirectoryName(FilePath);
            var ext = Path.GetExtension(FilePath);
            var newFilePath = Path.Combine(path, newFileNameWithoutExtension + ext);

            // If a file with the new name already exists and the original file is gone, the file
            // was renamed already and the model is pointed at it; a different existing file is not
            // adopted.
            if (!File.Exists(newFilePath))
                File.Move(FilePath, newFilePath);
            else if (File.Exists(FilePath) && !string.Equals(FilePath, newFilePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("A file named " + newFilePath + " already exists.");

            // Goes through FilePath, so a FilePath change notification is raised after a rename.
            FilePath = newFilePath;
        }

        private bool isPlaying;
        public bool Playing
        {
            get => isPlaying;
            set
            {
                if (isPlaying == value) return;
                isPlaying = value;
                OnPropertyChanged(nameof(Playing));
                // PlayingRecordBusy has no setter, so each flag raises it too; without this,
                // bindings to it would go stale.
                OnPropertyChanged(nameof(PlayingRecordBusy));
            }
        }

        private bool isRecording;
        public bool Recording
        {
            get => isRecording;
            set
            {
                if (isRecording == value) return;
                isRecording = value;
                OnPropertyChanged(nameof(Recording));
                OnPropertyChanged(nameof(PlayingRecordBusy));
            }
        }

        public bool PlayingRecordBusy
        {
            get => Recording || Playing;
        }

    }
}
