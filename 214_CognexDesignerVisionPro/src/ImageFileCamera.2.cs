/*
 * Serves images from an image file or a folder of files as a simulated camera, wrapping a
 * CogAcqFifoSynthetic whose Filename is kept as an absolute path and shown in environment form
 * through the path converter. Each block execution runs ManualAcquire, which applies any
 * externally set next index, acquires one image under the lock, publishes it as the Image output
 * and then recomputes the next index. When the path is an existing folder the class tracks the
 * next index itself; otherwise it forwards index handling to the image file tool. Changes to the
 * filename arrive through the FIFO's Changed event and refresh every published property.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Imaging;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.Utils;

namespace Cognex.Designer.VisionPro
{
    [TypeName("VisionProImageFileCamera")]
    [Category(typeof(Properties.Resources), "Cameras", "Camera")]
    public class ImageFileCamera : ImageDeviceCore, IInternalObjectAccess
    {
        #region Private Members

        /// <summary>
        /// State bit tested in Changed events to detect that the FIFO's filename changed.
        /// </summary>
        private const long FilenameStateFlag = 1L;
        private const string ThisCameraTypeName = "ImageFileCamera";

        private static readonly ILogger s_logger = LogManager.GetLogger<ImageFileCamera>();

        /// <summary>
        /// Serializes filename and index writes with acquisition so an image is never read while
        /// the source or position is being changed.
        /// </summary>
        private readonly object m_lock = new object();
        private readonly IEnvironmentPathConverter m_pathConverter;
        private readonly CogAcqFifoSynthetic m_cogCamera = new CogAcqFifoSynthetic();
        private bool m_isDirectory;
        /// <summary>
        /// Meaningful only in folder mode; it holds the index to apply to FilesIndex on the next
        /// acquire.
        /// </summary>
        private int m_nextImageIndex;

        #endregion Private Members

        #region Constructors

        public ImageFileCamera(IEnvironmentPathConverter pathConverter)
        {
            // Subscribed before any acquisition so the folder flag and bound properties follow
            // filename changes made on the FIFO directly.
            m_cogCamera.Changed += ImageFileCogCamera_Changed;
            Outputs.Add(OutputTypes.Image,
                        OutputTypes.Image,
                        typeof(ICogImage),
                        OutputType.All);
            m_pathConverter = pathConverter;
        }

        #endregion Constructors

        #region CogChanged

        private void ImageFileCogCamera_Changed(object sender, CogChangedEventArgs e)
        {
            if (e.StateFlags.HasFlag(FilenameStateFlag))
            {
                // Records whether the new path exists, which CheckFilePath later compares against
                // the disk state.
                m_isDirectory = FileHelper.DoesPathExist(m_cogCamera.Filename);
                RaisePropertiesChanged();
            }
        }

        #endregion CogChanged

        #region Properties

        /// <summary>
        /// Gets current file name while cycling through multiple files. If not cycling returns the file name
        /// </summary>
        [Published]
        public string CurrentImageFileName
        {
            get
            {
                return GetFile();
            }
        }

        [Published]
        public int CurrentIndex
        {
            get
            {
                if (IsCyclingFile())
                {
                    // In folder mode FilesIndex points one past the last acquired file, so
                    // FilesIndex 3 reports current index 2.
                    if (m_cogCamera.FilesIndex == -1)
                    {
                        return -1;
                    }
                    else
                    {
                        return m_cogCamera.FilesIndex - 1;
                    }                    
                }

                return m_cogCamera.ImageFileTool.CurrentImageIndex;
            }
        }

        [Published]
        [Saved]
        public string Filename
        {
            get
            {
                return m_pathConverter.ConvertToFilePathWithEnviroment(this.m_cogCamera.Filename);
            }

            set
            {
                lock (m_lock)
                {
                    // Null becomes an empty string, and the stored value is always absolute;
                    // comparing first avoids re-assigning an equal path to the FIFO.
                    value = this.m_pathConverter.ConvertToAbsoluteFilePath(value ?? string.Empty);
                    if (this.m_cogCamera.Filename != value)
                    {
                        this.m_cogCamera.Filename = value;
                    }
                }
            }
        }

        [Published]
        public int NextIndex
        {
            get
            {
                if (!IsCyclingFile())
                {
                    return this.m_cogCamera.ImageFileTool.NextImageIndex;
                }
                return this.m_nextImageIndex;
            }

            set
            {
                lock (m_lock)
                {
                    if (this.IsCyclingFile())
                    {
                        // Not pushed to the FIFO here; SyncFilesIndex applies it at the start of
                        // the next acquire.
                        this.m_nextImageIndex = value;
                    }
                    else
                    {
                        this.m_cogCamera.ImageFileTool.NextImageIndex = value;
                    }

                    this.OnPropertyChanged(nameof(NextIndex));
                }
            }
        }

        [Published]
        public int TotalImagesCount
        {
            get
            {
                return GetCountOfFiles();
            }
        }

        #endregion Properties

        public object GetInternalObject()
        {
            return this.m_cogCamera;
        }

        protected override void ExecuteBlock()
        {
            this.ManualAcquire();
        }

        protected override string GetUID()
        {
            // The hash code is written as eight lowercase hex digits, so a hash of 255 gives
            // "ImageFileCamera000000ff".
            return string.Format(CultureInfo.InvariantCulture, ThisCameraTypeName + "{0:x8}", this.GetHashCode());
        }

        protected override bool InternalCheck()
        {
            return true;
        }

        protected override bool InternalIsConnected()
        {
            // The field is readonly and initialized at construction, so this returns true for
            // every instance.
            return this.m_cogCamera != null;
        }

        protected override bool InternalIsSimulation()
        {
            return true;
        }

        protected override void ManualAcquire()
        {
            ICogImage cogImage;

            // Must run before acquiring so a next index set from outside decides which file is
            // read.
            SyncFilesIndex();
            CheckFilePath();

            lock (m_lock)
            {
                cogImage = this.m_cogCamera.Acquire(out _);
            }

            this.Outputs.Update(OutputTypes.Image, cogImage);

            UpdateNextIndex();
        }

        private string GetFile()
        {
            if (!string.IsNullOrEmpty(this.m_cogCamera.Filename))
            {
                if (this.IsCyclingFile())
                {
                    // FilesIndex 0 means no file has been acquired yet, so there is no current
                    // file name to show.
                    if (this.m_cogCamera.FilesIndex - 1 == -1)
                    {
                        return string.Empty;
                    }
                    // The folder path and the current entry's name are joined and then converted
                    // back to environment form.
                    return m_pathConverter.ConvertToFilePathWithEnviroment(this.m_cogCamera.Filename + Path.DirectorySeparatorChar + this.m_cogCamera.Files[this.m_cogCamera.FilesIndex -1].Name);
                }
                return m_pathConverter.ConvertToFilePathWithEnviroment((string)(this.m_cogCamera.Filename));
            }
            return string.Empty;
        }

        private int GetCountOfFiles()
        {
            try
            {
                if (File.Exists(this.m_cogCamera.Filename))
                {
                    // For a single file the count is the number of images stored in it, not one.
                    return m_cogCamera.ImageFileTool.Operator.Count;
                }
                else if (Directory.Exists(this.m_cogCamera.Filename))
                {
                    return this.m_cogCamera.Files.Length;
                }
                return 0;
            }
            catch (Exception)
            {
                // -1 signals that the path could not be inspected, separate from 0 for a path that
                // is neither a file nor a folder.
                return -1;                
            }            
        }

        private bool IsCyclingFile()
        {
            if (string.IsNullOrEmpty((string)(this.m_cogCamera.Filename)))
            {
                return false;
            }

            try
            {
                // Any exception from the check counts as not cycling, so a bad path falls back to
                // single-file behaviour.
                return Directory.Exists(this.m_cogCamera.Filename);
            }
            catch
            {
            }
            return false;            
        }

        private void RaisePropertiesChanged()
        {
            OnPropertyChanged(nameof(CurrentImageFileName));
            OnPropertyChanged(nameof(CurrentIndex));
            OnPropertyChanged(nameof(NextIndex));
            OnPropertyChanged(nameof(TotalImagesCount));
            OnPropertyChanged(nameof(Filename));
        }

        private void CheckFilePath()
        {
            if (!this.m_isDirectory && FileHelper.DoesPathExist(this.m_cogCamera.Filename))
            {
                // Passing the path through the setter converts it to absolute form and writes it
                // only if it differs.
                Filename = this.m_cogCamera.Filename;
                return;
            }

            if (this.m_isDirectory && !FileHelper.DoesPathExist(this.m_cogCamera.Filename))
            {
                // Clears the flag once the recorded path has disappeared from disk.
                this.m_isDirectory = false;
            }
        }

        private void SyncFilesIndex()
        {
            if (!this.IsCyclingFile())
            {
                return;
            }

            // m_nextImageIndex was changed from the outside (e.g. NextIndex, or script)
            if (TotalImagesCount != 0 && this.m_nextImageIndex != (CurrentIndex + 1) % TotalImagesCount)
            {
                this.m_cogCamera.FilesIndex = this.m_nextImageIndex;
            }
        }

        private void UpdateNextIndex()
        {           
            if (this.IsCyclingFile())
            {
                // Advances with wrap-around: current 4 of 5 files gives next index 0.
                this.m_nextImageIndex = (CurrentIndex + 1) % TotalImagesCount;
            }

            // Filename is not raised here because acquiring does not change the path.
            OnPropertyChanged(nameof(CurrentImageFileName));
            OnPropertyChanged(nameof(CurrentIndex));
            OnPropertyChanged(nameof(NextIndex));
            OnPropertyChanged(nameof(TotalImagesCount));
        }
    }
}
