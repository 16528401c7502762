/*
 * Shows the thumbnail of a record file on local disk, loading the image from a thumbnail path on a
 * background thread and exposing it for binding. If no image loads and the record is a point
 * cloud, the file is uploaded to the connected device. Its thumbnail data and Z range are then
 * fetched, the remote resource is released, a thumbnail file is written, and loading is retried. A
 * static task queues these generations one after another. Model property changes are forwarded as
 * view-model notifications.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip.Acquisition;
using Cognex.Filmstrip.Utils;
using Cognex.InSight.Filmstrip.Models;
using Cognex.InSight.Filmstrip.ViewModels.Properties;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Filmstrip.ViewModels
{
	public partial class LocalPathRecordViewModel : ViewModel
	{
		private static readonly ILogger Log;

		/// <summary>
		/// Shared by every instance: the most recently queued generation, which the next one awaits
		/// so uploads run in the order they were queued.
		/// </summary>
		private static Task _previousThumbnailTask;

		private ImageSource _imageSource;

		/// <summary>
		/// Guards UpdateImage against re-entry, so a call made while a load is pending returns at
		/// once without loading.
		/// </summary>
		private bool _isUpdatingImage;

		public LocalPathRecordModel OurModel => base.Model as LocalPathRecordModel;

		public ImageSource ImageSource
		{
			get
			{
				return _imageSource;
			}
			private set
			{
				// Notifies only when the reference changes, so assigning the same image again does
				// not refresh bindings.
				if (_imageSource != value)
				{
					_imageSource = value;
					OnPropertyChanged(tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(380));
				}
			}
		}

		public override string ToolTip
		{
			get
			{
				LocalPathRecordModel ourModel = OurModel;
				if (ourModel == null)
				{
					return base.ToolTip;
				}
				LocalPathRecordModel localPathRecordModel = ourModel;
				// While the model is recording, the tooltip shows the recording message instead of
				// the file path.
				if (!localPathRecordModel.Recording)
				{
					return Resources.File + tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(372) + OurModel.FilePath;
				}
				return Resources.Recording_Message;
			}
		}

		public bool PlayingRecordBusy => OurModel.PlayingRecordBusy;

		/// <summary>
		/// Passed to BitmapHelper as the decode height, together with a width of 0.
		/// </summary>
		public int DesiredImageHeight => 480;

		private string ThumbPath => _thumbPath;

		static LocalPathRecordViewModel()
		{
			Log = LogManager.GetLogger(typeof(LocalPathRecordViewModel));
		}

		public override void CleanUp()
		{
			base.CleanUp();
			_imageSource = null;
			// Unsubscribing stops the model's event from keeping this view model reachable after
			// cleanup.
			OurModel.PropertyChanged -= OurModel_PropertyChanged;
		}

		private async Task UpdateImage()
		{
			if (_isUpdatingImage)
			{
				return;
			}
			try
			{
				_isUpdatingImage = true;
				try
				{
					// Decoding runs on a thread-pool thread, and the assignment happens after the
					// await resumes on the captured context.
					ImageSource = await Task.Run(new Func<ImageSource>(LoadThumbnailImage));
				}
				catch (Exception ex)
				{
					Log.LogException(LogLevel.Error, tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(1774), ex);
					// Any load failure clears the image, so a later UpdateThumbnailAsync sees null
					// and tries again.
					ImageSource = null;
				}
			}
			finally
			{
				_isUpdatingImage = false;
			}
		}

		private ImageSource LoadThumbnailImage()
		{
			return LoadImage(ThumbPath, DesiredImageHeight);
		}

		private static ImageSource LoadImage(string path, int height)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			try
			{
				using (FileStream input = File.OpenRead(path))
				{
					return BitmapHelper.CreateBitmapSource(input, 0, height);
				}
			}
			finally
			{
				_ = stopwatch.Elapsed;
			}
		}

		private async Task UpdateThumbnailAsync()
		{
			// If a point-cloud thumbnail is still being generated, this waits for it so the load
			// below reads the finished file.
			if (base.Model is LocalPathRecordPointCloudModel localPathRecordPointCloudModel && localPathRecordPointCloudModel.ThumbnailTask != null && !localPathRecordPointCloudModel.ThumbnailTask.IsCompleted)
			{
				await localPathRecordPointCloudModel.ThumbnailTask;
			}
			if (ImageSource == null)
			{
				await UpdateImage();
			}
		}

		public async Task TryRegenerateThumbnail()
		{
			await UpdateThumbnailAsync();
			// Generation is attempted only for point-cloud records with a device connected and no
			// task already set on the model.
			if (ImageSource != null)
			{
				return;
			}
			LocalPathRecordPointCloudModel localPathRecordPointCloudModel = OurModel as LocalPathRecordPointCloudModel;
			if (localPathRecordPointCloudModel != null && _panelViewModel.InSight != null && localPathRecordPointCloudModel.ThumbnailTask == null)
			{
				Task task = QueueThumbnailGeneration();
				// The task is stored statically before awaiting, so the next record's generation
				// queues behind it. It is also stored on the model, so it is never started twice
				// for that model.
				_previousThumbnailTask = task;
				localPathRecordPointCloudModel.ThumbnailTask = task;
				await task;
				await UpdateThumbnailAsync();
			}
		}

		private async Task GenerateThumbnail()
		{
			try
			{
				string url;
				SolmetorCogRef solmetorCogRef;
				using (FileStream stream = new FileStream(OurModel.FilePath, FileMode.Open, FileAccess.Read))
				{
					url = tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(1752);
					solmetorCogRef = await ((SolmetorCogSocket)((SolmetorInSight)_panelViewModel.InSight).CogSocket).UploadPointCloudAsync(stream, url);
				}
				byte[] thumbData = null;
				double? zMin = null;
				double? zMax = null;
				try
				{
					thumbData = await ((SolmetorInSight)_panelViewModel.InSight).GetPointCloudThumbDataAsync(solmetorCogRef.Url);
					(double? ZMin, double? ZMax) tuple = await ((SolmetorInSight)_panelViewModel.InSight).GetZRange(solmetorCogRef.Url);
					zMin = tuple.ZMin;
					zMax = tuple.ZMax;
				}
				finally
				{
					// Releases the uploaded resource even when fetching the thumbnail data or the
					// Z range throws.
					await ((SolmetorCogSocket)((SolmetorInSight)_panelViewModel.InSight).CogSocket).ReleaseResourceAsync(solmetorCogRef.Url, url);
				}
				// Writes the file that LoadThumbnailImage reads on the retry in
				// TryRegenerateThumbnail.
				await PointCloudThumbnailGenerator.CreateThumbnailAsync(thumbData, zMin, zMax, ThumbPath);
			}
			catch (Exception)
			{
			}
		}

		private async Task QueueThumbnailGeneration()
		{
			// Recording stays true through both the wait and the generation, so the tooltip shows
			// the recording message meanwhile.
			OurModel.Recording = true;
			if (_previousThumbnailTask != null)
			{
				await _previousThumbnailTask;
			}
			await GenerateThumbnail();
			OurModel.Recording = false;
		}

		private void OurModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Each recognized model property is forwarded with an extra notification. Other
			// property names are ignored.
			if (e.PropertyName.Equals(tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(406), StringComparison.Ordinal))
			{
				OnPropertyChanged(tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(354));
			}
			else if (e.PropertyName.Equals(tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(426), StringComparison.Ordinal))
			{
				OnPropertyChanged(tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(426));
				OnPropertyChanged(tPO0I8EIfi34RVJE7S.EuJxYvQylU4oulKV1G.kts760xjO9(354));
			}
		}
	}
}
