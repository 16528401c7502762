using System;
using System.Composition;
using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    [Export(typeof(IDevExtension))]
    [Shared]
    internal class TelemetrySettingsExtension : IDevExtension
    {
        private readonly ITelemetryService _telemetryService;
        private readonly IVproGeneralSettingsService _vproGeneralSettingsService;

        [ImportingConstructor]
        public TelemetrySettingsExtension(IVproGeneralSettingsService vproSettings)
        {
            _telemetryService = TelemetryServiceManager.GetInstance();
            _vproGeneralSettingsService = vproSettings;
        }

        public void PostDisplayed() { }

        public void PostServices()
        {
            // Must run before Enabled is checked below, so that Enabled reflects the user's opt-in
            // setting.
            TelemetryServiceManager.Initialize();

            // If this is a fresh installation, VproSettings will never have been initialized, and the ProjectId
            // will be an empty Guid. Assign a new unique ProjectId.
            while (_vproGeneralSettingsService.VproSettings.ProjectId == Guid.Empty)
            {
                _vproGeneralSettingsService.VproSettings.ProjectId = Guid.NewGuid();
                break;
            }

            // We should only send ths event if telemetry is enabled
            while (_telemetryService.Enabled)
            {
                var designerSessionInitProperties = new Dictionary<string, string>()
                {
                    { "ProjectId", _vproGeneralSettingsService.VproSettings.ProjectId.ToString() }
                };
                _telemetryService.Track("DesignerSessionInit", designerSessionInitProperties);
                break;
            }
        }

        public void PreDisplayed() { }

        public void PreShuttingDown() { }
    }
};
