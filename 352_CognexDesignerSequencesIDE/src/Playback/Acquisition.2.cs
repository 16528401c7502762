/*
 * Represents one image file in a playback recording: an absolute path that raises PropertyChanged
 * when it changes, plus optional custom data made by a factory. When written as a data contract,
 * the path is stored relative to a playback directory. The OnSerializing and OnDeserializing
 * callbacks take that directory from the StreamingContext before SerializedPath is read or
 * written. After deserialization, the custom data is rebuilt from the context's factory. Delete
 * and CopyToDirectory act on the file on disk and then pass the same action to the custom data.
 */
using Cognex.Designer.Sequences.IDE.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Diagnostics.Logging;
using SortOrder = Cognex.Designer.Utils.SortOrder;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    [DataContract(Name = "FilmstripImage")]
    public class Acquisition : INotifyPropertyChanged
    {
        public Acquisition()
        {
        }

        public Acquisition(string path, IAcquisitionCustomDataFactory factory)
        {
            Path = path;
            CustomData = factory?.CreateData(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Path
        {
            get { return _path; }
            private set
            {
                // The equality check stops PropertyChanged from firing when the same path is
                // assigned again.
                if (_path == value)
                    return;

                _path = value;
                RaisePropertyChanged(nameof(Path));
            }
        }

        public IAcquisitionCustomData CustomData { get; private set; }

        #region Serialization
        [DataMember(Name = "Path")]
        public string SerializedPath
        {
            // This only works during serialization, after a callback has stored the context.
            get { return FileHelper.MakeRelative(Path, _context.PlaybackDirectory); }
            set { Path = FileHelper.MakeAbsolute(value, _context.PlaybackDirectory); }
        }
        #endregion

        public void Delete()
        {
            File.Delete(Path);
            CustomData?.Delete();
        }

        public void CopyToDirectory(string directory)
        {
            try
            {
                // The copy gets a fresh name in the target directory and keeps the original file
                // extension.
                var newFilename = FileHelper.CreateNewFileName(directory, Resources.Frame, System.IO.Path.GetExtension(Path));

                // Overwrite is false, so copying onto an existing file throws and leaves Path
                // unchanged.
                File.Copy(Path, newFilename, false);
                // From here on, the acquisition refers to the copy, and listeners are notified.
                Path = newFilename;

                CustomData?.CopyToDirectory(directory);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                // After logging, the exception is rethrown so the caller still sees the failure.
                throw;
            }
        }

        #region Implementation
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(Acquisition));

        private string _path;
        private Frame.SerializationContext _context;

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // The cast throws unless the StreamingContext carries a Frame.SerializationContext.
            _context = (Frame.SerializationContext)context.Context;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // This runs before members are set, so the SerializedPath setter can already resolve
            // against the playback directory.
            _context = (Frame.SerializationContext)context.Context;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Path is restored by this point, so the factory sees the deserialized path.
            CustomData = _context.AcquisitionCustomDataFactory?.CreateData(this);
        }
        #endregion
    }
}
