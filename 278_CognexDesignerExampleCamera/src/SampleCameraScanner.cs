/*
 * Simulates device discovery. Each scan gets a fixed list of two camera descriptions and turns any
 * whose serial is not yet recorded into a DeviceAddress carrying file path, serial, category and
 * driver name. The accumulated list is reported only when something new turned up. The UID is the
 * serial, matching what SampleCamera reports from GetUID.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Devices;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.ExampleCamera
{
    internal struct DetectedSampleCamera
    {
        public string FilePath;
        public string Name;
        public string Serial;
    }

    [Export(typeof(IDeviceScanner))]
    [Shared]
    public class SampleCameraScanner : DeviceScanner
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SampleCameraScanner));

        /// <summary>
        /// Kept across scans: a camera is added once, keyed by UID, and the whole list, earlier
        /// entries included, is sent whenever a scan adds one.
        /// </summary>
        private List<DeviceAddress> _deviceList = new List<DeviceAddress>();

        protected override string GetCategory()
        {
            return SampleCamera.Category;
        }

        protected override void InternalScan()
        {
            lock (this) // stop scan thread from double-entering
            {
                bool newDevicesFound = false;

                foreach (var detectedShsCamera in GetDetectedCameras())
                {
                    // A null serial becomes the empty UID.
                    var uid = (detectedShsCamera.Serial ?? string.Empty);
                    if (!_deviceList.Exists(d => d.UID == uid))
                    {
                        Logger.Info("Sample Camera found: " + uid);

                        DeviceAddress devInfo = new DeviceAddress();
                        devInfo.UID = uid;
                        devInfo.DeviceCategory = GetCategory();
                        devInfo.DisplayName = detectedShsCamera.Name;

                        // These keys match the Parameter names declared on SampleCamera, and
                        // DefaultDriverName matches its TypeName.
                        devInfo.ExtendedParameters.Add("FilePath", detectedShsCamera.FilePath);
                        devInfo.ExtendedParameters.Add("Serial", detectedShsCamera.Serial);
                        devInfo.DefaultDriverName = "SampleCamera";

                        _deviceList.Add(devInfo);
                        newDevicesFound = true;
                    }
                }

                if (newDevicesFound)
                {
                    NotifyDevicesFound(_deviceList.ToArray());
                }
            }
        }

        /// <summary>
        /// Returns the same two fixed entries on every call, so only the first scan of this shared
        /// instance finds new devices.
        /// </summary>
        private IEnumerable<DetectedSampleCamera> GetDetectedCameras()
        {
            //This is where we simulate the detection of cameras based on the connection information and identification information we may have
            List<DetectedSampleCamera> detectedSampleCameras = new List<DetectedSampleCamera>();

            DetectedSampleCamera test1 = new DetectedSampleCamera();
            test1.FilePath = "C:\\Temp\\SampleCam1";
            test1.Name = "SampleCam1";
            test1.Serial = "SC0123-456";

            DetectedSampleCamera test2 = new DetectedSampleCamera();
            test2.FilePath = "C:\\Temp\\SampleCam2";
            test2.Name = "SampleCam2";
            test2.Serial = "SC1234-567";

            detectedSampleCameras.Add(test1);
            detectedSampleCameras.Add(test2);

            return detectedSampleCameras;
        }
    }
}
