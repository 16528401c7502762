/*
 * Supplies the identifiers attached to telemetry as one shared MEF instance: the project id, read
 * from the general settings service on each access, and the installation id, read from the saved
 * application settings.
 */
using System;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    [Export(typeof(ITelemetryProperties))]
    [Shared]
    internal class TelemetryProperties : ITelemetryProperties
    {
        private readonly IVproGeneralSettingsService _vproGeneralSettingsService;

        [ImportingConstructor]
        public TelemetryProperties(IVproGeneralSettingsService vproGeneralSettings)
        {
            _vproGeneralSettingsService = vproGeneralSettings;
        }

        public Guid ProjectId => _vproGeneralSettingsService.VproSettings.ProjectId;

        public Guid InstallationId => Properties.Settings.Default.InstallationId;
    }
}
