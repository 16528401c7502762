/*
 * A shared MEF export that supplies telemetry identifiers: the project id from the VisionPro
 * settings service and the installation id from application settings.
 */
using System;
using System.Composition;
using Cognex.Designer.Database;
using Cognex.Designer.VisionPro;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
	[Shared]
	[Export(typeof(ITelemetryProperties))]
	internal class TelemetryProperties : ITelemetryProperties
	{
		private readonly IVproGeneralSettingsService mVproGeneralSettings;

		[ImportingConstructor]
		public TelemetryProperties(IVproGeneralSettingsService vproGeneralSettings)
		{
			mVproGeneralSettings = vproGeneralSettings;
		}

		/// <summary>
		/// This is read through the service on every access, so it follows the current project's
		/// settings.
		/// </summary>
		public Guid ProjectId => mVproGeneralSettings.VproSettings.ProjectId;

		public Guid InstallationId => Properties.Settings.Default.InstallationId;
	}
}
