/*
 * Shows one recorded file in the filmstrip: loads its thumbnail image on a worker thread and
 * exposes it with a tooltip and busy state. For point-cloud records that lack a thumbnail, it
 * uploads the file to the device, fetches thumbnail data and a Z range, releases the device
 * resource, writes the thumbnail, then reloads the image. A static last-task field chains these
 * regenerations so each waits for the previous one. Model property changes are re-raised as
 * view-model notifications.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Acquisition;
using Cognex.Filmstrip.Utils;
using Cognex.InSight.Filmstrip.Models;
using Cognex.InSight.Filmstrip.ViewModels.Properties;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Media;

namespace Cognex.InSight.Filmstrip.ViewModels
{
	public class LocalPathRecordViewModel : ViewModel
	{
		private string ThumbPath
		{
			get
			{
				return this.m_sThumbPath;
			}
		}

		public override void CleanUp()
		{
			base.CleanUp();
			// Drops the loaded image and detaches the model handler so the model no longer raises
			// events into this instance.
			this.m_imageSource = null;
			this.OurModel.PropertyChanged -= this.OnModelPropertyChanged;
		}

		public new LocalPathRecordModel OurModel
		{
			get
			{
				return base.Model as LocalPathRecordModel;
			}
		}

		public ImageSource ImageSource
		{
			get
			{
				return this.m_imageSource;
			}
			private set
			{
				if (this.m_imageSource != value)
				{
					this.m_imageSource = value;
					base.OnPropertyChanged("ImageSource");
				}
			}
		}

		public override string ToolTip
		{
			get
			{
				// With no model, the base tooltip is used; a recording in progress takes priority
				// over the file path.
				if (this.OurModel == null)
				{
					return base.ToolTip;
				}
				if (this.OurModel.Recording)
				{
					return Resources.Recording_Message;
				}
				return Resources.File + "" + this.OurModel.FilePath;
			}
		}

		public bool PlayingRecordBusy
		{
			get
			{
				return this.OurModel.PlayingRecordBusy;
			}
		}

		public int DesiredImageHeight
		{
			get
			{
				return 480;
			}
		}

		private async Task UpdateImageSourceAsync()
		{
			// The flag makes overlapping calls return at once without loading while one load is in
			// progress; the finally block clears it even when loading fails.
			if (!this.m_fCheckingSource)
			{
				this.m_fCheckingSource = true;
				try
				{
					// Decoding runs on the thread pool and the result is assigned after the await,
					// raising ImageSource only when the value changes.
					this.ImageSource = await Task.Run<ImageSource>(() => LocalPathRecordViewModel.GetImageSource(this.ThumbPath, this.DesiredImageHeight));
				}
				catch (Exception e)
				{
					// A failed load is logged and leaves ImageSource null, so a later regeneration
					// check still sees no image.
					LocalPathRecordViewModel.ms_logger.LogException(LogLevel.Error, Resources.LocalPathRecordViewModel_LoadImageSourceError, e);
					this.ImageSource = null;
				}
				finally
				{
					this.m_fCheckingSource = false;
				}
			}
		}

		private static ImageSource GetImageSource(string sPath, int nHeight)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			ImageSource result;
			using (FileStream fileStream = File.OpenRead(sPath))
			{
				result = BitmapHelper.CreateBitmapSource(fileStream, 0, nHeight);
			}
			return result;
		}

		private async Task CheckPointCloudTaskAsync()
		{
			LocalPathRecordPointCloudModel lrpcm = base.Model as LocalPathRecordPointCloudModel;
			// Waits for a thumbnail task already running on this model, then loads the image only
			// if none is loaded yet.
			if (lrpcm != null && lrpcm.ThumbnailTask != null && !lrpcm.ThumbnailTask.IsCompleted)
			{
				await lrpcm.ThumbnailTask;
			}
			if (this.ImageSource == null)
			{
				await this.UpdateImageSourceAsync();
			}
		}

		public async Task TryRegenerateThumbnail()
		{
			await this.CheckPointCloudTaskAsync();
			if (this.ImageSource == null)
			{
				LocalPathRecordPointCloudModel lrpcm = this.OurModel as LocalPathRecordPointCloudModel;
				// Regeneration starts only while the model holds no thumbnail task, so a second
				// call does not start another one.
				if (lrpcm != null && this.m_panel.InSight != null && lrpcm.ThumbnailTask == null)
				{
					// The call reads the previous static task before the next line replaces it, so
					// the new task waits for the older one rather than for itself.
					Task task = this.RegenerateAfterPreviousAsync();
					LocalPathRecordViewModel.ms_lastThumbnailTask = task;
					lrpcm.ThumbnailTask = task;
					await task;
					await this.CheckPointCloudTaskAsync();
				}
			}
		}

		private async Task RegenerateAfterPreviousAsync()
		{
			// Marking the model as recording switches the tooltip to the recording message until
			// regeneration ends.
			this.OurModel.Recording = true;
			if (LocalPathRecordViewModel.ms_lastThumbnailTask != null)
			{
				await LocalPathRecordViewModel.ms_lastThumbnailTask;
			}
			await this.FakeAndRegenerateThumbnail();
			this.OurModel.Recording = false;
		}

		private async Task FakeAndRegenerateThumbnail()
		{
			try
			{
				string accessKey = Resources.ThumbKey;
				SolmetorCogRef solmetorCogRef;
				using (FileStream fileStream = new FileStream(this.OurModel.FilePath, FileMode.Open, FileAccess.Read))
				{
					solmetorCogRef = await this.m_panel.InSight.CogSocket.UploadPointCloudAsync(fileStream, accessKey);
				}
				Exception ex = null;
				double? num = null;
				double? num2 = null;
				byte[] array = null;
				try
				{
					// The exception is held rather than thrown so ReleaseResourceAsync always runs
					// on the uploaded resource first.
					array = await this.m_panel.InSight.GetPointCloudThumbDataAsync(solmetorCogRef.Url);
					(double?, double?) tuple = await this.m_panel.InSight.GetZRange(solmetorCogRef.Url);
					num = tuple.Item1;
					num2 = tuple.Item2;
				}
				catch (Exception ex2)
				{
					ex = ex2;
				}
				await this.m_panel.InSight.CogSocket.ReleaseResourceAsync(solmetorCogRef.Url, accessKey);
				if (ex != null)
				{
					// Rethrowing through ExceptionDispatchInfo keeps the original stack trace.
					ExceptionDispatchInfo.Capture(ex).Throw();
				}
				ex = null;
				await PointCloudThumbnailGenerator.CreateThumbnailAsync(array, num, num2, this.ThumbPath);
			}
			catch (Exception)
			{
			}
		}

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Recording changes only the tooltip; PlayingRecordBusy changes both the busy flag and
			// the tooltip.
			if (e.PropertyName.Equals("Recording", StringComparison.Ordinal))
			{
				base.OnPropertyChanged("ToolTip");
			}
			else if (e.PropertyName.Equals("PlayingRecordBusy", StringComparison.Ordinal))
			{
				base.OnPropertyChanged("PlayingRecordBusy");
				base.OnPropertyChanged("ToolTip");
			}
		}

		static LocalPathRecordViewModel()
		{
			LocalPathRecordViewModel.ms_logger = LogManager.GetLogger(typeof(LocalPathRecordViewModel));
		}

		private static readonly ILogger ms_logger;

		private static Task ms_lastThumbnailTask;

		private ImageSource m_imageSource;

		private bool m_fCheckingSource;

		private string m_sThumbPath;

		private FilmstripPanelViewModel m_panel;
	}
}
