/*
 * Presents one recorded file in the filmstrip as a bindable thumbnail and tooltip, backed by a
 * record model whose property changes are forwarded as ImageSource notifications. Thumbnails are
 * decoded from the record's file on a worker thread. For a point-cloud record with no loadable
 * image, the cloud is uploaded to the connected InSight, the returned bytes and file path go to
 * the thumbnail generator, and the file is read again. A static task shared by all instances makes
 * each regeneration wait for the one started before it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Acquisition;
using Cognex.Filmstrip.Utils;
using Cognex.InSight.Filmstrip.Models;
using Cognex.InSight.Filmstrip.ViewModels.Properties;

namespace Cognex.InSight.Filmstrip.ViewModels
{
    public class LocalPathRecordViewModel : ViewModel
    {
        static readonly ILogger Logger = LogManager.GetLogger(typeof(LocalPathRecordViewModel));
        readonly FilmstripPanelViewModel _panelViewModel;
        ImageSource _imageSource;
        bool _loadingThumbnail;
        readonly string _filePath;
        /// <summary>
        /// Shared by every instance: each regeneration awaits the previously started one, so
        /// uploads to the device run one after another rather than overlapping.
        /// </summary>
        static Task _lastThumbnailTask;
        const int DesiredThumbnailHeight = 480;

        string FilePath => _filePath;

        public override void CleanUp()
        {
            base.CleanUp();
            _imageSource = null;
            // Unsubscribing stops the model's event from keeping this view model reachable after
            // cleanup.
            OurModel.PropertyChanged -= ModelPropertyChanged;
        }

        public LocalPathRecordModel OurModel => Model as LocalPathRecordModel;

        public ImageSource ImageSource
        {
            get => _imageSource;
            private set
            {
                // Skips the notification when the same value is assigned again, such as null after
                // a repeated failed load.
                if (_imageSource == value)
                {
                    return;
                }
                _imageSource = value;
                OnPropertyChanged(nameof(ImageSource));
            }
        }

        /// <summary>
        /// Recording is set during thumbnail regeneration, so the tooltip shows the recording
        /// message while an upload is pending.
        /// </summary>
        public override string ToolTip => OurModel is null
            ? base.ToolTip
            : OurModel.Recording
                ? Resources.Recording_Message
                : Resources.File + " " + OurModel.FilePath;

        public bool PlayingRecordBusy => OurModel.PlayingRecordBusy;

        public int DesiredImageHeight => DesiredThumbnailHeight;

        private static ImageSource LoadThumbnailFromFile(string thumbFilePath, int desiredThumbHeight)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                using var stream = File.OpenRead(thumbFilePath);
                return BitmapHelper.CreateBitmapSource(stream, 0, desiredThumbHeight);
            }
            finally
            {
                _ = stopwatch.Elapsed;
            }
        }

        private ImageSource LoadThumbnail() => LoadThumbnailFromFile(FilePath, DesiredImageHeight);

        private async Task TryLoadThumbnailAsync()
        {
            // The flag is checked and set before the first await, so a second call made during a
            // load returns at once. A failed load leaves ImageSource null, so a later call
            // retries.
            if (_loadingThumbnail)
            {
                return;
            }
            try
            {
                _loadingThumbnail = true;
                try
                {
                    var imageSource = await Task.Run(LoadThumbnail);
                    ImageSource = imageSource;
                }
                catch (Exception ex)
                {
                    Logger.LogException(LogLevel.Warning, Resources.Error_FailedToLoadImageFromRecord, ex);
                    ImageSource = null;
                }
            }
            finally
            {
                _loadingThumbnail = false;
            }
        }

        private async Task WaitAndLoadThumbnailAsync()
        {
            // The task may have been started through another view model of the same model. Waiting
            // for it ensures the file is read only after the generator has finished.
            if (Model is LocalPathRecordPointCloudModel pointCloudRecord
                && pointCloudRecord.ThumbnailTask != null
                && !pointCloudRecord.ThumbnailTask.IsCompleted)
            {
                await pointCloudRecord.ThumbnailTask;
            }
            if (ImageSource is null)
            {
                await TryLoadThumbnailAsync();
            }
        }

        public async Task TryRegenerateThumbnail()
        {
            await WaitAndLoadThumbnailAsync();
            // The remaining checks require a point-cloud record, a connected device and no task
            // already attached, so each model starts regeneration at most once.
            if (ImageSource is not null)
            {
                return;
            }
            var pointCloudRecord = OurModel as LocalPathRecordPointCloudModel;
            if (pointCloudRecord is null)
            {
                return;
            }
            if (_panelViewModel.InSight is null)
            {
                return;
            }
            if (pointCloudRecord.ThumbnailTask is not null)
            {
                return;
            }
            var thumbnailTask = PostProcessThumbnailAsync();
            // PostProcessThumbnailAsync reads the static field before its first await, when it
            // still holds the previous task. Assigning only afterwards makes the next call chain
            // behind this one.
            _lastThumbnailTask = thumbnailTask;
            pointCloudRecord.ThumbnailTask = thumbnailTask;
            await thumbnailTask;
            // ImageSource is still null here, so this reads the newly generated file.
            await WaitAndLoadThumbnailAsync();
        }

        private async Task PostProcessThumbnailAsync()
        {
            // RegenerateThumbnailAsync catches its own exceptions, so Recording is also cleared
            // after a failed upload.
            OurModel.Recording = true;
            if (_lastThumbnailTask is { } previousTask)
            {
                await previousTask;
            }
            await RegenerateThumbnailAsync();
            OurModel.Recording = false;
        }

        async Task RegenerateThumbnailAsync()
        {
            try
            {
                // The stream stays open until both the upload and thumbnail generation finish,
                // because `using var` lasts to the end of the try block.
                using var pointCloudStream = new FileStream(OurModel.FilePath, FileMode.Open, FileAccess.Read);
                var packetTask = _panelViewModel.InSight.UploadPointCloudAndGetQuadMeshPacket(pointCloudStream, Resources.BlueFloatType);
                var thumbImageBytes = await packetTask;
                await PointCloudThumbnailGenerator.CreateThumbnailAsync(thumbImageBytes, FilePath);
            }
            catch (Exception)
            {
            }
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ImageSource returns the stored field, so these notifications only make bindings read
            // it again.
            if (e.PropertyName.Equals(nameof(OurModel.PreviewThumbBitmap), StringComparison.Ordinal))
            {
                OnPropertyChanged(nameof(ImageSource));
                return;
            }
            if (e.PropertyName.Equals(nameof(Model.SoftwareVersion), StringComparison.Ordinal))
            {
                OnPropertyChanged(nameof(Model.SoftwareVersion));
                OnPropertyChanged(nameof(ImageSource));
            }
        }
    }
}
