/*
 * Holds up to eight acquisitions taken by one camera, together with the camera's index, model and
 * product family. The images are exposed read-only, so every insert goes through the room and
 * index checks. Removal writes the owning Frame when one is attached. During deserialization the
 * burst registers itself in the shared Frame.SerializationContext before its images load. Once
 * loaded, it settles the product family and signals the context so acquisitions can create their
 * custom data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Filmstrip.Helpers;

namespace Cognex.Filmstrip
{
    [DataContract(Name = "FilmstripBurst")]
    public partial class Burst : INotifyPropertyChanged
    {
        private const int MAX_IMAGES = 8;

        private readonly ObservableCollection<Acquisition> _images = new ObservableCollection<Acquisition>();

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public Burst()
        {
            Images = new ReadOnlyObservableCollection<Acquisition>(_images);
        }

        public Burst(IAcquisitionSource device) : this()
        {
            CameraIndex = device.Port;
            CameraModel = device.ModelName;
            CameraProductFamily = device.ProductFamilyName;
        }

        public bool HasImages => Images.Any();

        public ReadOnlyObservableCollection<Acquisition> Images { get; }

        [DataMember(Name = "Images")]
        public Acquisition[] SerializedImages
        {
            get { return Images.ToArray(); }
            set
            {
                // Clears first, then reinserts through InternalInsertAt, so an array longer than
                // eight throws and an empty or null array leaves the burst empty.
                _images.Clear();
                if (value != null)
                    value.ForEach((i, acq) => InternalInsertAt(i, acq));
            }
        }

        [DataMember(Name = "CameraModel")]
        public string CameraModel { get; private set; }
        [DataMember(Name = "CameraProductFamily")]
        public string CameraProductFamily { get; private set; }
        [DataMember]
        public int CameraIndex { get; private set; }

        public bool HasRoom
        {
            // With seven images one more fits; with eight, every insert throws.
            get { return Images.Count < MAX_IMAGES; }
        }

        internal Frame Frame { get; set; }

        public Burst Add(Acquisition image)
        {
            InternalInsertAt(Images.Count, image);
            return this;
        }

        public void InsertAt(int index, Acquisition image)
        {
            InternalInsertAt(index, image);
        }

        public void Remove(Acquisition acquisition)
        {
            if (!Images.Contains(acquisition))
                throw new ArgumentException(nameof(acquisition));

            // A burst with no Frame skips both the writability check and the write below.
            if (Frame?.IsWritable == false)
                throw new InvalidOperationException("Frame is not writable");

            _images.Remove(acquisition);
            Frame?.Write();
        }

        public void Clear()
        {
            // Unlike Remove, this neither checks writability nor writes the frame.
            _images.Clear();
        }

        public IEnumerable<string> GetFileNames()
        {
            var meta = new List<string>();
            // Per image, custom-data files come before the image path, the reverse of the order in
            // Acquisition.GetFileNames.
            foreach (var image in Images)
            {
                if (image.CustomData != null)
                    meta.AddRange(image.CustomData.GetFileNames());

                meta.Add(image.Path);
            }

            return meta;
        }


        private void InternalInsertAt(int index, Acquisition image)
        {
            if (!HasRoom)
                throw new InvalidOperationException("Too many images!");
            // Valid indexes run from 0 to Count inclusive, and Count appends: with three images,
            // index 3 appends and index 4 throws.
            if (index < 0 || index > Images.Count)
                throw new ArgumentException(nameof(index));
            _images.Insert(index, image);
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            var serializationContext = (Frame.SerializationContext)context.Context;
            this.Frame = serializationContext.Frame;
            // Set before the images deserialize, so each Acquisition's handler can read this
            // burst's product family from the context.
            serializationContext.Burst = this;
        }


        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            var serializationContext = (Frame.SerializationContext)context.Context;
            if (CameraModel != null)
                CameraModel = string.Intern(CameraModel); // I will live in memory forever...

            if (CameraProductFamily != null)
            {
                CameraProductFamily = string.Intern(CameraProductFamily);
            }
            else
            {
                // Backwards compatibility: will use camera model as product family.
                CameraProductFamily = CameraModel; 
            }

            // Runs after the product family is settled, because the acquisitions' custom data
            // factory reads it.
            serializationContext.OnBurstDeserialized();
        }
    }
}
