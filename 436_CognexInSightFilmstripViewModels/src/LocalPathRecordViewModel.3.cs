using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Utils;
using Cognex.InSight.Filmstrip.Models;
using Cognex.InSight.Filmstrip.ViewModels.Properties;

namespace Cognex.InSight.Filmstrip.ViewModels
{
	/// <summary>
	/// Wrapper used to display a <see cref="T:Cognex.InSight.Filmstrip.Models.LocalPathRecordModel" /> in the filmstrip panel.
	/// </summary>
	public class LocalPathRecordViewModel : Cognex.Filmstrip.Acquisition.ViewModel
	{
		/// <summary>
		/// Gets the model.
		/// </summary>
		public LocalPathRecordModel OurModel
		{
			get
			{
				return base.Model as LocalPathRecordModel;
			}
		}

		/// <summary>
		/// Gets the image to be displayed.
		/// </summary>
		public ImageSource ImageSource
		{
			get
			{
				return this._imageSource;
			}
			private set
			{
				if (this._imageSource != value)
				{
					this._imageSource = value;
					base.OnPropertyChanged("ImageSource");
				}
			}
		}

		/// <summary>
		/// Gets a message containing the full path of the file. Or a 'Recording in progress' message if still
		/// recording.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				if (this.OurModel == null)
				{
					return base.ToolTip;
				}
				if (!this.OurModel.Recording)
				{
					return Resources.File + this.OurModel.FilePath;
				}
				return Resources.Recording_Message;
			}
		}

		/// <summary>
		/// Gets whether a playing record is currently busy.
		/// </summary>
		public bool PlayingRecordBusy
		{
			get
			{
				return this.OurModel.PlayingRecordBusy;
			}
		}

		/// <summary>
		/// Gets the desired height of the image.
		/// </summary>
		public int DesiredImageHeight
		{
			get
			{
				return 480;
			}
		}

		/// <summary>
		/// Gets the path of the thumbnail file.
		/// </summary>
		private string ThumbPath
		{
			get
			{
				return this._thumbPath;
			}
		}

		/// <summary>
		/// Loads the image to be displayed from the thumbnail file, unless a load is already running.
		/// </summary>
		private async Task RegenerateThumbnailFromFile()
		{
			// The flag only guards against overlapping calls on the same view model; a second call
			// returns at once and leaves ImageSource unchanged.
			if (this._workingOnRegeneratingThumbnail)
			{
				return;
			}
			try
			{
				this._workingOnRegeneratingThumbnail = true;
				// The file is read and decoded on a pool thread, and the result is assigned after
				// the await.
				this.ImageSource = await Task.Run(() => this.CreateFullSizeImage());
			}
			catch (Exception ex)
			{
				LocalPathRecordViewModel.Logger.LogException(LogLevel.Warning, "Error generating thumbnail", ex);
				// A missing or unreadable thumbnail file ends up here, leaving ImageSource null so
				// TryRegenerateThumbnail can fall back to the sensor upload.
				this.ImageSource = null;
			}
			finally
			{
				this._workingOnRegeneratingThumbnail = false;
			}
		}

		/// <summary>
		/// Waits for a pending point cloud thumbnail and then loads the image if none is displayed yet.
		/// </summary>
		private async Task LoadThumbnail()
		{
			LocalPathRecordPointCloudModel pcModel = base.Model as LocalPathRecordPointCloudModel;
			// Waiting for an upload still in progress keeps the file from being read before the
			// thumbnail is written.
			if (pcModel != null && pcModel.ThumbnailTask != null && !pcModel.ThumbnailTask.IsCompleted)
			{
				await pcModel.ThumbnailTask;
			}
			// An image that is already loaded is not read again.
			if (this.ImageSource == null)
			{
				await this.RegenerateThumbnailFromFile();
			}
		}

		/// <summary>
		/// Tries to regenerate the image intended to be displayed for this streamed image.
		/// </summary>
		public async Task TryRegenerateThumbnail()
		{
			await this.LoadThumbnail();
			// A thumbnail file that already loads makes the sensor upload unnecessary.
			if (this.ImageSource != null)
			{
				return;
			}
			LocalPathRecordPointCloudModel pcModel = this.OurModel as LocalPathRecordPointCloudModel;
			// Only a point cloud record with a connected sensor and no upload already started gets
			// a new thumbnail.
			if (pcModel == null || this._filmstripPanel.InSight == null || pcModel.ThumbnailTask != null)
			{
				return;
			}
			Task task = this.GeneratePointCloudThumbnail();
			LocalPathRecordViewModel._thumbnailTaskStart = task;
			// Storing the task on the model makes a later call skip the upload and wait for this
			// one in LoadThumbnail.
			pcModel.ThumbnailTask = task;
			// Other view models chain on this stored task, so uploads run one after another
			// instead of all hitting the sensor at once.
			await task;
			await this.LoadThumbnail();
		}

		/// <summary>
		/// Generates a point cloud thumbnail after the previously started one, marking the model as recording meanwhile.
		/// </summary>
		private async Task GeneratePointCloudThumbnail()
		{
			// Recording stays true for the whole wait and upload, so the tooltip shows the
			// recording message until the thumbnail exists.
			this.OurModel.Recording = true;
			if (LocalPathRecordViewModel._thumbnailTaskStart != null)
			{
				// This waits for the upload started most recently before this one, forming a
				// single queue across all records.
				await LocalPathRecordViewModel._thumbnailTaskStart;
			}
			await this.UploadPointCloudAndCreateThumbnail();
			this.OurModel.Recording = false;
		}

		/// <summary>
		/// Uploads the point cloud file to the sensor and creates the thumbnail file from the returned packet.
		/// </summary>
		private async Task UploadPointCloudAndCreateThumbnail()
		{
			try
			{
				// The file is read only; the sensor returns a packet from which the thumbnail file
				// is written to ThumbPath.
				using (FileStream fileStream = new FileStream(this.OurModel.FilePath, FileMode.Open, FileAccess.Read))
				{
					byte[] packet = await this._filmstripPanel.InSight.UploadPointCloudAndGetQuadMeshPacket(fileStream, "regenerate ply thumbnail");
					await PointCloudThumbnailGenerator.CreateThumbnailAsync(packet, this.ThumbPath);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates the full size image, called by relevant thumbnail generation functions.
		/// </summary>
		private ImageSource CreateFullSizeImage()
		{
			return LocalPathRecordViewModel.CreateBitmapSourceOnThisThread(this.ThumbPath, this.DesiredImageHeight);
		}

		/// <summary>
		/// Loads a bitmap image from a file using a <see cref="T:System.IO.FileStream" /> and creates a matching
		/// <see cref="T:System.Windows.Media.ImageSource" /> that can be used in WPF scenarios.
		/// </summary>
		private static ImageSource CreateBitmapSourceOnThisThread(string filename, int height)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			ImageSource result;
			try
			{
				using (FileStream fileStream = File.OpenRead(filename))
				{
					// A width of zero is passed with the fixed height of 480.
					result = BitmapHelper.CreateBitmapSource(fileStream, 0, height);
				}
			}
			finally
			{
				TimeSpan elapsed = stopwatch.Elapsed;
			}
			return result;
		}

		/// <summary>
		/// Cleans up this LocalPathRecordViewModel, in particular event handlers.
		/// </summary>
		public override void CleanUp()
		{
			base.CleanUp();
			this._imageSource = null;
			// Detaching the handler stops the model from keeping this view model alive after clean
			// up.
			this.OurModel.PropertyChanged -= this.HandleLocalPathRecordModelPropertyChanged;
		}

		private void HandleLocalPathRecordModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A change to Recording switches the tooltip between the file path and the recording
			// message.
			if (e.PropertyName.Equals("Recording", StringComparison.Ordinal))
			{
				base.OnPropertyChanged("ToolTip");
				return;
			}
			if (e.PropertyName.Equals("ThumbPath", StringComparison.Ordinal))
			{
				base.OnPropertyChanged("ThumbPath");
				base.OnPropertyChanged("ToolTip");
			}
		}

		private ImageSource _imageSource;

		private string _thumbPath;

		private FilmstripPanelViewModel _filmstripPanel;

		private bool _workingOnRegeneratingThumbnail;

		private static ILogger Logger = LogManager.GetLogger(typeof(LocalPathRecordViewModel));

		private static Task _thumbnailTaskStart;
	}
}
