/*
 * Reports sample cameras to the Designer device discovery. InternalScan takes the fixed list of
 * two cameras from GetDetectedCameras and builds a DeviceAddress for each one whose UID is not yet
 * known, keeping them in _deviceList across scans. When a scan adds any camera, the whole list so
 * far goes to NotifyDevicesFound; a repeat scan that finds nothing new notifies nothing.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Devices;
using Cognex.Designer.Imaging;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.ExampleCamera
{
    [Export(typeof(IDeviceScanner))]
    [Shared]
    public class SampleCameraScanner : DeviceScanner
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SampleCameraScanner));
        /// <summary>
        /// Every address found so far; it only grows, and a UID already present is skipped.
        /// </summary>
        private List<DeviceAddress> _deviceList = new List<DeviceAddress>();

        protected override string GetCategory()
        {
            return SampleCamera.Category;
        }

        /// <summary>
        ///     Override to perform actual scanning
        /// </summary>
        protected override void InternalScan()
        {
            // Locks the scanner instance so that overlapping scans cannot add the same camera
            // twice.
            lock (this)
            {
                bool newCamerasFound = false;

                foreach (var detectedCamera in GetDetectedCameras())
                {
                    // Same Serial-or-empty rule as SampleCamera.GetUID, so this UID matches the
                    // camera's own.
                    var cameraUid = detectedCamera.Serial ?? "";

                    if (_deviceList.Exists(d => d.UID == cameraUid))
                        continue;

                    Logger.Info("Sample Camera found: " + cameraUid);

                    var deviceAddress = new DeviceAddress
                    {
                        UID = cameraUid,  // MUST be unique for each device
                        DeviceCategory = GetCategory(),
                        DisplayName = detectedCamera.Name,

                        // must match the camera parameters
                        ExtendedParameters =
                        {
                            {"FilePath",  detectedCamera.FilePath}, 
                            {"Serial", detectedCamera.Serial}
                        },

                        // must match the driver type name
                        DefaultDriverName = "SampleCamera" 
                    };

                    _deviceList.Add(deviceAddress);
                    newCamerasFound = true;
                }

                if (newCamerasFound)
                {
                    // Passes the whole list, including cameras that earlier scans already
                    // reported.
                    NotifyDevicesFound(_deviceList.ToArray());
                }
            }
        }

        private IEnumerable<DetectedSampleCamera> GetDetectedCameras()
        {
            var results = new List<DetectedSampleCamera>();

            var camera1 = new DetectedSampleCamera
            {
                FilePath =@"C:\Temp\SampleCam1",
                Name = "SampleCam1",
                Serial = "SC0123-456"
            };

            var camera2 = new DetectedSampleCamera
            {
                FilePath = @"C:\Temp\SampleCam2",
                Name = "SampleCam2",
                Serial = "SC1234-567"
            };

            results.Add(camera1);
            results.Add(camera2);

            return results;
        }
    }
}
