/*
 * Replays a recorded frame by loading each burst's image files onto the matching connected InSight
 * camera and announcing them over the default remote connection. ReplayFrame pairs bursts with
 * devices and starts one SetSubstImagesAsync task per pair. It then blocks until every task
 * finishes. Only after all uploads succeed does it post the sequence's begin-acquisition
 * notification, release the created images and post an add-image notification per device. If an
 * upload fails, the images created so far are released before the exception propagates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences.IDE.Playback;
using Cognex.Designer.Sequences.Internal;
using Cognex.Extensions;
using Cognex.InSight;
using System.Drawing;

namespace Cognex.Designer.InSight.Multicam.IDE.Playback
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	class FrameReplayer
	{
		private readonly DeviceService m_deviceService;
        private readonly IRemoteConnection m_socket;

		/// <summary>
		/// The default connection is fetched once here, so every post in this class goes through
		/// that same connection.
		/// </summary>
		[ImportingConstructor]
		public FrameReplayer(IRemoteConnectionService connectionService, DeviceService deviceService)
		{
			m_deviceService = deviceService;
            m_socket = connectionService.GetDefaultConnection();
		}

		public void ReplayFrame(Sequence sequence, Frame currentFrame)
		{
			if (sequence == null) throw new ArgumentNullException("sequence");

			var devOrdered = m_deviceService.ChildComponents.OfType<InSightDevice>()
												.Where(device => device.IsConnected)
												.OrderBy(d => d.Port);

			// A burst is kept only if its CameraIndex equals the Port of a connected device and it
			// has images. For example, bursts for cameras 0 and 2 with only port 0 connected yield
			// one pair.
			var substitutiveImages = currentFrame.Bursts.Join(devOrdered, b => b.CameraIndex, d => d.Port, (b, d) => new { Burst=b, Device=d })
                                                                .Where(devBurst => devBurst.Burst.HasImages);

			var tasks = new List<Task<SubstitutiveImages>>();
            foreach (var pair in substitutiveImages)
            {
                // Each task starts running as soon as it is created, so uploads for different
                // devices overlap.
                tasks.Add(SetSubstImagesAsync(pair.Burst, pair.Device, m_socket));
			}

            // Wait for all file substitutions before continuing.
            try
            {
                Task.WhenAll(tasks).Wait();
            }
            catch
            {
                // Only tasks that completed are released here, because a faulted task already
                // released its own images in SetSubstImagesAsync.
                foreach (var t in tasks.Where(t => t.Status == TaskStatus.RanToCompletion).Select(t => t.Result))
                {
                    t.Images.ForEach(t.Device.InSight.CogSocket.Acq.ReleaseImageAsync);
                }
                throw;
            }

            // The begin-acquisition post is awaited before any image is released.
            m_socket.Post(DsRemoting.NotificationMethodName + sequence.Handle.Name + DsRemoting.BeginAcqMethodPostfix).Wait();

            // Reading Result is safe here because WhenAll has already completed every task. A
            // failed load surfaces as an AggregateException from the Wait above, after the images
            // already created have been released.
            foreach (var t in tasks.Select(t => t.Result))
            {
                t.Images.ForEach(t.Device.InSight.CogSocket.Acq.ReleaseImageAsync);
            }

            foreach (var t in tasks.Select(t => t.Result))
            {
                // These notifications are not waited on.
                m_socket.Post(DsRemoting.NotificationMethodName + t.Device.Handle.Name + DsRemoting.AddImageMethodPostfix);
            }
        }

		async private Task<SubstitutiveImages> SetSubstImagesAsync(Burst burst, InSightDevice device, IRemoteConnection socket)
		{
			SolmetorCogSocketAcq acq = (SolmetorCogSocketAcq)device.InSight.CogSocket.Acq;

			var loadedImagesInfo = new List<string>();
            try
            {
            // Placeholders are skipped, so a burst holding only placeholders posts an empty list.
            foreach (var image in burst.Images.Where(image => !image.IsPlaceholder))
			{
				using (var bmp = new Bitmap(image.Path))
				{
					string res = await acq.CreateImageAsync(bmp);
					// A null or empty identifier from the camera counts as a failed load.
					if (string.IsNullOrEmpty(res))
					{
						throw new ArgumentException(string.Format(Resources.UnableToLoad0, image.Path));
					}

					loadedImagesInfo.Add(res);
				}
			}

            // The device name fills the method-name format, and the collected image identifiers
            // are sent as the payload.
            await socket.Post(string.Format(DsRemoting.AddImageMethodName, device.Name), loadedImagesInfo);
            }
            catch
            {
                // Images already created on the camera for this burst are released before failing.
                loadedImagesInfo.ToArray().ForEach(device.InSight.CogSocket.Acq.ReleaseImageAsync);
                throw;
            }
            var substImages = new SubstitutiveImages();
            substImages.Device = device;
            substImages.Images = loadedImagesInfo.ToArray();

            return substImages;
        }

        /// <summary>
        /// Pairs a device with the camera image identifiers created for it, so the caller can
        /// release them later.
        /// </summary>
        private class SubstitutiveImages
        {
            public InSightDevice Device { get; set; }
            public string[] Images { get; set; }
        }

	}
}
