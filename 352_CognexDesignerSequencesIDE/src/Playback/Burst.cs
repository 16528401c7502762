/*
 * Holds the ordered list of up to eight acquisitions in one burst of a frame, with the camera port
 * and model they came from, and serializes it as a data contract. Every change goes through
 * InsertAt, Remove or Clear on a private observable list. Callers see only a read-only wrapper,
 * whose change events view models can follow. Images inserted from outside the frame's directory
 * are copied into it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Devices;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    [DataContract(Name = "FilmstripBurst")]
    public class Burst : INotifyPropertyChanged
    {
        private readonly ObservableCollection<Acquisition> images;
        private PropertyChangedEventHandler propertyChanged;
        private readonly ReadOnlyObservableCollection<Acquisition> imagesReadonly;

        public Burst()
        {
            this.images = new ObservableCollection<Acquisition>();
            imagesReadonly = new ReadOnlyObservableCollection<Acquisition>(images);
        }

        public Burst(IAcquisitionDeviceInfo device) : this()
        {
            CameraIndex = device.Port;
            CameraModel = device.ModelName;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: combine with the delegate just read and store the result
                // only if the field still holds that delegate. Otherwise retry with the newer one,
                // so a concurrent add or remove is not lost.
                var original = propertyChanged;
                PropertyChangedEventHandler a;
                do
                {
                    a = original;
                    original = System.Threading.Interlocked.CompareExchange(ref propertyChanged, a + value, a);
                } while (a != original);
            }

            remove
            {
                var original = propertyChanged;
                PropertyChangedEventHandler a;
                do
                {
                    a = original;
                    original = System.Threading.Interlocked.CompareExchange(ref propertyChanged, a - value, a);
                } while (a != original);
            }
        }

        public bool HasImages => Images.Any();

        public ReadOnlyObservableCollection<Acquisition> Images => imagesReadonly;

        /// <summary>
        /// The setter empties the list and re-adds each element at its own index through InsertAt.
        /// An array longer than eight throws, elements outside the frame directory are copied, and
        /// null leaves the burst empty.
        /// </summary>
        [DataMember(Name = "Images")]
    public Acquisition[] SerializedImages
        {
            get => Images.ToArray();
            set
            {
                images.Clear();
                if (value != null)
                {
                    value.ForEach((i, img) => InsertAt(i, img));
                }
            }
        }

        [DataMember(Name = "CameraModel")]
        public string CameraModel
        {
            get;
            private set;
        }

        [DataMember]
        public int CameraIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Capacity rule checked by InsertAt: with 7 images there is room for one more, with 8
        /// there is none.
        /// </summary>
        public bool HasRoom => Images.Count < 8;

        public string FrameDirectory
        {
            get
            {
                // Null when there is no frame or the frame has no file name, which turns off
                // copying in InsertAt.
                if (!string.IsNullOrEmpty(Frame?.FileName))
                    return Path.GetDirectoryName(Frame.FileName);
                return null;
            }
        }

        internal Frame Frame
        {
            get;
            set;
        }

        public Burst Add(Acquisition image)
        {
            InsertAt(Images.Count, image);
            return this;
        }

        public void InsertAt(int index, Acquisition image)
        {
            // The index may equal Count to append: with 3 images, index 3 appends and index 4
            // throws. A full burst throws before the index is checked.
            if (!HasRoom)
                throw new InvalidOperationException("Max outputs of a burst is 8");
            if (index < 0 || index > Images.Count)
                throw new ArgumentException("index is out of range");
            if (!string.IsNullOrEmpty(FrameDirectory))
            {
                if (IsBurstImage(image))
                    image.CopyToDirectory(FrameDirectory);
            }

            images.Insert(index, image);
        }

        /// <summary>
        /// True when the image's path lies in a directory other than the frame's, so it still needs
        /// copying next to the frame.
        /// </summary>
        private bool IsBurstImage(Acquisition a)
        {
            return FrameDirectory != Path.GetDirectoryName(a.Path);
        }


        public void Remove(Acquisition acquisition)
        {
            if (!Images.Contains(acquisition))
                throw new ArgumentException("ph0800_Frame_CommandFailed");
            images.Remove(acquisition);
        }

        public void Clear()
        {
            images.Clear();
        }

        /// <summary>
        /// Runs before the data members are set, so FrameDirectory is already known when the
        /// SerializedImages setter inserts images. The context must carry a
        /// Frame.SerializationContext, or the cast throws.
        /// </summary>
        [OnDeserializing]
        void FindFrame(StreamingContext context)
        {
            var serializationContext = (Frame.SerializationContext)context.Context;
            Frame = serializationContext.Frame;
        }

        public IEnumerable<string> GetFileNames()
        {
            var filenames = new List<string>();
            // For each image, its custom data file names come before its own path.
            foreach (var image in Images)
            {
                if (image.CustomData != null)
                {
                    filenames.AddRange(image.CustomData.GetFileNames());
                }

                filenames.Add(image.Path);
            }

            return filenames;
        }
    }
}
