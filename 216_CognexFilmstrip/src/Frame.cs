/*
 * Represents one recorded frame as a JSON file that holds one burst per camera, and keeps that
 * file, its image files and the in-memory model in step. Bursts enter only through Add, which sets
 * each burst's back-reference, and the public Bursts view is a read-only wrapper over the private
 * list. Load builds a serializer whose streaming context carries the file name and camera list, so
 * the deserialization callbacks can set FilePath and pad missing cameras with placeholder bursts.
 * Renaming through FileName moves the file, evicts the old image paths from the bitmap cache,
 * renames the images and rewrites the JSON.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Helpers;
using Cognex.Filmstrip.Properties;
using Cognex.Filmstrip.Serialization;
using Newtonsoft.Json;

namespace Cognex.Filmstrip
{
    [DataContract(Name = "FilmstripFrame")]
    public partial class Frame : INotifyPropertyChanged
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(Frame));
        public const string FILE_EXTENSION = "cfg";
        /// <summary>
        /// Owned list behind Bursts; change it only through Add or the SerializedBurst setter so
        /// that every burst gets its Frame set.
        /// </summary>
        private readonly ObservableCollection<Burst> _bursts = new ObservableCollection<Burst>();

        public Frame(string projectName) : this()
        {
            // New frames get a sortable local-time string with milliseconds; the JSON constructor
            // instead keeps whatever string was saved.
            RecordingDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff");

            if (string.IsNullOrEmpty(projectName))
            {
                // A null or empty project name falls back to a fixed default, so new frames always
                // carry a project name.
                projectName = "New_Project";
            }

            ProjectName = projectName;
        }

        /// <summary>
        /// Shared by both public constructors, and the only place the read-only Bursts view over
        /// the private list is created.
        /// </summary>
        private Frame()
        {
            Bursts = new ReadOnlyObservableCollection<Burst>(_bursts);
        }

        /// <summary>
        /// Used by Json.NET when loading, so the stored recording date is kept rather than
        /// regenerated.
        /// </summary>
        [JsonConstructor]
        public Frame(string recordingDate, string projectName) : this()
        {
            RecordingDate = recordingDate;
            // Interned so that many loaded frames from the same project share one string instance.
            ProjectName = string.Intern(projectName);
        }

        public string? FilePath { get; internal set; }
        public string? FileName
        {
            get => Path.GetFileNameWithoutExtension(FilePath!);
            set
            {
                // Case-insensitive, so changing only the letter case of the name neither moves the
                // file nor renames images.
                if (String.Equals(FileName, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                // Target path in the same directory, with the current extension kept.
                string oldFilePath = GetNewFilePath(value!);

                // The move happens before FilePath is updated, so if File.Move throws, the frame
                // still points at its existing file.
                File.Move(FilePath!, oldFilePath);
                FilePath = oldFilePath;

                // Cached bitmaps are keyed by image path, so entries for the current paths are
                // evicted before the images are renamed.
                Images.Select(acq => acq.Path)
                    .ForEach(BitmapHelper.RemoveFromImageCache);

                RenameImages();
            }
        }
        public bool IsWritable => !string.IsNullOrEmpty(FilePath) && !new FileInfo(FilePath).IsReadOnly;

        public ReadOnlyObservableCollection<Burst> Bursts { get; }

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s, p) => { };

        public bool HasImages => Bursts.Any(b => b.HasImages);

        public IEnumerable<Acquisition> Images => Bursts.SelectMany(burst => burst.Images);

        /// <summary>
        /// Json.NET reads and writes the bursts through this array under the name CameraImages; the
        /// setter discards all current bursts and routes each new one through Add.
        /// </summary>
        [DataMember(Name = "CameraImages")]
        public Burst[] SerializedBurst
        {
            get => Bursts.ToArray();
            set
            {
                _bursts.Clear();
                value.ForEach(burst => Add(burst));
            }
        }

        [DataMember(Name = "ProjectName")]
        public string? ProjectName { get; private set; }

        [DataMember(Name = "RecordingDate")]
        public string? RecordingDate { get; private set; }

        /// <summary>
        ///     Create a new frame file name, based on the current name. The existing name will be completely
        ///     replaced, but the file's extension will be kept the same.
        /// </summary>
        /// <param name="newFileName">New name to give the frame. This must not include an extension.</param>
        /// <returns>The file name with the new Frame name included.</returns>
        public string GetNewFilePath(string newFileName)
        {
            string directory = Path.GetDirectoryName(FilePath!)!;
            string extension = Path.GetExtension(FilePath)!;
            // Example: FilePath D/run.cfg with newFileName "take" gives D/take.cfg; a name
            // containing a dot would have its last dotted part replaced by the extension.
            return Path.ChangeExtension(Path.Combine(directory, newFileName), extension);
        }

        public IEnumerable<string?> GetFileNames()
        {
            // The frame's own file comes first, followed by each burst's file names in burst
            // order.
            List<string?> paths = new List<string?>();
            paths.Add(this.FilePath);
            foreach (Burst burst in this.Bursts)
            {
                paths.AddRange(burst.GetFileNames());
            }

            return paths;
        }

        public static Frame CreateEmptyFrame(string directory, IEnumerable<IAcquisitionSource> devices, string projectName,
            string frameFileName)
        {
            if (frameFileName == null)
            {
                throw new ArgumentNullException(nameof(frameFileName));
            }

            // Example: directory D and name "run" give D/run.cfg, then one placeholder burst is
            // added per device, in device order.
            Frame frame = new Frame(projectName) {FilePath = Path.Combine(directory, frameFileName + "." + FILE_EXTENSION)};
            devices.ForEach(frame.AddPlaceholder);
            return frame;
        }

        private void AddPlaceholder(IAcquisitionSource device)
        {
            Add(new Burst(device));
        }

        public Frame Add(Burst burst)
        {
            // The back-reference is set before the burst enters the collection, so
            // collection-changed handlers already see it attached to this frame; returns this for
            // chaining.
            burst.Frame = this;
            _bursts.Add(burst);
            return this;
        }

        private static void LogError(string errMessage)
        {
            _logger.Error(errMessage);
        }

        public void Write()
        {
            // A frame without a path is silently not written.
            if (string.IsNullOrEmpty(FilePath)) { return; }
            try
            {
                // FileMode.Create truncates an existing file before the new JSON is written.
                using (FileStream fs = new FileStream(FilePath!, FileMode.Create))
                {
                    Serialize(this, fs, CreateSerializer(FilePath!));
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed; callers get no signal that the write did not
                // happen.
                LogError(e.Message);
            }
        }

        public void RenameImages()
        {
            // A single image takes the frame name itself, with no counter suffix.
            if (this.Images.Count() == 1)
            {
                this.Images.First().Rename(FileName!);
                Write();
                return;
            }

            int index = 0;
            // ToDictionary runs the value selector once per distinct path in order of first
            // appearance, so names are numbered with four digits; e.g. frame "run" with paths p1,
            // p2, p1 maps p1 to run_0000 and p2 to run_0001.
            Dictionary<string, string> newNames = this.Images.Select(acq => acq.Path)!
                .Distinct()
                .ToDictionary(fileName => fileName, fileName => $"{FileName}_{index++:D4}");

            foreach (Acquisition acq in this.Images)
            {
                // Acquisitions that share a path all receive that path's single new name.
                acq.Rename(newNames[acq.Path!]);
            }

            // Saved once, after every image has been renamed.
            Write();
        }

        internal void Pad(IEnumerable<IAcquisitionSource> cameraIndices)
        {
            try
            {
                // Adds a placeholder for each source whose Port matches no existing burst's
                // CameraIndex; existing bursts are kept untouched.
                cameraIndices.Where(i => Bursts.All(c => c.CameraIndex != i.Port))
                    .ForEach(AddPlaceholder);
            }
            catch (Exception e)
            {
                // Printed and rethrown, so the failure still reaches the deserializer.
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Per-serializer state reached by deserialization callbacks through
        /// StreamingContext.Context.
        /// </summary>
        internal class SerializationContext
        {
            private string? _fileName;
            public string? PlaybackDirectory { get; private set; }
            
            public Frame? Frame { get; set; }
            public Burst? Burst { get; set; }
            public string? FileName
            {
                get => _fileName;
                set
                {
                    _fileName = value;
                    // Setting the file name also derives and interns its directory, e.g. D/run.cfg
                    // gives D.
                    PlaybackDirectory = string.Intern(Path.GetDirectoryName(FileName)!);
                }
            }

            public IAcquisitionCustomDataFactory? AcquisitionCustomDataFactory { get; set; }
            public IEnumerable<IAcquisitionSource>? CamerasPorts { get; set; }
            public event EventHandler? BurstDeserialized;

            public void OnBurstDeserialized()
            {
                BurstDeserialized?.Invoke(this, EventArgs.Empty);
            }
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Runs before members are read: records this frame in the shared context and takes
            // FilePath from the file being loaded.
            SerializationContext serializationContext = (SerializationContext) context.Context;
            serializationContext.Frame = this;
            FilePath = serializationContext.FileName;
        }
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            SerializationContext serializationContext = (SerializationContext) context.Context;
            // Runs after the bursts have been read, adding placeholders for cameras the file has
            // no burst for.
            Pad(serializationContext.CamerasPorts!);
        }

        internal static Frame? Load(string fileName,
            IEnumerable<IAcquisitionSource>? numDevices, IAcquisitionCustomDataFactory? customDataFactory)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return Deserialize(fs, CreateSerializer(fileName, numDevices, customDataFactory));
                }
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Exceptions from inside callbacks arrive wrapped; a NotSupportedException is
                // logged as info, any other as an error, and both make Load return null.
                if (e.InnerException is NotSupportedException ex)
                {
                    _logger.Info(ex.Message);
                    return null;
                }
                else
                {
                    _logger.Error(e.InnerException!.Message);
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any other failure, such as a missing or unreadable file, is logged and yields
                // null.
                _logger.Error(e.Message);
                return null;
            }
        }

        private static JsonSerializer CreateSerializer(string fileName,
            IEnumerable<IAcquisitionSource>? cameraIndices = null, IAcquisitionCustomDataFactory? customDataFactory = null) 
        {
            // TypeNameHandling.Objects writes a type name for every object, and TypeNameBinder
            // controls how those names map to types on load.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Objects, 
                Formatting = Newtonsoft.Json.Formatting.Indented
            };
            
            // JsonSerializer.Create copies the settings into the new serializer, so restoring the
            // settings' previous context in finally leaves the returned serializer's context
            // intact.
            var oldContext = settings.Context;
            try
            {
                settings.Context = new StreamingContext(StreamingContextStates.File, new SerializationContext
                {
                    FileName = fileName, 
                    CamerasPorts = cameraIndices,
                    AcquisitionCustomDataFactory = customDataFactory
                });
                settings.Binder = new TypeNameBinder();
                
                return JsonSerializer.Create(settings);
            }
            finally
            {
                settings.Context = oldContext;
            }
        }

        private static Frame Deserialize(Stream stream, JsonSerializer serializer)
        {
            // Strict UTF-8 without a BOM that throws on invalid bytes; leaveOpen is true, so the
            // caller's using closes the stream.
            using (StreamReader sr = new StreamReader(stream, new UTF8Encoding(false, true), false, 1024, true))
            using (JsonTextReader reader = new JsonTextReader(sr))
            {
                return serializer.Deserialize<Frame>(reader)!;
            }
        }

        // I put the arguments this way around to mirror "WriteXML"
        public static void Serialize(object value, Stream stream, JsonSerializer serializer)
        {
            using StreamWriter sw = new StreamWriter(stream, new UTF8Encoding(false, true), 1024, true);
            using JsonTextWriter writer = new JsonTextWriter(sw);
            // The writer is flushed when the usings end, and the stream stays open for the caller.
            serializer.Serialize(writer, value);
        }
    }
}
