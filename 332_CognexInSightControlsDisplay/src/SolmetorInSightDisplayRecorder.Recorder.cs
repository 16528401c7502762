using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Records the images a display shows into a folder, and plays a folder of images back
    /// through the display's sensor (each image is sent to the sensor, which runs the job on it).
    /// The display's Record and Play toggles (its RecordActive and PlayActive values) switch
    /// recording and timed playback on and off; the settings live in Options.
    /// </summary>
    public class SolmetorInSightDisplayRecorder : IDisposable, IRecordOptionsModel
    {
        private static readonly string[] sImageExtensions = { ".bmp", ".jpg", ".jpeg", ".png" };
        private const int MaxRecentPlaybackFolders = 8;
        internal const string GoodFolder = "Good";
        internal const string BadFolder = "Bad";

        private readonly SolmetorInSightDisplay mDisplay;
        private readonly string mSensorName;
        private SolmetorInSightDisplayRecorderOptions mOptions;
        private readonly List<string> mPlaybackBuffer = new List<string>();
        private readonly List<string> mRecentPlaybackFolders = new List<string>();
        private readonly System.Windows.Forms.Timer mPlayTimer = new System.Windows.Forms.Timer();
        private int mPlaybackIndex = -1;
        private int mRecordIndex;
        private string mRecordFilename = string.Empty;
        private int mDeferImageLoading;
        private bool mImageLoadPending;

        public event EventHandler RecordFolderChanged;
        public event EventHandler PlaybackFolderChanged;
        public event EventHandler PlaybackFolderSizeChanged;
        public event EventHandler PlaybackIndexChanged;

        /// <summary>
        /// A recorder for the display; the images of the sensor sensorName go into a folder of
        /// that name under the default record folder.
        /// </summary>
        public SolmetorInSightDisplayRecorder(SolmetorInSightDisplay display, string sensorName)
        {
            mDisplay = display;
            mSensorName = sensorName ?? string.Empty;
            mOptions = new SolmetorInSightDisplayRecorderOptions();
            string folder = DisplayRecorderSystemDefaults.RecordFolder;
            if (!string.IsNullOrEmpty(folder) && mSensorName.Length > 0)
            {
                folder = Path.Combine(folder, SafeFileName(mSensorName));
            }
            mOptions.RecordFolder = folder;
            mOptions.RecordMax = DisplayRecorderSystemDefaults.RecordMax;
            mOptions.RecordResolution = DisplayRecorderSystemDefaults.RecordResolution;
            mOptions.RecordBitDepth = DisplayRecorderSystemDefaults.RecordBitDepth;
            mOptions.RecordFilenameFormat = DisplayRecorderSystemDefaults.RecordFilenameFormat;

            mPlayTimer.Tick += PlayTimer_Tick;
            if (mDisplay != null)
            {
                mDisplay.ResultsChanged += Display_ResultsChanged;
                mDisplay.PlayActiveChanged += Display_PlayActiveChanged;
            }
            LoadPlaybackFolder();
        }

        public void Dispose()
        {
            mPlayTimer.Stop();
            mPlayTimer.Dispose();
            if (mDisplay != null)
            {
                mDisplay.ResultsChanged -= Display_ResultsChanged;
                mDisplay.PlayActiveChanged -= Display_PlayActiveChanged;
            }
        }

        #region Settings

        /// <summary>
        /// The display the recorder records from and plays back into.
        /// </summary>
        public SolmetorInSightDisplay RecorderDisplay
        {
            get { return mDisplay; }
        }

        /// <summary>
        /// All settings at once; assigning new options reloads the playback folder.
        /// </summary>
        public SolmetorInSightDisplayRecorderOptions Options
        {
            get { return mOptions; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                mOptions = value;
                OnRecordFolderChanged();
                LoadPlaybackFolder();
            }
        }

        public bool AlwaysShowOptions
        {
            get { return mOptions.AlwaysShowOptions; }
            set { mOptions.AlwaysShowOptions = value; }
        }

        public string RecordFilenameFormat
        {
            get { return mOptions.RecordFilenameFormat; }
            set { mOptions.RecordFilenameFormat = value; }
        }

        public string RecordFolder
        {
            get { return mOptions.RecordFolder; }
            set
            {
                if (mOptions.RecordFolder != value)
                {
                    mOptions.RecordFolder = value;
                    mRecordIndex = 0;
                    OnRecordFolderChanged();
                }
            }
        }

        public int RecordMax
        {
            get { return mOptions.RecordMax; }
            set { mOptions.RecordMax = value; }
        }

        public int RecordMaxLimit
        {
            get { return DisplayRecorderSystemDefaults.RecordMaxLimit; }
        }

        public SolmetorRecordMode RecordMode
        {
            get { return mOptions.RecordMode; }
            set { mOptions.RecordMode = value; }
        }

        public Sensor.SolmetorImageResolution RecordResolution
        {
            get { return mOptions.RecordResolution; }
            set { mOptions.RecordResolution = value; }
        }

        public Sensor.SolmetorColorBitDepth RecordBitDepth
        {
            get { return mOptions.RecordBitDepth; }
            set { mOptions.RecordBitDepth = value; }
        }

        /// <summary>
        /// The cell whose value sorts recorded images into good (non-zero) and bad (zero or in
        /// error); empty uses GetDefaultRecordWatchCell.
        /// </summary>
        public string RecordWatchCell
        {
            get { return mOptions.RecordWatchCell; }
            set { mOptions.RecordWatchCell = value; }
        }

        /// <summary>
        /// Supplies the watch cell when none is set (the job view names the job's pass/fail cell).
        /// </summary>
        public Func<string> GetDefaultRecordWatchCell { get; set; }

        public bool PlaybackContinuous
        {
            get { return mOptions.PlaybackContinuous; }
            set { mOptions.PlaybackContinuous = value; }
        }

        /// <summary>
        /// Seconds between two images while playing.
        /// </summary>
        public double PlaybackDelay
        {
            get { return mOptions.PlaybackDelay; }
            set
            {
                mOptions.PlaybackDelay = value;
                mPlayTimer.Interval = PlayInterval;
            }
        }

        public string PlaybackFolder
        {
            get { return mOptions.PlaybackFolder; }
            set
            {
                if (mOptions.PlaybackFolder != value)
                {
                    mOptions.PlaybackFolder = value;
                    LoadPlaybackFolder();
                }
            }
        }

        public string[] RecentPlaybackFolders
        {
            get { return mRecentPlaybackFolders.ToArray(); }
        }

        /// <summary>
        /// Puts the folder first in the list of recent playback folders (at most eight).
        /// </summary>
        public void AddRecentPlaybackFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }
            mRecentPlaybackFolders.RemoveAll(f => string.Equals(f, folder, StringComparison.OrdinalIgnoreCase));
            mRecentPlaybackFolders.Insert(0, folder);
            if (mRecentPlaybackFolders.Count > MaxRecentPlaybackFolders)
            {
                mRecentPlaybackFolders.RemoveRange(MaxRecentPlaybackFolders, mRecentPlaybackFolders.Count - MaxRecentPlaybackFolders);
            }
        }

        /// <summary>
        /// Trims the format and replaces characters a file name cannot hold; an empty format
        /// becomes "Image".
        /// </summary>
        public static string StandardizeRecordFilenameFormat(string format)
        {
            string result = SafeFileName((format ?? string.Empty).Trim());
            return result.Length == 0 ? "Image" : result;
        }

        private static string SafeFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        #endregion Settings

        #region Recording

        public bool RecordActive
        {
            get { return mDisplay != null && mDisplay.Controller.mRecordActive.Value; }
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.Controller.mRecordActive.Value = value;
                }
            }
        }

        /// <summary>
        /// The number the next recorded image gets; it starts again at 0 after RecordMax images.
        /// </summary>
        public int RecordIndex
        {
            get { return mRecordIndex; }
            set { mRecordIndex = Math.Max(0, value); }
        }

        /// <summary>
        /// The file the last image was recorded to.
        /// </summary>
        public string RecordFilename
        {
            get { return mRecordFilename; }
        }

        public int RecordImageCount
        {
            get { return GetImageCount(RecordFolder, RecordMode); }
        }

        /// <summary>
        /// The recorder applies each record setting as it is set, so nothing waits here.
        /// </summary>
        void IRecordOptionsModel.UpdateRecordSettings()
        {
        }

        /// <summary>
        /// The number of image files in the folder for the mode: the folder itself for All, its
        /// Good or Bad folder, both of them for Sort.
        /// </summary>
        public int GetImageCount(string path, SolmetorRecordMode mode)
        {
            if (string.IsNullOrEmpty(path))
            {
                return 0;
            }
            switch (mode)
            {
                case SolmetorRecordMode.Good:
                    return GetImageFiles(Path.Combine(path, GoodFolder)).Length;
                case SolmetorRecordMode.Bad:
                    return GetImageFiles(Path.Combine(path, BadFolder)).Length;
                case SolmetorRecordMode.Sort:
                    return GetImageFiles(Path.Combine(path, GoodFolder)).Length + GetImageFiles(Path.Combine(path, BadFolder)).Length;
                default:
                    return GetImageFiles(path).Length;
            }
        }

        /// <summary>
        /// Records the image of new results while recording (not while playing back).
        /// </summary>
        private void Display_ResultsChanged(object sender, EventArgs e)
        {
            if (!RecordActive || PlayActive)
            {
                return;
            }
            SolmetorResultSet results = mDisplay.ResultsInternal;
            if (results == null || results.Image == null || string.IsNullOrEmpty(RecordFolder))
            {
                return;
            }
            string folder = RecordFolder;
            if (RecordMode != SolmetorRecordMode.All)
            {
                bool good = IsGood(results);
                if ((RecordMode == SolmetorRecordMode.Good && !good) || (RecordMode == SolmetorRecordMode.Bad && good))
                {
                    return;
                }
                folder = Path.Combine(folder, good ? GoodFolder : BadFolder);
            }
            try
            {
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, RecordFileName(mRecordIndex));
                results.Image.Save(file, FormatOf(file));
                mRecordFilename = file;
                mRecordIndex++;
                if (RecordMax > 0 && mRecordIndex >= RecordMax)
                {
                    mRecordIndex = 0;
                }
                if (string.Equals(Path.GetFullPath(folder).TrimEnd('\\', '/'), Path.GetFullPath(PlaybackFolder ?? ".").TrimEnd('\\', '/'),
                    StringComparison.OrdinalIgnoreCase))
                {
                    Refresh();
                }
            }
            catch (Exception ex)
            {
                SolmetorInSightDisplayController.TraceError("Unable to record image to " + folder + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Good when the watch cell holds a non-zero number (or, for other cells, is not in
        /// error); without a watch cell every image is good.
        /// </summary>
        private bool IsGood(SolmetorResultSet results)
        {
            string watch = RecordWatchCell;
            if (string.IsNullOrEmpty(watch) && GetDefaultRecordWatchCell != null)
            {
                watch = GetDefaultRecordWatchCell();
            }
            if (string.IsNullOrEmpty(watch) || results.Cells == null)
            {
                return true;
            }
            SolmetorCell cell = results.Cells[new SolmetorCellLocation(watch)];
            if (cell == null || cell.Error)
            {
                return false;
            }
            if (cell is SolmetorCellFloat)
            {
                return ((SolmetorCellFloat)cell).Value != 0;
            }
            if (cell is SolmetorCellInt)
            {
                return ((SolmetorCellInt)cell).Value != 0;
            }
            return true;
        }

        /// <summary>
        /// The format (with an image extension, or .bmp) and the index, e.g. Image00042.bmp; a format
        /// holding [DateTime] gets the time of recording there instead of the index.
        /// </summary>
        private string RecordFileName(int index)
        {
            string stem = StandardizeRecordFilenameFormat(RecordFilenameFormat);
            string extension = Path.GetExtension(stem);
            if (Array.IndexOf(sImageExtensions, extension.ToLowerInvariant()) >= 0)
            {
                stem = Path.GetFileNameWithoutExtension(stem);
            }
            else
            {
                extension = ".bmp";
            }
            const string dateTimeText = "[DateTime]";
            int dateTime = stem.IndexOf(dateTimeText, StringComparison.OrdinalIgnoreCase);
            if (dateTime >= 0)
            {
                // Named by the time of recording, as the record settings' example shows it.
                string now = DateTime.Now.ToString("MM-dd-yyyy - HH.mm.ss.fff", CultureInfo.InvariantCulture);
                return stem.Remove(dateTime, dateTimeText.Length).Insert(dateTime, now) + extension;
            }
            return stem + index.ToString("D" + DisplayRecorderLimits.SizeOfIndex, CultureInfo.InvariantCulture) + extension;
        }

        private static ImageFormat FormatOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                default:
                    return ImageFormat.Bmp;
            }
        }

        #endregion Recording

        #region Playback

        public bool PlayActive
        {
            get { return mDisplay != null && mDisplay.Controller.mPlayActive.Value; }
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.Controller.mPlayActive.Value = value;
                }
            }
        }

        /// <summary>
        /// Playback needs images in the playback folder and a sensor to send them to.
        /// </summary>
        public bool PlaybackAllowed
        {
            get { return mPlaybackBuffer.Count > 0 && mDisplay != null && mDisplay.InSight != null; }
        }

        /// <summary>
        /// The image files of the playback folder, in name order.
        /// </summary>
        public IList<string> PlaybackBuffer
        {
            get { return mPlaybackBuffer.AsReadOnly(); }
        }

        public int PlaybackImageCount
        {
            get { return mPlaybackBuffer.Count; }
        }

        public string[] GetPlaybackFiles()
        {
            return mPlaybackBuffer.ToArray();
        }

        /// <summary>
        /// The image played now, -1 for none; setting it sends that image to the sensor.
        /// </summary>
        public int PlaybackIndex
        {
            get { return mPlaybackIndex; }
            set
            {
                int index = Math.Max(-1, Math.Min(value, mPlaybackBuffer.Count - 1));
                if (index == mPlaybackIndex)
                {
                    return;
                }
                mPlaybackIndex = index;
                LoadPlaybackImage();
                UpdateEditEnabled();
                if (PlaybackIndexChanged != null)
                {
                    PlaybackIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The file played now ("" for none); setting it plays that file of the folder.
        /// </summary>
        public string PlaybackFilename
        {
            get { return mPlaybackIndex >= 0 ? mPlaybackBuffer[mPlaybackIndex] : string.Empty; }
            set
            {
                int index = mPlaybackBuffer.FindIndex(f => string.Equals(f, value, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Path.GetFileName(f), value, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                {
                    PlaybackIndex = index;
                }
            }
        }

        /// <summary>
        /// While the returned object is not disposed, index changes do not send images to the
        /// sensor; disposing it sends the image of the index reached.
        /// </summary>
        public IDisposable DeferImageLoading
        {
            get { return new ImageLoadingDeferral(this); }
        }

        private sealed class ImageLoadingDeferral : IDisposable
        {
            private SolmetorInSightDisplayRecorder mRecorder;

            public ImageLoadingDeferral(SolmetorInSightDisplayRecorder recorder)
            {
                mRecorder = recorder;
                mRecorder.mDeferImageLoading++;
            }

            public void Dispose()
            {
                if (mRecorder != null)
                {
                    mRecorder.mDeferImageLoading--;
                    if (mRecorder.mDeferImageLoading == 0 && mRecorder.mImageLoadPending)
                    {
                        mRecorder.LoadPlaybackImage();
                    }
                    mRecorder = null;
                }
            }
        }

        public void PlayFirst()
        {
            PlaybackIndex = mPlaybackBuffer.Count > 0 ? 0 : -1;
        }

        public void PlayLast()
        {
            PlaybackIndex = mPlaybackBuffer.Count - 1;
        }

        /// <summary>
        /// The next image; after the last one the first when playing continuously.
        /// </summary>
        public void PlayNext()
        {
            if (mPlaybackIndex < mPlaybackBuffer.Count - 1)
            {
                PlaybackIndex = mPlaybackIndex + 1;
            }
            else if (PlaybackContinuous)
            {
                PlayFirst();
            }
        }

        public void PlayPrevious()
        {
            if (mPlaybackIndex > 0)
            {
                PlaybackIndex = mPlaybackIndex - 1;
            }
            else if (PlaybackContinuous)
            {
                PlayLast();
            }
        }

        /// <summary>
        /// Reads the playback folder again; the image played stays selected when it is still
        /// there.
        /// </summary>
        public void Refresh()
        {
            string current = PlaybackFilename;
            int oldCount = mPlaybackBuffer.Count;
            mPlaybackBuffer.Clear();
            mPlaybackBuffer.AddRange(GetImageFiles(PlaybackFolder));
            mPlaybackIndex = current.Length > 0 ? mPlaybackBuffer.IndexOf(current) : -1;
            UpdateEditEnabled();
            if (oldCount != mPlaybackBuffer.Count && PlaybackFolderSizeChanged != null)
            {
                PlaybackFolderSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The same for image imageIndex of each record; a record here is one image file, so every
        /// index reads that file. Returns how many playback images the range holds.
        /// </summary>
        public int GetPlaybackThumbnails(ref TelvarenImage[] images, int start, int count, int imageIndex, Size size)
        {
            GetPlaybackThumbnails(ref images, start, count, size);
            return Math.Max(0, Math.Min(count, mPlaybackBuffer.Count - Math.Max(0, start)));
        }

        /// <summary>
        /// Thumbnails of the playback images start .. start + count - 1 into images[0..], each
        /// scaled to fit size (aspect kept); unreadable files give null.
        /// </summary>
        public void GetPlaybackThumbnails(ref TelvarenImage[] images, int start, int count, Size size)
        {
            if (images == null || images.Length < count)
            {
                images = new TelvarenImage[count];
            }
            for (int i = 0; i < count; i++)
            {
                int index = start + i;
                images[i] = null;
                if (index < 0 || index >= mPlaybackBuffer.Count)
                {
                    continue;
                }
                try
                {
                    using (Image source = Image.FromFile(mPlaybackBuffer[index]))
                    {
                        double scale = Math.Min((double)size.Width / source.Width, (double)size.Height / source.Height);
                        int width = Math.Max(1, (int)(source.Width * scale));
                        int height = Math.Max(1, (int)(source.Height * scale));
                        Bitmap thumb = new Bitmap(width, height);
                        using (Graphics g = Graphics.FromImage(thumb))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            g.DrawImage(source, 0, 0, width, height);
                        }
                        images[i] = new TelvarenImage(thumb);
                    }
                }
                catch (Exception ex)
                {
                    SolmetorInSightDisplayController.TraceError("Unable to read " + mPlaybackBuffer[index] + "\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the display's play actions from the playback position: first/previous need an
        /// image before the current one, next/last one after it, play any image.
        /// </summary>
        public void UpdateEditEnabled()
        {
            if (mDisplay == null)
            {
                return;
            }
            SolmetorInSightDisplayController controller = mDisplay.Controller;
            int count = mPlaybackBuffer.Count;
            controller.mCanPlay.Value = count > 0;
            controller.mCanPlayFirst.Value = count > 0 && mPlaybackIndex != 0;
            controller.mCanPlayPrevious.Value = count > 0 && (mPlaybackIndex > 0 || PlaybackContinuous);
            controller.mCanPlayNext.Value = count > 0 && (mPlaybackIndex < count - 1 || PlaybackContinuous);
            controller.mCanPlayLast.Value = count > 0 && mPlaybackIndex != count - 1;
        }

        private void LoadPlaybackFolder()
        {
            mPlaybackBuffer.Clear();
            mPlaybackBuffer.AddRange(GetImageFiles(PlaybackFolder));
            mPlaybackIndex = -1;
            UpdateEditEnabled();
            if (PlaybackFolderChanged != null)
            {
                PlaybackFolderChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sends the current playback image to the sensor, unless loading is deferred.
        /// </summary>
        private void LoadPlaybackImage()
        {
            if (mDeferImageLoading > 0)
            {
                mImageLoadPending = true;
                return;
            }
            mImageLoadPending = false;
            if (mPlaybackIndex < 0 || mDisplay == null || mDisplay.InSight == null)
            {
                return;
            }
            string file = mPlaybackBuffer[mPlaybackIndex];
            try
            {
                mDisplay.InSight.File.SendImageToInSight(file);
            }
            catch (Exception ex)
            {
                SolmetorInSightDisplayController.TraceError("Unable to play back " + file + "\r\n" + ex.Message);
            }
        }

        private int PlayInterval
        {
            get { return Math.Max(1, (int)(PlaybackDelay * 1000)); }
        }

        private void Display_PlayActiveChanged(object sender, EventArgs e)
        {
            if (PlayActive)
            {
                if (mPlaybackIndex < 0)
                {
                    PlayFirst();
                }
                mPlayTimer.Interval = PlayInterval;
                mPlayTimer.Start();
            }
            else
            {
                mPlayTimer.Stop();
            }
        }

        /// <summary>
        /// Plays the next image; at the end playback stops unless it is continuous.
        /// </summary>
        private void PlayTimer_Tick(object sender, EventArgs e)
        {
            if (!PlayActive)
            {
                mPlayTimer.Stop();
                return;
            }
            if (mPlaybackIndex >= mPlaybackBuffer.Count - 1 && !PlaybackContinuous)
            {
                PlayActive = false;
                return;
            }
            PlayNext();
        }

        #endregion Playback

        private void OnRecordFolderChanged()
        {
            if (RecordFolderChanged != null)
            {
                RecordFolderChanged(this, EventArgs.Empty);
            }
        }

        internal static string[] GetImageFiles(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new string[0];
            }
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
            {
                if (Array.IndexOf(sImageExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                {
                    files.Add(file);
                }
            }
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files.ToArray();
        }
    }
}
