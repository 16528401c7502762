using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Describes the configuration of an InSight vision system
    /// </summary>
    /// <remarks>Unlike other controller objects, this object cannot be updated. It must be re-acquired from the vision system</remarks>
    public class InSightControllerCameraConfiguration : InSightController
    {
        /// <summary>
        /// Cameras that are connected to the vision system
        /// </summary>
        public IReadOnlyCollection<InSightControllerCamera> ConnectedCameras { get; private set; }
        private List<InSightControllerCamera> connectedCameras;

        /// <summary>
        /// Indicates whether any camera has a requested model that differs from its model at boot
        /// </summary>
        public bool HasNewConfiguration
        {
            get
            {
                // Compares only ModelName, so a change in Resolution or Descriptors alone is not
                // reported. Throws if ConfigureCameraList has not run yet, because
                // ConnectedCameras is still null.
                return ConnectedCameras.Any(c => c.Info.ModelAtBoot.ModelName != c.Info.RequestedModel.ModelName);
            }
        }

        /// <summary>
        /// Configures the cameras attached to this vision system
        /// </summary>
        /// <param name="cameras"></param>
        internal void ConfigureCameraList(IEnumerable<InSightControllerCamera> cameras)
        {
            // Each camera is cloned so later edits to the caller's objects do not reach this
            // configuration.
            connectedCameras = cameras.Select(c => c.Clone() as InSightControllerCamera).ToList();
            // The read-only wrapper is a view over the private list, not a copy of it.
            ConnectedCameras = new System.Collections.ObjectModel.ReadOnlyCollection<InSightControllerCamera>(connectedCameras);
        }

        /// <summary>
        /// Copy this configuration
        /// </summary>
        /// <returns></returns>
        public override InSightController Copy()
        {
            var copy = new InSightControllerCameraConfiguration();
            this.CopyTo(copy);
            return copy;
        }

        internal void CopyTo(InSightControllerCameraConfiguration copyTo)
        {
            // Passing the private list gets each camera cloned again, so source and copy never
            // share camera objects. Throws if connectedCameras was never set.
            copyTo.ConfigureCameraList(connectedCameras);
            // The derived fields are set before the base fields are copied.
            base.CopyTo(copyTo);
        }

        /// <summary>
        /// No string conversion
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
