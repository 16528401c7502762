/*
 * Represents one recorded playback frame as a set of camera bursts that is saved to and loaded
 * from a JSON file on disk. CreateEmptyFrame picks the next free numbered file name, adds one
 * burst per device and writes the file at once, while Load reads a file back through the
 * serializer. During loading, a SerializationContext carries the file name, device list and custom
 * data factory into the deserialization callbacks, which set the frame's file name and then add
 * bursts for devices the file lacks. Every burst enters through Add, so each burst always points
 * back to its frame.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Cognex.Designer.Devices;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

using Newtonsoft.Json;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    ///   Frame object.
    /// </summary>
    [DataContract(Name = "FilmstripFrame")]
    public class Frame : INotifyPropertyChanged
    {
        public const string FILE_EXTENSION = "cfg";

        #region Members

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(Frame));
        /// <summary>
        /// The only writable burst list; callers see it through _readOnlyBursts, so bursts can only
        /// be added through Add.
        /// </summary>
        private readonly ObservableCollection<Burst> _bursts;
        private string _fileName;
        private readonly ReadOnlyObservableCollection<Burst> _readOnlyBursts;
        private string _projectName;
        private string _recordingDate;

        #endregion Members

        #region Constructors
        
        /// <summary>
        ///   Initializes a new instance of the Frame class.
        /// </summary>
        ///
        /// <param name="projectName"></param>
        public Frame(string projectName) : this()
        {
            // A new frame is stamped with the current local time as an ISO 8601 string.
            RecordingDate = DateTime.Now.ToIso8601(true, false);

            if (string.IsNullOrEmpty(projectName))
            {
                // An empty or null project name is replaced by a fixed string looked up by id.
                projectName = GetString(9300);
            }

            ProjectName = projectName;
        }

        /// <summary>
        /// Both public constructors chain here, so the read-only wrapper always views the same list
        /// that Add fills.
        /// </summary>
        private Frame()
        {
            _bursts = new ObservableCollection<Burst>();
            _readOnlyBursts = new ReadOnlyObservableCollection<Burst>(_bursts);
        }

        /// <summary>
        /// The serializer calls this constructor, passing the stored recording date and project
        /// name, so they keep their saved values instead of a new timestamp.
        /// </summary>
        [JsonConstructor]
        public Frame(string recordingDate, string projectName) : this()
        {
            RecordingDate = recordingDate;
            ProjectName = projectName;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        ///   Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Properties

        /// <summary>
        ///   Gets the FileName.
        /// </summary>
        /// <value>The FileName.</value>
        public string FileName
        {
            get => _fileName;
            internal set
            {
                _fileName = value;
            }
        }

        public string SimpleFileName
        {
            get => Path.GetFileNameWithoutExtension(FileName);

            // Renames the file on disk, keeping its directory and extension, and then updates
            // FileName. A name that matches the current path, ignoring case, does nothing.
            // Failures from File.Move, such as an existing target, reach the caller.
            set
            {
                var path = GetNewFilePath(value);

                if (string.Equals(FileName, path, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                File.Move(FileName, path);
                FileName = path;
            }
        }

        /// <summary>
        /// Gets whether the file can be edited.
        /// </summary>
        public bool IsWritable
        {
            get
            {
                // A frame with no file name counts as not writable.
                if (string.IsNullOrEmpty(FileName))
                {
                    return false;
                }

                var fileInfo = new FileInfo(FileName);
                return !fileInfo.IsReadOnly;
            }
        }

        /// <summary>
        ///   Gets the Bursts.
        /// </summary>
        /// <value>The Bursts.</value>
        public ReadOnlyObservableCollection<Burst> Bursts => _readOnlyBursts;

        /// <summary>
        ///   Gets whether the Filmstrip has images.
        /// </summary>
        public bool HasImages => Bursts.Any(b => b.HasImages);

        /// <summary>
        ///   Gets the images of all bursts.
        /// </summary>
        /// <value>The images of all bursts.</value>
        public IEnumerable<Acquisition> Images => Bursts.SelectMany(burst => burst.Images);

        /// <summary>
        ///   Gets SerializedBursts.
        /// </summary>
        /// <value>The bursts as an array.</value>
        [DataMember(Name = "CameraImages")]
        public Burst[] SerializedBurst
        {
            // Returns a snapshot array, so the serializer never enumerates the live collection.
            get => Bursts.ToArray();

            set
            {
                // Loading replaces all current bursts. Each one is then added through Add, so its
                // Frame back-reference is set.
                _bursts.Clear();
                value.ForEach(AddBurst);
            }
        }
        
        /// <summary>
        ///   Gets the Project name.
        /// </summary>
        /// <value>The project name.</value>
        [DataMember(Name = "ProjectName")]
        public string ProjectName
        {
            get => _projectName;
            private set
            {
                _projectName = value;
            }
        }

        /// <summary>
        ///   Gets the recording date.
        /// </summary>
        /// <value>The recording date.</value>
        [DataMember(Name = "RecordingDate")]
        public string RecordingDate
        {
            get => _recordingDate;
            private set
            {
                _recordingDate = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Retrieves a filename with the current file's extension in the same directory.
        /// </summary>
        /// <param name="newFileName">filename to change </param>
        /// <returns>The newly formed filename</returns>
        public string GetNewFilePath(string newFileName)
        {
            // The directory and extension come from the current FileName. For example, with
            // FileName "d/x.json" and newFileName "y", the result is "d/y.json".
            var directory = System.IO.Path.GetDirectoryName(FileName);
            var extension = System.IO.Path.GetExtension(FileName);
            return Path.ChangeExtension(Path.Combine(directory, newFileName), extension);
        }

        /// <summary>
        ///   Gets the file names.
        /// </summary>
        /// <returns>A list of all the files in the playback.</returns>
        public IEnumerable<string> GetFileNames()
        {
            var fileNames = new List<string>();
            // The frame's own file comes first, followed by each burst's files in burst order.
            fileNames.Add(FileName);

            foreach (var burst in Bursts)
            {
                fileNames.AddRange(burst.GetFileNames());
            }

            return fileNames;
        }

        public static Frame CreateEmptyFrame(
                string directory,
                IEnumerable<IAcquisitionDeviceInfo> devices,
                string projectName)
        {
            var filename = CreateNextFilename(directory);
            // No file name is available when the directory is missing or the numbering limit is
            // reached, so no frame is created.
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            var frame = new Frame(projectName) { FileName = filename };
            devices.ForEach(frame.AddBurstForDevice);
            // The new frame is written to disk at once, so its numbered file exists before the
            // next CreateNextFilename call.
            frame.Write();
            return frame;
        }

        public Frame Add(Burst burst)
        {
            // The back-reference is set before the burst joins the collection, so anything
            // observing the collection sees a burst that is already linked.
            burst.Frame = this;
            _bursts.Add(burst);
            return this;
        }

        internal void Write()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return;
            }

            try
            {
                // FileMode.Create overwrites any existing file with the full serialized frame.
                using (var fs = new FileStream(FileName, FileMode.Create))
                {
                    CreateSerializer(FileName).Serialize(this, fs);
                }
            }
            catch (Exception e)
            {
                // Write failures are logged and not rethrown, so callers get no sign that the save
                // failed.
                LogError(e.Message);
            }
        }

        /// <summary>
        /// Adds a burst for each device whose Port matches no existing burst's CameraIndex. For
        /// example, with bursts for ports 0 and 1 and devices on ports 0, 1 and 2, only a burst for
        /// port 2 is added.
        /// </summary>
        internal void Pad(IEnumerable<IAcquisitionDeviceInfo> cameraIndices)
        {
            try
            {
                cameraIndices
                        .Where(a => Bursts.All(c => c.CameraIndex != a.Port))
                        .ForEach(AddBurstForDevice);
            }
            catch (Exception e)
            {
                // The exception is written to the console and then rethrown unchanged.
                Console.WriteLine(e);
                throw;
            }
        }
        
        internal static Frame Load(string fileName, IEnumerable<IAcquisitionDeviceInfo> numDevices,
                                   IAcquisitionCustomDataFactory customDataFactory)
        {
            try
            {
                // The file is opened read-only. Any failure while opening or deserializing is
                // logged and turns into a null result.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // The file name, devices and factory are placed in the serializer context so
                    // the deserialization callbacks can read them.
                    var serializer = CreateSerializer(fileName, numDevices, customDataFactory);
                    return serializer.Deserialize<Frame>(fs);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
                return null;
            }
        }

        private static string CreateNextFilename(string directory)
        {
            if (!Directory.Exists(directory))
            {
                return null;
            }

            // The file pattern and the regex are fixed strings looked up by id. Only top-level
            // files matching both count toward numbering.
            var files = Directory.GetFiles(directory, GetString(9554), SearchOption.TopDirectoryOnly);
            var regex = new Regex(GetString(9568));

            var matchingFiles = files.Where(f => regex.IsMatch(f))
                .ToList();

            // With no matching files, index stays -1, so the first file is numbered 0. If the
            // highest number found is 7, the next file is numbered 8.
            var index = -1;
            if (matchingFiles.Count > 0)
            {
                // The newest number is the highest number among all matches that GetFiles returns.
                index = matchingFiles.Max(f =>
                {
                    // The number is the part of the file name that follows the looked-up prefix
                    // and one more character.
                    var lastName = Path.GetFileNameWithoutExtension(f);
                    var number = null == lastName
                        ? null
                        : lastName.Substring(GetString(9640).Length + 1);
                    // A number part that does not parse counts as 0, so if none parse the next
                    // file is numbered 1.
                    int.TryParse(number, out var parsed);
                    return parsed;
                });
            }

            // Numbering stops at 99999, so once a file with that number or higher exists, no new
            // name is produced and callers receive null.
            if (index >= 99999)
            {
                return null;
            }

            return Path.Combine(directory,
                string.Format(GetString(9650),
                GetString(9640),
                (index + 1), GetString(9692)));
        }

        private static DefaultJsonSerializer CreateSerializer(
                string fileName,
                IEnumerable<IAcquisitionDeviceInfo> cameraPorts = null,
                IAcquisitionCustomDataFactory customDataFactory = null)
        {
            // The shared default settings get the file context only while the serializer is being
            // built, and their previous context is put back afterwards.
            var settings = DefaultJsonSerializer.DefaultSettings;
            var previousContext = settings.Context;
            // The StreamingContext marks a file operation and carries the SerializationContext
            // that OnDeserializing and OnDeserialized cast back.
            settings.Context = new StreamingContext(
                    StreamingContextStates.File,
                    new SerializationContext
                    {
                        FileName = fileName,
                        CamerasPorts = cameraPorts,
                        AcquisitionCustomDataFactory = customDataFactory
                    });
            var serializer = new DefaultJsonSerializer(settings);
            settings.Context = previousContext;
            return serializer;
        }

        /// <summary>
        /// Returns a fixed string looked up by numeric id. It supplies the default project name and
        /// the file naming pattern and format.
        /// </summary>
        private static string GetString(int id)
        {
            return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(id);
        }

        #endregion Methods

        #region Event Handlers

        private void AddBurstForDevice(IAcquisitionDeviceInfo device)
        {
            Add(new Burst(device));
        }

        private void AddBurst(Burst burst)
        {
            Add(burst);
        }

        private static void LogError(string message)
        {
            Logger.Error(message);
        }

        /// <summary>
        /// Runs before members are filled in. It registers this frame in the context and takes its
        /// FileName from the file being read.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            var serializationContext = (SerializationContext)context.Context;
            serializationContext.Frame = this;
            FileName = serializationContext.FileName;
        }

        /// <summary>
        /// Runs after members are filled in. It adds empty bursts for devices the file has no burst
        /// for, so a loaded frame covers every device passed to Load.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            var serializationContext = (SerializationContext)context.Context;
            Pad(serializationContext.CamerasPorts);
        }

        #endregion Event Handlers

        /// <summary>
        /// Carries per-load data from Load into the deserialization callbacks.
        /// </summary>
        internal class SerializationContext
        {
            private string _fileName;
            private string _playbackDirectory;
            private Frame _frame;
            private IAcquisitionCustomDataFactory _acquisitionCustomDataFactory;
            private IEnumerable<IAcquisitionDeviceInfo> _camerasPorts;

            public string PlaybackDirectory
            {
                get => _playbackDirectory;
                private set
                {
                    _playbackDirectory = value;
                }
            }

            public Frame Frame
            {
                get => _frame;
                set
                {
                    _frame = value;
                }
            }

            public string FileName
            {
                get => _fileName;
                set
                {
                    _fileName = value;
                    // Setting FileName also derives PlaybackDirectory as the file's directory.
                    PlaybackDirectory = Path.GetDirectoryName(FileName);
                }
            }

            public IAcquisitionCustomDataFactory AcquisitionCustomDataFactory
            {
                get => _acquisitionCustomDataFactory;
                set => _acquisitionCustomDataFactory = value;
            }

            public IEnumerable<IAcquisitionDeviceInfo> CamerasPorts
            {
                get => _camerasPorts;
                set => _camerasPorts = value;
            }

            public SerializationContext()
            {
            }
        }
    }
}
