using System.Collections.Generic;
using System.Linq;

namespace Cognex.Launcher.Sdk.InSightController
{
    public class InSightControllerCamera : System.ICloneable
    {
        /// <summary>
        /// Contains the CameraInfo-object that was given to the driver via Cognex.Launcher.Sdk.IDevice.OpenDevice
        /// </summary>
        public CameraInfo Info { get; internal set; }

        /// <summary>
        /// Contains all known and supported camera-types that could be applicable to the port. If a camera communication was established, the collection will only contain the camera.
        /// </summary>
        public List<CameraConfiguration> Models { get; internal set; }

        /// <summary>
        /// Returns a deep-copy of the configuration
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            var c = new InSightControllerCamera();
            // Info must be non-null here, and its own Clone is shallow, so nested configurations
            // stay shared with the source.
            c.Info = Info.Clone();
            // Each model is cloned through ICloneable, so the copy's list can be edited without
            // touching this instance; Models must not be null.
            c.Models = Models.Select(m => (CameraConfiguration)m.Clone()).ToList<CameraConfiguration>();

            return c;
        }

        public override string ToString()
        {
            // Models are joined by commas after Info, so an empty list leaves a trailing comma.
            return string.Format("{0},{1}", Info, string.Join(",", Models.Select(m => m.ToString())));
        }

        /// <summary>
        /// Initializes a new instance of camera port configuration
        /// </summary>
        public InSightControllerCamera()
        {
            // Started empty so Clone and ToString can enumerate Models without a null check.
            Models = new List<CameraConfiguration>();
        }
    }
}
