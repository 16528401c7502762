/*
 * At startup, every imported scanner is asked for its default connections, and then each
 * configured VisionPro camera that is not yet connected is paired, in list order, with an
 * available VisionPro camera device that has no device attached. The frame grabber and video
 * format are copied from the paired device's address before connecting. A camera's simulation
 * setting is cleared before connecting and put back only if connecting throws.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.VisionPro;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace AutoCameraConnect
{
	[Export(typeof(IDevExtension))]
	[Shared]
	public class AutoCameraMatcher : IDevExtension
	{
		private readonly DeviceService _deviceService;

		/// <summary>
		/// Filled by MEF with every exported scanner; if none are exported the array is empty and
		/// no scan runs.
		/// </summary>
		private readonly IDeviceScanner[] _scanners;

		private readonly ILogger _logger = LogManager.GetLogger<AutoCameraMatcher>();

		[ImportingConstructor]
		public AutoCameraMatcher(DeviceService deviceService, [ImportMany] IDeviceScanner[] scanners)
		{
			_deviceService = deviceService;
			_scanners = scanners;
		}

		public void PostDisplayed() { }

		public void PostServices() { }

		public void PreDisplayed()
		{
			foreach(var scanner in _scanners)
			{
				scanner.GetDefaultConnections();
			}

			MatchAndConnectCameras();
		}

		public void PreShuttingDown() { }

		private void MatchAndConnectCameras()
		{
			// Only configured cameras that are not already connected are candidates.
			var camsToConnect = _deviceService.ChildComponents.OfType<VisionProCamera>().Where(c => c != null).Where(c => !c.IsConnected).ToList();
			if(!camsToConnect.Any())
			{
				_logger.Trace("No preconfigured cameras detected.");
				return;
			}

			// Keeps only addressed camera devices with the VisionPro default driver and no device
			// attached.
			var availableCams = _deviceService.Connections.GetAvailableDevices().Where(dsm => dsm.Address != null).Where(dsm => dsm.Address.DeviceCategory == "Camera" && dsm.Address.DefaultDriverName == "VisionPro").Where(dsm => dsm.Device == null).ToList();
			if(!availableCams.Any())
			{
				_logger.Trace("No unused VisionPro cameras detected.");
				return;
			}

			// Advances once per attempt, even when Connect throws, so a failed camera still uses
			// up its device: with three candidates and two available, the third is never tried.
			var currCamIndex = 0;
			foreach(var cameraToConnect in camsToConnect)
			{
				if(currCamIndex >= availableCams.Count)
				{
					// We ran out of available cameras.
					return;
				}

				var simulation = string.Empty;
				var enableSimulationReset = false;
				// The cleared value is kept so the catch block can restore it.
				if(!string.IsNullOrEmpty(cameraToConnect.SimulationDevice))
				{
					simulation = cameraToConnect.SimulationDevice;
					cameraToConnect.SimulationDevice = string.Empty;
					enableSimulationReset = true;
					_logger.Trace(cameraToConnect.Name + " simulation disabled.");
				}

				try
				{
					var availableCameraStatusMonitor = availableCams[currCamIndex++];
					// Parameters that are missing leave the camera's existing values unchanged.
					if(availableCameraStatusMonitor.Address.ExtendedParameters.TryGetValue("FrameGrabber", out var frameGrabbersObj))
					{
						cameraToConnect.FrameGrabber = frameGrabbersObj.ToString();
					}
					if(availableCameraStatusMonitor.Address.ExtendedParameters.TryGetValue("VideoFormat", out var vidoeFormatObj))
					{
						cameraToConnect.VideoFormat = vidoeFormatObj.ToString();
					}
					cameraToConnect.Connect();
					_logger.Debug(cameraToConnect.Name + " matched and connected.");
				}
				catch(Exception ex)
				{
					_logger.WarnException("Failed to automatically connect: " + cameraToConnect.Name + ".", ex);
					if(enableSimulationReset)
					{
						cameraToConnect.SimulationDevice = simulation;
						_logger.Debug(cameraToConnect.Name + " simulation re-enabled to " + simulation + ".");
					}
				}
			}
		}
	}
}
