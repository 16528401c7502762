/*
 * Simulates a camera by acquiring images from an image file or from a folder of files through a
 * synthetic VisionPro acquisition fifo, and publishes each image on the Image output. The injected
 * path converter stores Filename in absolute form and shows it in environment form. IsSingleFile
 * picks the mode: the index properties read either the fifo's image file tool, or the fifo's
 * FilesIndex together with the private _nextIndex. ManualAcquire applies any pending NextIndex,
 * rechecks the path, acquires under _sync, then recomputes _nextIndex and raises property
 * notifications. The fifo's Changed events also raise notifications.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Imaging;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Internal;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;
using System;
using System.IO;

namespace Cognex.Designer.VisionPro
{
	[TypeName("VisionProImageFileCamera"), Category(typeof(Properties.Resources), "Cameras", "Camera")]
    public class ImageFileCamera : ImageDeviceCore, IInternalObjectAccess
    {
        #region fields
        private static readonly ILogger _logger;

        #region private fields
        /// <summary>
        /// Serialises writes to Filename and NextIndex with acquisition; the getters read without
        /// taking it.
        /// </summary>
        private readonly object _sync;
        private readonly IEnvironmentPathConverter _converter;
        private readonly CogAcqFifoSynthetic _acqFifo;
        /// <summary>
        /// Set from DoesPathExist on fifo Changed events and consulted or reset only in
        /// ApplyPathValidityIfInvalid.
        /// </summary>
        private bool _isPathInvalid;
        /// <summary>
        /// Pending index into the fifo's Files, used only when IsSingleFile is true; in the other
        /// mode the image file tool holds the next index.
        /// </summary>
        private int _nextIndex;
        #endregion
        #endregion

        #region constructors/finalizers
        static ImageFileCamera()
        {
            _logger = LogManager.GetLogger<ImageFileCamera>();
        }

        /// <summary>
        /// Create an instance that resolves file names with the supplied path converter.
        /// </summary>
        /// <param name="pathConverter">Path converter for demarshalling file names.</param>
        public ImageFileCamera(IEnvironmentPathConverter pathConverter)
        {
            _sync = new object();
            _acqFifo = new CogAcqFifoSynthetic();
            _converter = pathConverter;
            // Subscribed before any Filename is set, so every later fifo change reaches
            // RaiseChangeEvents.
            _acqFifo.Changed += OnAcqFifoChanged;
            Outputs.Add(VisionProProperties.Image, VisionProProperties.Image, typeof(ICogImage), OutputType.All);
        }
		#endregion



		#region public API properties
		#region device properties
		[Published]
		public string CurrentImageFileName => GetCurrentImageFileName();

		[Published]
		public int CurrentIndex
		{
			get
			{
				// In folder mode FilesIndex points one past the last acquired file, so FilesIndex
				// 3 gives 2, while FilesIndex 0 or -1 both give -1.
				if (!IsSingleFile())
					return _acqFifo.ImageFileTool.CurrentImageIndex;

				if (_acqFifo.FilesIndex == -1)
					return -1;

				return _acqFifo.FilesIndex - 1;
			}
		}

		[Published, Saved]
		public string Filename
		{
			get
			{
				return _converter.ConvertToFilePathWithEnviroment(_acqFifo.Filename);
			}
			set
			{
				lock (_sync)
				{
					// A null name is stored as an empty path; comparing after conversion keeps an
					// unchanged path from being written to the fifo again.
					value = _converter.ConvertToAbsoluteFilePath(value ?? string.Empty);
					if (_acqFifo.Filename != value)
						_acqFifo.Filename = value;
				}
			}
		}

		[Published]
		public int NextIndex
		{
			get
			{
				if (IsSingleFile())
					return _nextIndex;

				return _acqFifo.ImageFileTool.NextImageIndex;
			}
			set
			{
				lock (_sync)
				{
					if (IsSingleFile())
						_nextIndex = value;
					else
						_acqFifo.ImageFileTool.NextImageIndex = value;

					// The notification is raised inside the lock, after whichever index store was
					// chosen.
					OnPropertyChanged(nameof(NextIndex));
				}
			}
		}

		[Published]
		public int TotalImagesCount => GetTotalImagesCount();
		#endregion

		#region IInternalObjectAccess members
		public object GetInternalObject()
        {
            // Returns the live fifo, so changes made through it act on this camera directly.
            return _acqFifo;
        }
        #endregion
        #endregion

        protected override void ExecuteBlock()
        {
            ManualAcquire();
        }

        protected override string GetUID()
        {
            return $"Cognex.Designer.Simulation.ImageFileCamera.{GetHashCode()}";
        }

        protected override bool InternalCheck()
        {
            return true;
        }

        protected override bool InternalIsConnected()
        {
            // The fifo is readonly and created in the constructor, so this is true for every
            // constructed instance.
            return _acqFifo != null;
        }

        protected override bool InternalIsSimulation()
        {
            return true;
        }

        protected override void ManualAcquire()
        {
            // Runs before acquiring so that a NextIndex set by the user selects the file this
            // acquisition reads.
            ApplyNextIndexIfValid();

            ApplyPathValidityIfInvalid();

            ICogImage output;
            {
                // The second result of Acquire is discarded; only the image is published.
                lock (_sync) output = _acqFifo.Acquire(out _);
            }

            Outputs.Update(VisionProProperties.Image, output);

            UpdateAfterAcquire();
        }

        private string GetCurrentImageFileName()
        {
            var filename = (string)_acqFifo.Filename;
            if (string.IsNullOrEmpty(filename))
                return string.Empty;

            if (!IsSingleFile())
                return _converter.ConvertToFilePathWithEnviroment(filename);

            // With no file acquired yet from the folder there is no current name.
            if (_acqFifo.FilesIndex == 0)
                return string.Empty;

            // Joins the folder and the last acquired entry, e.g. FilesIndex 2 picks Files[1].
            var acqedFileName = filename + @"\" +
                                _acqFifo.Files[_acqFifo.FilesIndex - 1].Name;
            return _converter.ConvertToFilePathWithEnviroment(acqedFileName);
        }
        
        /// <summary>
        /// Counts frames through the tool's operator for a file or entries of Files for a folder;
        /// gives 0 when the path exists as neither and -1 if a check throws.
        /// </summary>
        private int GetTotalImagesCount()
        {
            try
            {
                if (File.Exists(_acqFifo.Filename))
                    return _acqFifo.ImageFileTool.Operator.Count;

                if (Directory.Exists(_acqFifo.Filename))
                    return _acqFifo.Files.Length;

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        
        /// <summary>
        /// True only when Filename names an existing directory; an empty name, a regular file, a
        /// missing path or an exception all give false.
        /// </summary>
        private bool IsSingleFile()
        {
            if (string.IsNullOrEmpty(_acqFifo.Filename))
                return false;

            try
            {
                if (Directory.Exists(_acqFifo.Filename))
                    return true;

                var isFile = File.Exists(_acqFifo.Filename);
                return false;
            }
            catch
            {
                return false;
            }
        }

        private void OnAcqFifoChanged(object sender, CogChangedEventArgs e)
        {
            // Changes whose StateFlags lack the value 1 are ignored.
            if (!e.StateFlags.HasFlag(1L))
                return;

            _isPathInvalid = FileHelper.DoesPathExist(_acqFifo.Filename);
            RaiseChangeEvents();
        }

        private void RaiseChangeEvents()
		{
			OnPropertyChanged(nameof(CurrentImageFileName));
			OnPropertyChanged(nameof(CurrentIndex));
			OnPropertyChanged(nameof(NextIndex));
			OnPropertyChanged(nameof(TotalImagesCount));
			OnPropertyChanged(nameof(Filename));
		}

		private void UpdateAfterAcquire()
		{
			// Wraps after the last file: with 5 files and CurrentIndex 4, _nextIndex becomes 0.
			if (IsSingleFile())
				_nextIndex = (CurrentIndex + 1) % TotalImagesCount;

			OnPropertyChanged(nameof(CurrentImageFileName));
			OnPropertyChanged(nameof(CurrentIndex));
			OnPropertyChanged(nameof(NextIndex));
			OnPropertyChanged(nameof(TotalImagesCount));
		}

		private void ApplyPathValidityIfInvalid()
        {
            if (_isPathInvalid)
            {
                if (!FileHelper.DoesPathExist(_acqFifo.Filename))
                    _isPathInvalid = false;
            }
            else if (FileHelper.DoesPathExist(_acqFifo.Filename))
            {
                // Assigning runs the setter, which passes the stored path through
                // ConvertToAbsoluteFilePath under the lock.
                Filename = (string) _acqFifo.Filename;
            }
        }

        private void ApplyNextIndexIfValid()
        {
            // Moves the fifo only when the user chose an index other than the natural successor:
            // with 5 files, CurrentIndex 1 and _nextIndex 4, 4 differs from 2, so FilesIndex
            // becomes 4.
            if (IsSingleFile() && TotalImagesCount != 0 && _nextIndex != (CurrentIndex + 1) % TotalImagesCount)
            {
                _acqFifo.FilesIndex = _nextIndex;
            }
        }
    }
}
