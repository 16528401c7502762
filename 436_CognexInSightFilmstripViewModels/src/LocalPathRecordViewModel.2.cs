/*
 * Shows a filmstrip record stored at a local path and loads its thumbnail from ThumbPath on a
 * thread-pool thread into ImageSource. For point-cloud records with no loadable thumbnail, it
 * uploads the point cloud to the InSight connection, fetches a low-resolution quad mesh and Z
 * range, and releases the upload. It then writes a thumbnail to ThumbPath and loads it again. The
 * model's ThumbnailTask lets view models sharing one model wait on the same generation. The static
 * lastThumbnailTask_ makes each new generation wait for the previous one across all instances.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Acquisition;
using Cognex.Filmstrip.Utils;
using Cognex.InSight.Filmstrip.Models;
using Cognex.InSight.Filmstrip.ViewModels.Properties;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Internal;
using System.Windows.Media;
using System.IO;

namespace Cognex.InSight.Filmstrip.ViewModels
{
    /// <summary>
    /// View model that controls displaying an image from local file path.
    /// </summary>
    public class LocalPathRecordViewModel : ViewModel
    {
        private static readonly ILogger logger_ = LogManager.GetLogger(typeof(LocalPathRecordViewModel));

        // Thumbnail task most recently started by any instance
        private static Task lastThumbnailTask_;

        /// <summary>
        /// Supplies the InSight connection used for point-cloud upload; TryRegenerateThumbnail
        /// skips generation while its InSight is null.
        /// </summary>
        private FilmstripPanelViewModel filmstripPanel_;
        private string thumbPath_;
        /// <summary>
        /// Set only while Regenerate_ImageFromFile is awaiting a load, so overlapping calls do not
        /// start a second file read.
        /// </summary>
        private bool thumbPathLoadInProgress_;

        private string ThumbPath
        {
            get { return thumbPath_; }
        }

        #region Model Properties

        /// <summary>
        /// Null when Model is not a LocalPathRecordModel; ToolTip falls back to the base text in
        /// that case.
        /// </summary>
        public LocalPathRecordModel OurModel
        {
            get { return Model as LocalPathRecordModel; }
        }

        /// <summary>
        /// Gets a value indicating whether this local path record
        /// is currently performing playback
        /// </summary>
        public bool PlayingRecordBusy
        {
            get { return OurModel.PlayingRecordBusy; }
        }

        public override string ToolTip
        {
            get
            {
                if (OurModel == null)
                {
                    return base.ToolTip;
                }
                // For example, a finished record reads "File: " plus its path, while a record
                // still being generated shows the recording message.
                if (!OurModel.Recording)
                {
                    return Resources.File + ": " + OurModel.FilePath;
                }
                return Resources.Recording_Message;
            }
        }

        #endregion Model Properties

        #region Public methods

        /// <summary>
        /// Drops the loaded image and unsubscribes from the model so later model changes no longer
        /// raise notifications here.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            imageSource_ = null;

            OurModel.PropertyChanged -= OurModel_PropertyChanged;
        }

        private void OurModel_PropertyChanged(object object_, PropertyChangedEventArgs propertyChanged_)
        {
            // Playback and recording state change the ToolTip text, so only ToolTip is re-raised here.
            if (propertyChanged_.PropertyName.Equals("PlayingRecordBusy", StringComparison.Ordinal)
                || propertyChanged_.PropertyName.Equals("Recording", StringComparison.Ordinal))
            {
                OnPropertyChanged("ToolTip");
            }
            else if (propertyChanged_.PropertyName.Equals("ThumbPath", StringComparison.Ordinal))
            {
                // A new thumbnail path is re-raised for bindings, and ToolTip is refreshed with
                // it.
                OnPropertyChanged("ThumbPath");
                OnPropertyChanged("ToolTip");
            }
        }

        #endregion Public methods

        #region Image Source

        private ImageSource imageSource_;
        public ImageSource ImageSource
        {
            get { return imageSource_; }
            private set
            {
                // Skips notification when the same instance is assigned again, such as null over
                // null after a failed load.
                if (imageSource_ != value)
                {
                    imageSource_ = value;

                    // Notify of change to ImageSource
                    OnPropertyChanged(nameof(ImageSource));
                }
            }
        }

        /// <summary>
        /// Fixed height in pixels passed to the bitmap loader for every thumbnail.
        /// </summary>
        public int DesiredImageHeight { get => 480; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ImageSource LoadImageSource(string path_, int desiredImageHeight_)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                // The file stream is disposed once the bitmap has been created from it.
                using (var stream_ = File.OpenRead(path_))
                    return BitmapHelper.CreateBitmapSource(stream_, 0, desiredImageHeight_);
            }
            finally
            {
                var elapsed = stopwatch.Elapsed;
            }
        }

        /// <summary>
        /// Loads the thumbnail image from disk.
        /// </summary>
        private async Task Regenerate_ImageFromFile()
        {
            // A call made while a load is running returns at once without waiting, so its caller
            // may still see ImageSource as null.
            if (thumbPathLoadInProgress_)
            {
                return;
            }

            try
            {
                thumbPathLoadInProgress_ = true;
                // The file read and decode run on the thread pool; the assignment happens after
                // the await on the caller's captured context.
                ImageSource = await Task.Run(() => LoadImageSource(ThumbPath, DesiredImageHeight));
            }
            catch (Exception exception)
            {
                // A failure leaves ImageSource null, which TryRegenerateThumbnail treats as a
                // signal to generate the thumbnail.
                logger_.LogException(LogLevel.Error, "Could not load image from file.", exception);
                ImageSource = null;
            }
            finally
            {
                thumbPathLoadInProgress_ = false;
            }
        }

        #endregion // Image Source

        public async Task TryRegenerateThumbnail()
        {
            // First waits for any generation already under way, then tries the existing thumbnail
            // file.
            await Regenerate_PointCloudThumbnailFromFile();

            if (ImageSource == null)
            {
                var model_ = OurModel as LocalPathRecordPointCloudModel;
                // Generation starts only for point-cloud models with a live InSight connection
                // when no generation has been attached to the model yet.
                if (model_ != null && filmstripPanel_.InSight != null && model_.ThumbnailTask == null)
                {
                    var thumbnailTask_ = RegenerateThumbnail();
                    // This is assigned after RegenerateThumbnail has already read the old value,
                    // so the new task waits on its predecessor rather than on itself.
                    lastThumbnailTask_ = thumbnailTask_;
                    model_.ThumbnailTask = thumbnailTask_;
                    await thumbnailTask_;
                    // Reloads from ThumbPath now that generation has written the file.
                    await Regenerate_PointCloudThumbnailFromFile();
                }
            }
        }

        private async Task Regenerate_PointCloudThumbnailFromFile()
        {
            var model_ = OurModel as LocalPathRecordPointCloudModel;
            // Another view model may have started generation for this model; waiting here avoids
            // reading a half-written thumbnail.
            if (model_?.ThumbnailTask != null && !model_.ThumbnailTask.IsCompleted)
            {
                await model_.ThumbnailTask;
            }

            if (ImageSource == null)
            {
                await Regenerate_ImageFromFile();
            }
        }

        private async Task CreatePointCloudThumbnail()
        {
            FileStream stream_ = null;
            try
            {
                stream_ = new FileStream(OurModel.FilePath, FileMode.Open, FileAccess.Read);
                var refSet_ = "PointCloudThumbnail";
                var cogRef_ = await filmstripPanel_.InSight.CogSocket.UploadPointCloudAsync(stream_, refSet_);

                byte[] quadMesh_ = null;
                double? zMin_ = null, zMax_ = null;
                Exception zRangeException = null;

                try
                {
                    // An error from either fetch is held rather than thrown, so the uploaded
                    // resource is still released.
                    quadMesh_ = await filmstripPanel_.InSight.GetQuadMeshLowRes(cogRef_.Url);
                    (zMin_, zMax_) = await filmstripPanel_.InSight.GetZRange(cogRef_.Url);
                }
                catch (Exception exception)
                {
                    zRangeException = exception;
                }

                // Release resource
                await filmstripPanel_.InSight.CogSocket.ReleaseResourceAsync(cogRef_.Url, refSet_);

                // Re-throw error
                if (zRangeException != null)
                {
                    // Rethrows the held error with its original stack trace once the release has
                    // completed.
                    ExceptionDispatchInfo.Capture(zRangeException).Throw();
                }

                await PointCloudThumbnailGenerator.CreateThumbnailAsync(quadMesh_, zMin_, zMax_, ThumbPath);
            }
            catch (Exception)
            {
            }
            finally
            {
                stream_?.Dispose();
            }
        }

        private async Task RegenerateThumbnail()
        {
            // Marking the model as recording switches the ToolTip to the recording message while
            // generation waits and runs.
            OurModel.Recording = true;

            if (lastThumbnailTask_ != null)
            {
                // Generations across all instances run one after another in the order they were
                // started.
                await lastThumbnailTask_;
            }

            await CreatePointCloudThumbnail();
            OurModel.Recording = false;
        }
    }
}
