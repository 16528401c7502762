/*
 * Ties the shared VisionPro hardware to the application service lifecycle. On start it scans ports
 * unless the application is deployed, and it reports the port count when telemetry is enabled. On
 * stop it always frees the ports. Only when deployed does it also disconnect the frame grabber of
 * each registered acquisition device that has one.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.VisionPro;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    [Layer(ApplicationLayer.Presentation)]
    internal class VisionProHardwareService : ApplicationService
    {
        private readonly IDeploymentStatus _deploymentStatus;
        private readonly Core.Internal.IRegister _register;
        private readonly Core.Internal.ITelemetryService _telemetryService;
        private readonly IVisionProHardware _vproHardware;

        public VisionProHardwareService(IVisionProHardware vproHardware, IDeploymentStatus deploymentStatus,
            Core.Internal.IRegister register)
        {
            _telemetryService = Core.Internal.TelemetryServiceManager.GetInstance();
            _vproHardware = vproHardware;
            _deploymentStatus = deploymentStatus;
            _register = register;
        }

/// <summary>Starts the service.</summary>
protected override void OnStart()
        {
            // In a deployed application no scan runs here, so the count sent below is whatever
            // ports the shared hardware already holds, possibly zero.
            if (!_deploymentStatus.IsDeployed)
                _vproHardware.ScanPorts();

            if (!_telemetryService.Enabled)
                return;

            // The int port count becomes a double metric under PortCount, so 4 ports gives 4.0. No
            // string properties are sent.
            var value = new Dictionary<string, double>()
            {
                { "PortCount",_vproHardware.Ports.Length }
            };

            _telemetryService.Track($"{ServiceName} started", (IDictionary<string, object>)null, value);
        }

        protected override string GetServiceName()
        {
            return Properties.Resources.CameraEditorService_Name;
        }

        /// <summary>Stops the service.</summary>
        protected override void OnStop()
        {
            _vproHardware.FreePorts();
            if (!_deploymentStatus.IsDeployed)
                return;
            // Components whose Acq or FrameGrabber is null are skipped.
            IVisionProAcqDevice[] components = _register.FindComponents<IVisionProAcqDevice>();
            for (int index = 0; index < components.Length; ++index)
            {
                ICogAcqFifo acq = components[index].Acq;
                if (acq == null)
                    continue;
                ICogFrameGrabber frameGrabber = acq.FrameGrabber;
                if (frameGrabber == null)
                    continue;
                frameGrabber.Disconnect(false);
            }
        }
    }
}
