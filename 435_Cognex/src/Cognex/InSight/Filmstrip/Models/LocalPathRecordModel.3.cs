using Cognex.Filmstrip.Acquisition;
using System.Collections.Generic;
using System.IO;

namespace Cognex.InSight.Filmstrip.Models
{
    public abstract partial class LocalPathRecordModel : Cognex.Filmstrip.Acquisition.Model
    {
        /// <summary>
        /// File path to display greyscale, or data clouds, depends on the type
        /// </summary>
        public string FilePath { get => Source as string; set { if (!string.Equals(this.FilePath, value, System.StringComparison.OrdinalIgnoreCase)) { this.Source = value; this.UpdateThumbPath(value); this.OnPropertyChanged("FilePath"); } } }
        /// <summary>
        /// Called from the FilePath setter after Source changes; by default the thumbnail is the
        /// file itself.
        /// </summary>
        protected virtual void UpdateThumbPath(string filePath)
        {
            this.ThumbPath = filePath;
        }

        private string _thumbPath;

        /// <summary>
        /// File path of thumb to display in liveview
        /// </summary>
        public virtual string ThumbPath { get => _thumbPath; protected set { if (!string.Equals(this.ThumbPath, value, System.StringComparison.OrdinalIgnoreCase)) { _thumbPath = value; this.OnPropertyChanged("ThumbPath"); } } } // notify thumbpath change to make liveview UI update.

        /// <summary>
        /// Files that used to display in liveview/playback, need to be deleted if they are removed.
        /// </summary>
        public IEnumerable<string> GetFilesPathToDelete()
        {
            // Only the capture file is listed; thumbnails come from GetThumbsPathToDelete.
            return new List<string>()
            {
                this.FilePath,
            };
        }
        /// <summary>
        /// Thumbs that need to be deleted if file is removed.
        /// </summary>
        public virtual IEnumerable<string> GetThumbsPathToDelete()
        {
            return new List<string>();
        }

        public void Rename(string newFileNameWithoutExtension)
        {
            // Keeps the directory and extension, so "a" for "C:\x\old.png" gives "C:\x\a.png".
            string newPath = Path.Combine(Path.GetDirectoryName(this.FilePath), newFileNameWithoutExtension + Path.GetExtension(this.FilePath));
            // If the target already exists and the original file is gone, the file was renamed
            // already and the record is pointed at it; a different existing file is not adopted.
            if (!File.Exists(newPath))
                File.Move(this.FilePath, newPath);
            else if (File.Exists(this.FilePath) && !string.Equals(this.FilePath, newPath, System.StringComparison.OrdinalIgnoreCase))
                throw new IOException("A file named " + newPath + " already exists.");
            // Goes through FilePath, so ThumbPath is updated and a FilePath change is raised.
            this.FilePath = newPath;
        }

        /// <summary>
        /// Playing and Recording both raise PlayingRecordBusy because it is derived from them.
        /// </summary>
        private bool _playing;
        /// <summary>
        /// Record is playing.
        /// </summary>
        public bool Playing { get => _playing; set { if (_playing != value) { _playing = value; this.OnPropertyChanged("Playing"); this.OnPropertyChanged("PlayingRecordBusy"); } } }
        private bool _isRecording;
        /// <summary>
        /// Record is creating.
        /// </summary>
        public bool Recording { get => _isRecording; set { if (_isRecording != value) { _isRecording = value; this.OnPropertyChanged("Recording"); this.OnPropertyChanged("PlayingRecordBusy"); } } }

        /// <summary>
        /// Record is play/record busy.
        /// </summary>
        public bool PlayingRecordBusy => Recording || Playing;
    }

}
