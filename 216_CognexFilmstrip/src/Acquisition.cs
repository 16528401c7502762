/*
 * Represents one filmstrip image file plus optional custom data, and keeps both in step on disk
 * when the image is deleted, copied or renamed. Path changes raise PropertyChanged, which
 * AcquisitionViewModel follows. For serialization the path is stored relative to the playback
 * directory of a Frame.SerializationContext, which the serialization callbacks capture. On load,
 * custom data is created only after the owning burst finishes deserializing, so the burst's camera
 * product family is known by then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Helpers;
using Newtonsoft.Json;

namespace Cognex.Filmstrip
{
    [DataContract(Name = "FilmstripImage")]
    public partial class Acquisition : INotifyPropertyChanged
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(Acquisition));

        /// <summary>
        /// Image file path
        /// </summary>
        private string _path;

        /// <summary>
        /// Captured by OnSerializing and OnDeserializing; SerializedPath reads it, so the path can
        /// only be read or written inside a serialization run whose context is a
        /// Frame.SerializationContext.
        /// </summary>
        private Frame.SerializationContext _serializationContext;

        [JsonConstructor]
        private Acquisition()
        {
        }

        /// <summary>
        /// Path is set before the factory runs, so custom data can be built from the image path;
        /// with no factory, CustomData stays null.
        /// </summary>
        public static Acquisition Create(string path, IAcquisitionCustomDataFactory customDataFactory = null, string productFamilyName = null)
        {
            var acquisition = new Acquisition { Path = path };
            acquisition.CustomData = customDataFactory?.CreateData(acquisition, productFamilyName);
            return acquisition;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Path
        {
            get { return _path; }
            private set
            {
                if (_path == value)
                    return;
                _path = value;
                OnPropertyChanged(nameof(Path));
            }
        }

        public IAcquisitionCustomData CustomData { get; private set; }

        [DataMember(Name = "Path")]
        public string SerializedPath
        {
            get { return FileHelper.MakeRelative(Path, _serializationContext.PlaybackDirectory); }
            set { Path = FileHelper.MakeAbsolute(value, _serializationContext.PlaybackDirectory); }
        }

        public void Delete()
        {
            if (File.Exists(Path))
                File.Delete(Path);
            CustomData?.Delete();
        }

        public IEnumerable<string> GetFileNames()
        {
            var files = new List<string>
            {
                Path
            };
            if (CustomData != null)
                files.AddRange(CustomData.GetFileNames());
            return files;
        }

        public void CopyToDirectory(string directory, string name = null)
        {
            try
            {
                // The base name and extension come from name when it is given, else from the
                // current path. Copying never overwrites, and Path moves to the copy only after
                // both the image and the custom data were copied, so a failure leaves the
                // acquisition on its original file.
                var newPath = FileHelper.GetUniqueFileName(directory, System.IO.Path.GetFileNameWithoutExtension(name ?? Path), System.IO.Path.GetExtension(name ?? Path));
                File.Copy(Path, newPath, false);
                CustomData?.CopyToDirectory(directory);
                Path = newPath;
            }
            catch (Exception err)
            {
                // Logs and rethrows, so callers such as AddExternalImages still see the failure.
                LogError(err.Message);
                throw;
            }
        }

        public void Rename(string newFileNameWithoutExtension)
        {
            var dir = System.IO.Path.GetDirectoryName(Path);
            var ext = System.IO.Path.GetExtension(Path);
            // Keeps folder and extension: renaming D:\f\x.png to y gives D:\f\y.png.
            var newPath = System.IO.Path.Combine(dir, newFileNameWithoutExtension + ext);

            // An existing file of the new name is taken only when this file is gone, i.e. it was
            // renamed already (acquisitions may share one file); a different file is not adopted.
            if (!File.Exists(newPath))
                File.Move(Path, newPath);
            else if (File.Exists(Path) && !string.Equals(Path, newPath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("A file named " + newPath + " already exists.");

            // Path is updated, raising PropertyChanged, even when the move was skipped because the
            // file was already renamed; custom data is renamed with the same base name.
            Path = newPath;
            CustomData?.Rename(newFileNameWithoutExtension);
        }

        private static void LogError(string errMessage)
        {
            _logger.Error(errMessage);
        }
                
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            _serializationContext = (Frame.SerializationContext)context.Context;
        }

        private void SerializationContextOnBurstDeserialized(object sender, EventArgs e)
        {
            // Unsubscribes first so the handler runs at most once per acquisition; the product
            // family comes from the burst that Burst.OnDeserializing stored in the shared context.
            _serializationContext.BurstDeserialized -= SerializationContextOnBurstDeserialized;
            CustomData = _serializationContext.AcquisitionCustomDataFactory?.CreateData(this, _serializationContext.Burst.CameraProductFamily);
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _serializationContext = (Frame.SerializationContext)context.Context;
            _serializationContext.BurstDeserialized += SerializationContextOnBurstDeserialized;
        }
    }
}
