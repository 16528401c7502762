/*
 * Turns an image held on a remote device into a local playback acquisition. CreateAcquisition
 * looks up the remote object behind the view reference and downloads the image over HTTP into a
 * unique file in the playback directory. It then builds an Acquisition from that file's path and
 * the device's product family name. A non-image object or an image without a URL yields null.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.View;
using Cognex.Filmstrip;
using Cognex.Filmstrip.Helpers;
using System;
using System.Composition;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.Multicam.IDE.Playback
{
	using Acquisition = Cognex.Filmstrip.Acquisition; // the namespace Cognex.Designer.InSight.Acquisition would hide it
	[Shared]
	[Export(typeof(RecordedAcquisitionCreator))]
	internal class RecordedAcquisitionCreator
	{
		private readonly Uri _httpRootUrl;

		private readonly IRemoteConnection _remoteConnection;

		private readonly IAcquisitionCustomDataFactory _customDataFactory;

		public Acquisition CreateAcquisition(IAcquisitionDevice device, string playbackDirectory, string frameName, Ref viewRef)
		{
			// Result blocks until the remote lookup finishes, and anything other than an image
			// ends here with null.
			if (!(_remoteConnection.Get(viewRef.Url).Result is Cognex.Designer.Remote.View.Image image))
			{
				return null;
			}
			Task<string> task = DownloadImageAsync(image, playbackDirectory, frameName);
			// This catches the no-URL case, because DownloadImageAsync returns an already canceled
			// task for it.
			if (task.IsCanceled)
			{
				return null;
			}
			return Acquisition.Create(task.Result, _customDataFactory, device.ProductFamilyName);
		}

		private Task<string> DownloadImageAsync(Cognex.Designer.Remote.View.Image image, string playbackDirectory, string frameName)
		{
			string url = image.Url;
			if (url != null)
			{
				// The image URL is resolved against the HTTP root, and the task's result is the
				// path of the file written.
				return HttpHelper.DownloadDataAsync(new Uri(_httpRootUrl, url).ToString(), FileHelper.GetUniqueFileName(playbackDirectory, frameName, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9222)));
			}
			return CreateCanceledTask();
		}

		private static Task<string> CreateCanceledTask()
		{
			TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();
			taskCompletionSource.TrySetCanceled();
			return taskCompletionSource.Task;
		}
	}
}
