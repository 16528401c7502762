using System;
using System.Threading;
using System.IO;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// A class used by the ImageSaveSystemConnection to capture and manage information about
    /// each image file to save.
    /// </summary>
    public class ImageSaveAction : IDisposable
    {
        #region Enums and Constants
        /// <summary>
        /// Steps for the SavedImage.  We need to have a step to detect whether the cancellation occurred during the Connect step.
        /// </summary>
        public enum SaveActionStep
        {
            None,
            InitializeConnection,
            ReadingSensorFolder,
            SavingImageToStorage

        }

        ///<summary>
        /// WARNING.  THIS VALUE IS COUPLED LIKE CRAZY.  IF YOU CHANGE THIS, THE REGRESSION
        /// TEST SUITE MAY FAIL.
        /// The max image memory size.  A typical image of 640x480 
        /// in 16 bit is 614400 bytes.
        ///</summary>
        public int MaxImageMemorySize = 614400;
        #endregion

        #region Private Variables
        /// <summary>
        /// Common image configuration
        /// </summary>
        private TelvarenImageConfiguration _imageConfiguration;



        /// <summary>
        /// The number of rows in the image being saved.
        /// </summary>
        private int _imageRowCount;

        /// <summary>
        /// The number of rows that are retrieved in a band from the image
        /// sensor.
        /// </summary>
        private int _bandRowCount;

        /// <summary>
        /// The last row that was saved from getting obtained from the image
        /// sensor.  This is incremented after an image is obtained to indicate
        /// that the next image obtained will start at this y position.
        /// </summary>
        private int _currentPosition;

        /// <summary>
        /// The origin of the image being saved.
        /// </summary>
        private TelvarenVector2F _origin;

        /// <summary>
        /// Used to reference the image being saved.
        /// </summary>
        private TelvarenReferenceHandle<ITelvarenImage> _imageReference = new TelvarenReferenceHandle<ITelvarenImage>();

        /// <summary>
        /// This is used to indicate that the image file header needs to be written.
        /// This is initially set to true.  It is used to initialize the saving of image
        /// files.  When the image file header is written, this is set to false.
        /// </summary>
        private bool _writeHeader = true;

        /// <summary>
        /// This is the filename provided by the user with a ".bmp" extension ensured.
        /// </summary>
        private string _fileName = null;

        /// <summary>
        /// This is the file to be discarded after save is completed.
        /// </summary>
        private string _imageFileNameToDelete = null;

        #endregion

        #region Public Variables
        /// <summary>
        /// The SynchronizationContext to call back on.
        /// </summary>
        public SynchronizationContext SyncBackTo;


        ///<summary>
        /// The Step that the save is currently on.
        ///</summary>
        public SaveActionStep CurrentSaveStep = SaveActionStep.None;

        /// <summary>
        /// The ImageSaveConnection requesting the save.
        /// </summary>
        public ImageSaveSystemConnection Connection;

        /// <summary>
        /// This is the index of the Image within the Sensor's Storage.
        /// </summary>
        public int Index;

        ///<summary>
        /// This determines whether to save under the current filename or to find and use
        /// the next filename in sequence.
        ///</summary>
        public bool UseNextFileNameInSequence;

        /// <summary>
        /// Indicates that this is the first image in a series.
        /// </summary>
        public bool FirstInSeries;

        /// <summary>
        /// If the save fails, this contains the failure reason.
        /// </summary>
        public string FailureReason;

        /// <summary>
        /// Indicates that the save was cancelled.
        /// </summary>
        public bool Cancelled;

        /// <summary>
        /// This is used to indicate whether overwrite is allowed of an image with the
        /// same filename.  If this is false, the save operation will check whether the
        /// filename exists and fail if it does.  If not, it will continue to save to
        /// the file.
        /// </summary>
        public bool Overwrite;

        /// <summary>
        /// This flag is used to indicate whether an image should be saved in the image allocated
        /// from a pool or new images should be created for each image to be saved.
        /// </summary>
        public bool AllocFromPool;

        ///<summary>
        /// Bitmap save stream object.
        ///</summary>
        public Stream ImageSaveStream = null;

        /// <summary>
        /// If this is true, this action is part of an autosave.
        /// </summary>
        public bool AutoSave;
        #endregion 

        #region Properties
        /// <summary>
        /// This is the filename provided by the user with a ".bmp" extension ensured.
         /// </summary>
        public String FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = EnsureBMPExtention(value);
            }
        }

        /// <summary>
        /// This is a file that will be discarded after save is completed.
        /// </summary>
        public String ImageFileNameToDelete
        {
            get
            {
                return _imageFileNameToDelete;
            }
            set
            {
                _imageFileNameToDelete = EnsureBMPExtention(value);
            }
        }

        private String EnsureBMPExtention(String filename) {
            // A null filename gives a null extension, and appending to null produces ".bmp".
            string extension = Path.GetExtension(filename);
            var temp = filename;

            // append ".bmp" if this filename doesn't have a ".bmp" extension
            if (String.IsNullOrEmpty(extension)
                || (string.Compare(extension, ".bmp", true) != 0))
            {
                    temp += ".bmp";
            }
            return temp;
        }

       

        ///<summary>
        /// Indicates that the image file has finished being processed.
        ///</summary>
        public bool ImageComplete
        {
            get
            {
                // This is true once the fetched rows reach the image height. Before Initialize has
                // run, both values are 0, so it already reads as complete.
                return _currentPosition >= _imageRowCount;
            }
        }

        #endregion

        /// <summary>
        /// This is called to initialize the ImageSaveRecord.
        /// </summary>
        /// <param name="system">The ImageSaveSystemConnection being used to save images.</param>
        /// <param name="index">The index of the image to save from within the image
        /// sensor storage.</param>
        /// <param name="fileName">The filename of the image to save.  ".bmp" is added
        /// if it is missing.</param>
        /// <param name="overwrite">This indicates whether overwriting an existing file is allowed
        /// or not.</param>
        public ImageSaveAction(ImageSaveSystemConnection system, int index, string fileName,
            bool overwrite, bool allocFromPool,
            bool autoSave, bool nextInSequence,
            bool firstImage)
        {

            this.Connection = system; 
            this.Index = index;
            // Assigning through the property applies the ".bmp" rule to the constructor argument
            // as well.
            this.FileName = fileName;
            this.Overwrite = overwrite;
            this.AllocFromPool = allocFromPool;
            this.AutoSave = autoSave;
            this.UseNextFileNameInSequence = nextInSequence;
            this.FirstInSeries = firstImage;
            // The caller's SynchronizationContext is captured at construction time, so results can
            // be posted back to the thread that created the action.
            this.SyncBackTo = SynchronizationContext.Current;
        }

        /// <summary>
        /// Implements the Dispose method.  This releases all referenced data.
        /// </summary>
        public void Dispose()
        {
            // Perform any post processing that may be required for this Image
            if (AutoSave)
            {
                // Autosave completion is reported here and also in SaveCompleted. An autosave
                // action that is both completed and disposed reports it twice.
                if (Connection != null)
                    Connection.AutoSaveComplete();
            }
           

            // Releasing the reference lets the last fetched band be freed.
            _imageReference.Set(null);
        }

        /// <summary>
        /// This method is used to ensure that the image acquisition will succeed before
        /// the image saving is started because once it is started, we will be saving the image
        /// to a file using a stream.  That means that once we write the header out to a file,
        /// we expect the entire file to be written out.  If it fails for whatever reason,
        /// we will be left with a corrupt file.
        /// </summary>
        public void Initialize()
        {
            // The connection is checked before any stream is written. If the check fails partway
            // through, the bitmap file is left truncated.
            if ((Connection.System.ConnectedSystem == null) ||
                (!((ITelvarenConnectable)Connection.System.ConnectedSystem).Connected))
            {
                throw new TelvarenCommunicationException();
            }
            // Starting a new save resets the header flag, so a reused action writes a new header.
            _writeHeader = true;

            // Get the results-by-index service on the sensor
            ITelvarenResultsQueueService resultsService = (ITelvarenResultsQueueService)
                ((ITelvarenServiceProvider)Connection.System.ConnectedSystem).GetService(typeof(ITelvarenResultsQueueService));
            if (resultsService == null)
            {
                throw new InvalidOperationException();
            }

            // Get the image configuration service
            ITelvarenImageConfigureService imageConfigureService = (ITelvarenImageConfigureService)
                    ((ITelvarenServiceProvider)Connection.System.ConnectedSystem).GetService(typeof(ITelvarenImageConfigureService));
            if (imageConfigureService == null)
            {
                throw new InvalidOperationException();
            }

            // We need to set the indexer to the one we are actually saving for.
            if (resultsService.ResultsIndex != Index)
            {
                // The results service has one shared index. It has to point at this action's image
                // before the bounds are read, otherwise GetQueuedImageBounds describes a different
                // stored result.
                resultsService.ResultsIndex = Index;
            }

            // The native configuration object is kept and changed in place for each band in
            // GetNextImage.
            this._imageConfiguration = imageConfigureService.NativeImageConfiguration;
            TelvarenRectangleF imageBounds = resultsService.GetQueuedImageBounds();
            if (imageBounds.IsEmpty)
            {
                // If the bounds information are not available, we need to default
                // it to something at this point.
                imageBounds = _imageConfiguration.ValidBounds;
            }
            // The image height in rows is truncated from the floating-point bounds. ImageComplete
            // compares the current position against this value.
            this._imageRowCount = (int)imageBounds.Size.Y;


            // Find the number of rows that we will try to transfer at one time.
            try
            {
                int bytesPerRow;
                switch (this._imageConfiguration.PixelFormat)
                {
                    case TelvarenPixelFormat.Binary:
                        // Integer division drops any remainder, so a width below 8 gives 0 bytes
                        // per row. That leads to the divide-by-zero fallback described at the band
                        // calculation.
                        bytesPerRow = ((int)imageBounds.Size.X) / 8;
                        break;
                    case TelvarenPixelFormat.SevenBit:
                    case TelvarenPixelFormat.Eightbit:
                        bytesPerRow = (int)imageBounds.Size.X;
                        break;
                    case TelvarenPixelFormat.Sixteenbit:
                    default:
                        // Default to 2. If we go into this clause, something is most
                        // likely wrong anyways.
                        bytesPerRow = ((int)imageBounds.Size.X) * 2;
                        break;
                    case TelvarenPixelFormat.Rgb24Bit:
                        bytesPerRow = ((int)imageBounds.Size.X) * 3;
                        break;
                    case TelvarenPixelFormat.Rgb32Bit:
                        bytesPerRow = ((int)imageBounds.Size.X) * 4;
                        break;
                }
                // Band height is the number of whole rows that fit in MaxImageMemorySize. For a
                // 640-wide 16-bit image, bytesPerRow is 1280, so 614400 / 1280 gives 480 rows,
                // which is the whole image in one band. A zero bytesPerRow throws
                // DivideByZeroException, and the catch below then moves the image as a single
                // band.
                this._bandRowCount = MaxImageMemorySize / bytesPerRow;
                // Clamps the band to between 1 row and the full image height. Because of the lower
                // bound of 1, GetNextImage always asks for at least one row while rows remain,
                // even when a single row is larger than MaxImageMemorySize.
                this._bandRowCount = Math.Max(1, Math.Min(this._imageRowCount, this._bandRowCount));
            }
            catch
            {
                // When the band size can't be computed, the whole image is fetched in one request.
                this._bandRowCount = this._imageRowCount;
            }
            // The origin is saved so that band offsets in GetNextImage can be measured from the
            // image's top edge.
            this._origin = imageBounds.Location;
        }

        /// <summary>
        /// This method is called before each call to SaveImage to obtain the next
        /// band of the image from the sensor.
        /// </summary>
        public void GetNextImage()
        {
            // Check if the connection is still available.  If not throw the exception.
            if ((Connection.System.ConnectedSystem == null) ||
                (!((ITelvarenConnectable)Connection.System.ConnectedSystem).Connected))
            {
                throw new TelvarenCommunicationException();
            }

            // Get the results-by-index service on the sensor
            ITelvarenResultsQueueService resultsService = (ITelvarenResultsQueueService)
                ((ITelvarenServiceProvider)Connection.System.ConnectedSystem).GetService(typeof(ITelvarenResultsQueueService));
            if (resultsService == null)
            {
                throw new InvalidOperationException();
            }

            // The next band size either the band size or the resultant amount left in the image.
            int nextRowCount = Math.Min(this._imageRowCount - this._currentPosition, this._bandRowCount);

            // Set the image region to obtain this band.
            this._imageConfiguration.ValidBounds.SizeY = nextRowCount;
            // The same shared configuration object is changed for each band, so its Size and
            // ValidBounds always describe the most recent band, not the whole image.
            this._imageConfiguration.Size.Y = nextRowCount;
            this._imageConfiguration.Size.X = (int)(this._imageConfiguration.ValidBounds.SizeX);
            // Each band starts at the image origin plus the rows already fetched. This keeps the
            // bands contiguous and in order, which is what writing them one after another into the
            // bitmap body requires.
            this._imageConfiguration.ValidBounds.Y = this._origin.Y + _currentPosition;
            TelvarenTrace.TraceVerbose("GetQueuedImage Current Position=" + _currentPosition + " bounds=" + _imageConfiguration.ValidBounds.ToString() +
                 " Size=" + _imageConfiguration.Size.ToString() + " Time=" + DateTime.UtcNow.ToString("hh:mm:ss.fff"));


            // Get the image.
            ITelvarenImage newImage = resultsService.GetQueuedImage(this.Index, this._imageConfiguration);
            // A missing band is treated as a communication failure, so no partial body is written
            // for it.
            if (newImage == null)
            {
                throw new TelvarenCommunicationException();
            }

            this._imageReference.Set(newImage);
            // The position advances by the number of rows the sensor actually returned, not the
            // number requested. ImageComplete therefore depends on the returned buffer height, and
            // if a band comes back with zero rows, the position never moves forward.
            this._currentPosition += this._imageReference.Get().Buffer.Size.Y;
            TelvarenTrace.TraceVerbose("GetQueuedImage received image: Next Position=" + _currentPosition +
                " Bounds=" + this._imageReference.Get().ValidBounds.ToString() +
                " Size=" + this._imageReference.Get().Buffer.Size.ToString() +
                " Time=" + DateTime.UtcNow.ToString("hh:mm:ss.fff"));
        }


        ///<summary>
        /// This will save the next set of bands to a stream.
        ///</summary>
        public void SaveImage()
        {
            // If the header needs to be written, do it now.
            if (_writeHeader)
            {
                // The header is written using the full row count instead of the current band's
                // height, because the file has to describe the complete image even though the body
                // arrives band by band. The header has to come before the first body write.
                TelvarenImage.WriteBitmapHeader(this._imageReference.Get(), ImageSaveStream,
                    this._imageRowCount, true);
                // Clearing the flag makes sure the header goes to the stream only once per
                // Initialize. Initialize sets the flag back to true.
                _writeHeader = false;
            }

            TelvarenImage.WriteBitmapBody(this._imageReference.Get(), ImageSaveStream);
        }

        ///<summary>
        /// This will indicate that the SaveImage operation has been completed.
        ///</summary>
        public void SaveCompleted()
        {
            // Perform any post processing that may be required for this Image
            

            if (this.AutoSave)
            {
                // Unlike Dispose, this does not check for a null Connection.
                Connection.AutoSaveComplete();
            }
            _imageReference.Set(null);

        }


        /// <summary>
        /// Start save operation on the Connection Thread.
        /// </summary>
        public void StartSaveOnConnection()
        {
            if (this.FirstInSeries)
            {
                // Only the first image in a series triggers SaveOriginalView. Later images in the
                // series do nothing here.
                Connection.SaveOriginalView(this);
            }

        }
    }
   
}
