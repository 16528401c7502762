namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Sequences.IDE;

    /// <summary>
    /// Represents the contents of a playback
    /// </summary>
    public class Filmstrip
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Filmstrip"/> class.
        /// </summary>
        public Filmstrip(string projectName)
        {
            this.frames = new ObservableCollection<Frame>();
            // The wrapper shares the same list, so observers see every change, but only this class
            // can alter it.
            this.read = new ReadOnlyObservableCollection<Frame>(this.frames);
            this.projectName = projectName;
        }

        private readonly ObservableCollection<Frame> frames;

        private readonly string projectName;

        private readonly ReadOnlyObservableCollection<Frame> read;

        /// <summary>
        /// Gets a read-only collection of frames
        /// </summary>
        public ReadOnlyObservableCollection<Frame> Frames
        {
            get { return this.read; }
        }

        private string playbackDirectory;

        /// <summary>
        /// Gets the playback directory
        /// </summary>
        public string PlaybackDirectory
        {
            get { return this.playbackDirectory; }
            internal set { this.playbackDirectory = value; }
        }

        /// <summary>
        /// Gets a collection of images corresponding to the frames in the filmstrip
        /// </summary>
        public IEnumerable<Acquisition> Images
        {
            get { return this.Frames.SelectMany(set => set.Images); }
        }

        /// <summary>
        /// Adds the specified frame to the filmstrip
        /// </summary>
        /// <param name="frame"></param>
        public void Add(Frame frame)
        {
            // Null frames are ignored.
            if (frame != null)
            {
                this.frames.Add(frame);
            }
        }

        /// <summary>
        /// Adds a new empty frame to the filmstrip
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        public Frame AddEmptyFrame(IEnumerable<IAcquisitionDeviceInfo> devices)
        {
            // PlaybackDirectory may still be null here if Load found no folder.
            Frame frame = Frame.CreateEmptyFrame(this.PlaybackDirectory, devices, this.projectName);
            this.Add(frame);
            return frame;
        }

        /// <summary>
        /// Deletes the specified frame
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        public IEnumerable<string> Delete(Frame frame, bool deleteImages)
        {
            // We can still delete the file if this fails
            File.Delete(frame.FileName);

            // In this branch, images stay on disk even if no other frame uses them.
            if (!deleteImages)
            {
                // Remove the frame from the filmstrip
                this.Remove(frame);

                // If we didn't try to delete images then return an empty list of failures
                return Enumerable.Empty<string>();
            }

            // Save the images to delete AFTER removing the frame so that are not considered to be in use
            var images = this.Images.Where(acq1 => this.Frames.Except(new[] { frame }).SelectMany(f => f.Images).All(acq2 => acq1.Path != acq2.Path)).Distinct().ToArray();

            // Remove the frame from the filmstrip
            this.Remove(frame);

            // Now delete the images
            var failures = new List<string>();
            // Example: frame A uses a.bmp and b.bmp, and frame B uses b.bmp; deleting A removes
            // only a.bmp.
            foreach (var image in images)
            {
                try
                {
                    image.Delete();
                }
                catch (Exception)
                {
                    // One failed delete does not stop the rest; its path is returned so the caller
                    // can report it.
                    failures.Add(image.Path);
                }
            }

            // Empty when every image that no other frame used was deleted.
            return failures;
        }

        /// <summary>
        /// Loads a new filmstrip with the specified directory and camera indices
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="cameraIndices"></param>
        /// <returns></returns>
        public static Filmstrip Load(string directory, IEnumerable<IAcquisitionDeviceInfo> cameraIndices, string projectName, IAcquisitionCustomDataFactory customDataFactory)
        {
            var playback = new Filmstrip(projectName);
            // A missing folder gives an empty strip with no PlaybackDirectory.
            if (!Directory.Exists(directory))
            {
                return playback;
            }

            playback.PlaybackDirectory = directory;
            // Ordinal file-name order keeps the frame order the same on every machine and culture;
            // subfolders are not searched.
            foreach (var item in Directory.GetFiles(directory, "*." + Frame.FILE_EXTENSION, SearchOption.TopDirectoryOnly).OrderBy(Path.GetFileName, StringComparer.Ordinal))
            {
                playback.AddFile(item, cameraIndices, customDataFactory);
            }
            
            return playback;
        }

        private void AddFile(string fileName, IEnumerable<IAcquisitionDeviceInfo> cameraIndices, IAcquisitionCustomDataFactory customDataFactory)
        {
            var frame = Frame.Load(fileName, cameraIndices, customDataFactory);
            // A null result from Frame.Load skips that file instead of failing the whole load.
            if (frame != null)
            {
                this.Add(frame);
            }
        }

        /// <summary>
        /// Removes the specified frame from the filmstrip.
        /// </summary>
        /// <param name="frame"></param>
        public void Remove(Frame frame)
        {
            if (frame != null)
            {
                // Removing a frame that is not in the strip does nothing.
                this.frames.Remove(frame);
            }
        }

        internal void Pad(IEnumerable<IAcquisitionDeviceInfo> cameraIndices)
        {
            // Built once so every frame pads against the same device list.
            var cameraIndicesArr = cameraIndices.ToArray();
            foreach (var frame in this.Frames)
            {
                frame.Pad(cameraIndicesArr);
            }
        }

        /// <summary>
        /// Clears the filmstrip
        /// </summary>
        internal void Clear()
        {
            // Only empties the list; no frame or image files are deleted.
            this.frames.Clear();
        }
    }
}
