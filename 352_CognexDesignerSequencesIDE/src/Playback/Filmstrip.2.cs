namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Filmstrip viewer media controller.
    /// </summary>
    internal class Filmstrip : ObservableCollection<Frame>
    {
        #region Properties

        /// <summary>
        /// the recording directory
        /// </summary>
        public string PlaybackDirectory { get; private set; }

        /// <summary>
        /// the images in this playback directory.
        /// </summary>
        public IEnumerable<AcquiredImage> Images => this.SelectMany(set => set.Images);
        #endregion

        #region Constructor and Factory Methods

        /// <summary>
        /// Recover Filmstrip from an existing playback directory.
        /// </summary>
        /// <param name="directory">The directory containing set subfolders</param>
        /// <param name="numDevices">The total number of camera ports available.</param>
        /// <returns>a Playback from directory</returns>
        public static Filmstrip Load(string directory, int numDevices)
        {
            // A missing directory yields an empty strip whose PlaybackDirectory stays null, so
            // later frame creation receives a null directory.
            var load = new Filmstrip();
            if (!Directory.Exists(directory))
            {
                return load;
            }

            load.PlaybackDirectory = directory;

            // Ordinal ordering of the file names fixes the frame order, so "10.set" sorts before
            // "9.set" unless names are padded to equal width.
            foreach (var setDir in Directory.GetFiles(directory, "*.set", SearchOption.TopDirectoryOnly).OrderBy(Path.GetFileName, StringComparer.Ordinal))
            {
                load.Add(setDir, numDevices);
            }

            return load;
        }

        /// <summary>
        /// Add FrameSet from setPath to this Filmstrip.
        /// </summary>
        /// <param name="setPath">the path to the set directory</param>
        /// <param name="numDevices">The total number of camera ports available.</param>
        private void Add(string setPath, int numDevices)
        {
            // A set file that cannot be loaded is skipped rather than failing the whole load.
            if (Frame.Load(setPath, numDevices) is var newFrameSet && newFrameSet is null)
            {
                return;
            }

            // Calls the collection's own Add, which raises CollectionChanged for any listening
            // iterator.
            this.Add(newFrameSet);
        }

        /// <summary>
        /// Adds empty images for any ports to this frame set that are not in this frame set.
        /// </summary>
        /// <param name="numDevices">The total number of camera ports available.</param>
        public void Pad(int numDevices)
        {
            // Pads every frame in place; frames already holding an image for each port are
            // expected to be left unchanged.
            foreach (var set in this)
            {
                set.Pad(numDevices);
            }
        }

        /// <summary>
        /// Creates a new frame set of empty images from the given ports that don't have an associated image. Also writes
        /// the set to disk.
        /// </summary>
        /// <param name="ports">The ports that will have empty images.</param>
        /// <returns>the new FrameSet in this Filmstrip</returns>
        public Frame AddEmptyFrame(IEnumerable<int> ports)
        {
            if (Frame.CreateEmptyFrame(this.PlaybackDirectory, ports) is var newFrame && newFrame is null)
            {
                return null;
            }

            // The frame is written before it is added, so listeners only ever see frames that have
            // already reached disk.
            newFrame.Write();
            this.Add(newFrame);
            return newFrame;
        }
        #endregion

        #region Frame Manipulation Methods

        /// <summary>
        /// Adds a frame set to the playback directory and return the appropriate frame set. The frame set is also
        /// written to disk.
        /// </summary>
        /// <param name="devicePort">The camera port where the image was or is to be acquired.</param>
        /// <param name="imagePath">Full path to the image.</param>
        /// <param name="availableDevices">the collection of all devices that are available to this device set.</param>
        /// <returns>the created frame set. (null if this frame set can't be created.)</returns>
        internal Frame AddFrameAndBurst(int devicePort, string imagePath, IEnumerable<int> availableDevices)
        {
            // Returns null without touching the collection when the frame cannot be created.
            if (Frame.CreateFrame(this.PlaybackDirectory, availableDevices, devicePort, imagePath) is var newFrame && newFrame is null)
            {
                return null;
            }

            newFrame.Write();
            this.Add(newFrame);
            return newFrame;
        }

        /// <summary>
        /// Replaces the frame set at startFrom with a new frame set. The set is also written to disk.
        /// </summary>
        /// <param name="devicePort">The camera port where the image was or is to be acquired.</param>
        /// <param name="imagePath">Full path to the image.</param>
        /// <param name="availableDevices">the collection of all devices that are available to this device set.</param>
        /// <param name="startFrom">The frame set in this playback to overwrite.</param>
        /// <returns>the modified frameset or the frameset that was added.</returns>
        internal Frame OverwriteFrame(int devicePort, string imagePath, IEnumerable<int> availableDevices, int startFrom)
        {
            // An index inside the strip rewrites that frame on disk and keeps its position; any
            // index at or past Count appends a new frame instead. A negative index is not guarded
            // and fails at the indexer.
            if (startFrom < this.Count)
            {
                var currentSet = this[startFrom];
                // Only the burst for devicePort is replaced; images from other ports stay in the
                // frame.
                currentSet.ReplaceBurst(devicePort, imagePath);
                currentSet.Write();
                return currentSet;
            }

            return this.AddFrameAndBurst(devicePort, imagePath, availableDevices);
        }

        #endregion
    }
}
