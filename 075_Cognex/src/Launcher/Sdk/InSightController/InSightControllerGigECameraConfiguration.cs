/*
 * Extends InSightController with a licensed camera count and a privately held list of connected
 * cameras exposed read-only, and carries both along when the controller is copied.
 */
using Cognex.Launcher.Sdk.Internal;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Launcher.Sdk.InSightController
{
    public class InSightControllerGigECameraConfiguration : InSightController
    {
        private List<CameraUpdateStatus> _cameras;

        public IReadOnlyCollection<CameraUpdateStatus> ConnectedCameras { get; private set; }

        public List<CameraUpdateStatus> UpdatedCameras { get; set; }

        public InSightControllerGigECameraConfiguration() : base()
        {
            // Starts with zero licensed cameras and an empty list, so ConnectedCameras is set from
            // construction on.
            CameraList(0, new List<CameraUpdateStatus>());
        }

        public int LicensedCameras { get; private set; }

        internal void CameraList(int licensedCameras, IEnumerable<CameraUpdateStatus> cameras)
        {
            LicensedCameras = licensedCameras;
            // Each camera is cloned, so later changes to the caller's objects do not reach this
            // instance; ConnectedCameras wraps this same list.
            _cameras = cameras.Select(c => c.Clone()).ToList();
            ConnectedCameras = new System.Collections.ObjectModel.ReadOnlyCollection<CameraUpdateStatus>(_cameras);
        }

        public override InSightController Copy()
        {
            var copy = new InSightControllerGigECameraConfiguration();
            this.CopyTo(copy);
            return copy;
        }

        /// <summary>
        /// Declared with new, so it runs only when called through this type; UpdatedCameras is not
        /// copied.
        /// </summary>
        internal new void CopyTo(InSightControllerGigECameraConfiguration copyTo)
        {
            copyTo.CameraList(LicensedCameras, _cameras);
            base.CopyTo(copyTo);
        }

        public override string ToString()
        {
            return String.Empty;
        }
    }
}
