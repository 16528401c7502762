/*
 * Reports that the Designer opened. After services are ready, PostServices initializes the shared
 * telemetry manager, gives the project settings an ID if they lack one and, when telemetry is
 * enabled, tracks an OpenDesigner event carrying that ID. The constructor fetches the telemetry
 * service from the manager, and the other lifecycle hooks do nothing.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    [Export(typeof(IDevExtension))]
    [Shared]
    internal class TelemetrySettingsExtension : IDevExtension
    {
        private readonly ITelemetryService telemetryService;
        private readonly IVproGeneralSettingsService vproSettings;

        [ImportingConstructor]
        public TelemetrySettingsExtension(IVproGeneralSettingsService vproSettings)
        {
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.vproSettings = vproSettings;
        }

        public void PostDisplayed()
        {
        }

        public void PostServices()
        {
            TelemetryServiceManager.Initialize();

            // A missing project ID is replaced with a new Guid before it is reported.
            if (this.vproSettings.VproSettings.ProjectId == Guid.Empty)
            {
                this.vproSettings.VproSettings.ProjectId = Guid.NewGuid();
            }

            // Nothing is sent when telemetry is disabled.
            if (this.telemetryService.Enabled)
            {
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    { TelemetryConstants.ProjectGuid, this.vproSettings.VproSettings.ProjectId.ToString() }
                };
                this.telemetryService.Track(TelemetryConstants.EventName.OpenDesigner, properties);
            }
        }

        public void PreDisplayed()
        {
        }

        public void PreShuttingDown()
        {
        }
    }
}
