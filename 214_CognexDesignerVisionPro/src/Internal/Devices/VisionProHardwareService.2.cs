/*
 * Application service that handles VisionPro acquisition hardware across the service lifecycle,
 * with deployment status deciding what runs. On start it does nothing when deployed; otherwise it
 * scans ports and, if telemetry is enabled, reports how many ports were found. On stop it frees
 * the ports in both modes, and when deployed it also disconnects the frame grabber of each
 * registered acquisition device.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.VisionPro;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    [Layer(ApplicationLayer.Application)]
    class VisionProHardwareService : Cognex.Designer.Core.ObjectModel.Internal.ApplicationService
    {
        private readonly Cognex.Designer.VisionPro.Interfaces.IDeploymentStatus _deploymentStatus;
        private readonly Cognex.Designer.Core.Internal.IRegister _register;
        private readonly Core.Internal.ITelemetryService _telemetryService;
        private readonly Cognex.Designer.VisionPro.IVisionProHardware _vproHardware;

        public VisionProHardwareService(IVisionProHardware vproHardware, Cognex.Designer.VisionPro.Interfaces.IDeploymentStatus deploymentStatus, Cognex.Designer.Core.Internal.IRegister register)
        {
            _register = register;
            _deploymentStatus = deploymentStatus;
            _vproHardware = vproHardware;
            // The telemetry service is taken from the manager's shared instance, not from the
            // constructor arguments.
            _telemetryService = Core.Internal.TelemetryServiceManager.GetInstance();
        }

        protected override string GetServiceName()
        {
            return "HardwareService";
        }

        protected override void OnStart()
        {
            if (_deploymentStatus.IsDeployed)
            {
                return;
            }

            _vproHardware.ScanPorts();

            if (_telemetryService.Enabled)
            {
                // The port count is stored as a double because the metrics map is
                // string-to-double, so 2 ports becomes {"AcqDeviceCount": 2.0}.
                Dictionary<string, double> dictionary = new Dictionary<string, double>
                {
                    {"AcqDeviceCount", _vproHardware.Ports.Length }
                };
                // The event name is the service name with "_ServiceStarted" appended, and no
                // string properties are passed.
                _telemetryService.Track(this.ServiceName + "_ServiceStarted", null, dictionary);
            }
        }

        protected override void OnStop()
        {
            // Ports are freed before the deployed-only disconnect loop, whatever the deployment
            // status.
            _vproHardware.FreePorts();

            if (_deploymentStatus.IsDeployed)
            {
                var acqDevices = _register.FindComponents<Cognex.Designer.VisionPro.IVisionProAcqDevice>();

                foreach (var acqDevice in acqDevices)
                {
                    var x = acqDevice.Acq;
                    // The null-conditional chain skips devices that have no Acq object or no frame
                    // grabber.
                    x?.FrameGrabber?.Disconnect(false);
                }
            }
        }
    }

}
