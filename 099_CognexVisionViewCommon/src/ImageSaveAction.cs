/*
 * Reads one queued inspection image from the connected vision system in horizontal bands of rows
 * and writes it to a stream as a single bitmap. Initialize selects the result index, then works
 * out the image height and a band height that keeps each request under MaxImageMemorySize.
 * GetNextImage requests the next band and advances the row position. SaveImage writes the bitmap
 * header once and then that band's pixel rows. ImageComplete turns true when every row has
 * arrived, and SaveCompleted or Dispose releases the held band and reports a finished auto-save to
 * the connection.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Framework.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.VisionView.Common.Properties;

namespace Cognex.VisionView.Common
{
    public class ImageSaveAction : IDisposable
    {
        public enum SaveActionStep
        {
            None,
            InitializeConnection,
            ReadingSensorFolder,
            SavingImageToStorage
        }


        public string FileName
        {
            get { return _fileName; }
            set { _fileName = EnsureBMPExtention(value); }
        }

        public string ImageFileNameToDelete
        {
            get { return _imageFileNameToDelete; }
            set { _imageFileNameToDelete = EnsureBMPExtention(value); }
        }

        /// <summary>
        /// Any name whose extension is not .bmp (compared case-insensitively) gets .bmp appended:
        /// "img1" becomes "img1.bmp", "img1.BMP" stays as it is, and "img1.png" becomes
        /// "img1.png.bmp".
        /// </summary>
        private string EnsureBMPExtention(string filename)
        {
            string oldExtention = Path.GetExtension(filename);
            string newFilename = filename;
            if(String.IsNullOrEmpty(oldExtention) || String.Compare(oldExtention, ".bmp", true) != 0)
                newFilename += ".bmp";
            return newFilename;
        }

        /// <summary>
        /// The position advances by the rows actually delivered, so a band shorter than requested
        /// is made up by later calls before this turns true.
        /// </summary>
        public bool ImageComplete
        {
            get { return _currentPosition >= _imageRowCount; }
        }

        #region Private members
        TelvarenImageConfiguration _imageConfiguration;
        int _imageRowCount;
        /// <summary>
        /// Rows requested per GetNextImage call; Initialize keeps it between 1 and the image
        /// height.
        /// </summary>
        int _bandRowCount;

        int _currentPosition;
        TelvarenVector2F _origin; // Original coordinate used as initial 
        string _fileName;
        string _imageFileNameToDelete;
        /// <summary>
        /// Initialize sets this again, so each new read writes a header for its first band.
        /// </summary>
        private bool _writeHeader = true;
        #endregion

        #region Internal Members
        /// <summary>
        /// Captured from the constructing thread; it is null when that thread has no
        /// SynchronizationContext.
        /// </summary>
        public SynchronizationContext SyncBackTo;
        public SaveActionStep CurrentSaveStep;
        public ImageSaveSystemConnection Connection;
        
        public int Index;
        public bool UseNextFileNameInSequence;
        public bool FirstInSeries;
        public String FailureReason;
        public bool Cancelled;
        public bool Overwrite;
        public bool AllocFromPool;
        public Stream ImageSaveStream;

        public int MaxImageMemorySize = 600 * 1024;

        public bool AutoSave;
        /// <summary>
        /// Holds the most recent band; GetNextImage replaces it, and SaveCompleted and Dispose
        /// clear it.
        /// </summary>
        TelvarenReferenceHandle<ITelvarenImage> _imageReference = new TelvarenReferenceHandle<ITelvarenImage>();
        #endregion

        public ImageSaveAction(ImageSaveSystemConnection system, int index, string fileName, bool overwrite, bool allocFromPool, bool autoSave, bool nextInSequence, bool firstImage)
        {
            Connection = system;
            Index = index;
            FileName = fileName;
            Overwrite = overwrite;
            AllocFromPool = allocFromPool;
            AutoSave = autoSave;
            UseNextFileNameInSequence = nextInSequence;
            FirstInSeries = firstImage;

            SyncBackTo = SynchronizationContext.Current;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (AutoSave && Connection != null)
                Connection.AutoSaveComplete();
            _imageReference.Set(null); 
        }

        #endregion

        /// <summary>
        /// Must run before GetNextImage. It throws if the system is disconnected or lacks the queue
        /// or image services, switches the queue to Index, and sizes the bands.
        /// </summary>
        public void Initialize()
        {
            if(Connection.System.ConnectedSystem == null || !Connection.System.ConnectedSystem.Connected)
                throw new TelvarenCommunicationException();
            _writeHeader = true;
            ITelvarenResultsQueueService queueService = Connection.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
            if(queueService == null)
                throw new InvalidOperationException(); 
            ITelvarenImageConfigureService imageService = Connection.System.ConnectedSystem.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
            if(imageService == null)
                throw new InvalidOperationException();

            if(queueService.ResultsIndex != Index)
                queueService.ResultsIndex = Index;

            _imageConfiguration = imageService.NativeImageConfiguration;
            TelvarenRectangleF queueBounds = queueService.GetQueuedImageBounds();
            if(queueBounds.IsEmpty)
                queueBounds = _imageConfiguration.ValidBounds;
            _imageRowCount = (int) queueBounds.Size.Y;
            try
            {
                int bytesPerRow;
                // Bytes per pixel row for each format. Formats without their own case count as two
                // bytes per pixel, and 16-bit grayscale shares the one-byte case.
                switch(_imageConfiguration.PixelFormat)
                {
                    case TelvarenPixelFormat.Format1Bpp:
                        bytesPerRow = (int)queueBounds.Size.X / 8;
                        break;
                    case TelvarenPixelFormat.Format16GrayScale:
                    case TelvarenPixelFormat.Format8GrayScale:
                        bytesPerRow = (int)queueBounds.Size.X;
                        break;
                    default:
                        bytesPerRow = (int)queueBounds.Size.X * 2;
                        break;
                    case TelvarenPixelFormat.Format24BGR888:
                        bytesPerRow = (int)queueBounds.Size.X * 3;
                        break;
                    case TelvarenPixelFormat.Format32BGRA8888:
                        bytesPerRow = (int)queueBounds.Size.X * 4;
                        break;
                }
                // Example: a 24-bit image 2448 pixels wide needs 7344 bytes per row, and 614400 /
                // 7344 gives 83-row bands, so a 2048-row image takes 24 full bands plus a final
                // 56-row band. A 1-bit image narrower than 8 pixels gives zero bytes per row, so
                // the division throws and the catch reads the whole image as one band.
                _bandRowCount = MaxImageMemorySize / bytesPerRow;
                _bandRowCount = Math.Max(1, Math.Min(_imageRowCount, _bandRowCount));
            }
            catch
            {
                _bandRowCount = _imageRowCount;
            }
            _origin = queueBounds.Location;
        }

        public void GetNextImage()
        {
            if(Connection.System.ConnectedSystem == null || !Connection.System.ConnectedSystem.Connected)
                throw new TelvarenCommunicationException();
            ITelvarenResultsQueueService queueService = Connection.System.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
            if(queueService == null)
                throw new InvalidOperationException(); 

            // The last band is cut down to the rows still missing, so no request runs past the
            // image height.
            int nextRowCount = Math.Min((_imageRowCount - _currentPosition), _bandRowCount);

            _imageConfiguration.ValidBounds.SizeY = nextRowCount;
            _imageConfiguration.Size.Y = nextRowCount;
            _imageConfiguration.Size.X = (int)_imageConfiguration.ValidBounds.SizeX;
            // Each band starts at the queued bounds' top plus the rows already received.
            _imageConfiguration.ValidBounds.Y = _origin.Y + _currentPosition;

            Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceVerbose("GetQueuedImage Current Position=" + _currentPosition + " bounds=" + _imageConfiguration.ValidBounds.ToString() + " Size=" + _imageConfiguration.Size.ToString() + " Time=" + DateTime.UtcNow.ToString("hh:mm:ss.fff"));
            ITelvarenImage image = queueService.GetQueuedImage(Index, _imageConfiguration);
            if(image == null)
                throw new TelvarenCommunicationException();
            _imageReference.Set(image);
            _currentPosition += _imageReference.Get().Buffer.Size.Y;
            Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceVerbose("GetQueuedImage received image: Next Position=" + _currentPosition + " Bounds=" + _imageReference.Get().ValidBounds.ToString() + " Size=" + _imageReference.Get().Buffer.Size.ToString() + " Time=" + DateTime.UtcNow.ToString("hh:mm:ss.fff"));
        }

        /// <summary>
        /// ImageSaveStream must be set, and GetNextImage must already have fetched a band, before
        /// this is called.
        /// </summary>
        public void SaveImage()
        {
            if (_writeHeader)
            {
                // The header carries the full image height rather than this band's height, so the
                // bodies appended band by band form one bitmap.
                TelvarenImage.WriteBitmapHeader(_imageReference.Get(), ImageSaveStream, _imageRowCount, useDefaultPalette: true);
                _writeHeader = false; //only want to write the header once
            }
            TelvarenImage.WriteBitmapBody(_imageReference.Get(), ImageSaveStream);
        }

        public void SaveCompleted()
        {
            if (AutoSave)
                Connection.AutoSaveComplete();
            _imageReference.Set(null);
        }

        /// <summary>
        /// Only the first action of a series records the system's current view, which
        /// ConnectionActionsCompleted restores after the last queued action finishes.
        /// </summary>
        public void StartSaveOnConnection()
        {
            if (FirstInSeries)
                Connection.SaveOriginalView(this);
        }
    }
}
