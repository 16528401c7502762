/*
 * Tells the host that the application runs deployed and whether shared IDE resources can be used,
 * reading both settings once at construction from startup info; MEF exports one shared instance.
 */
using System;
using System.Composition;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Deployment;

[Export(typeof(IDeploymentStatus))]
[Shared]
internal class DeploymentStatus : IDeploymentStatus
{
	private readonly bool shareIdeResourcesEnabled;

	private readonly ILogger logger;

	private readonly string shareIdeResourcesPath;

	public bool IsDeployed => true;

	[ImportingConstructor]
	public DeploymentStatus(IStartupInfo startupInfo)
	{
		logger = LogManager.GetLogger<DeploymentStatus>();
		// A null value converts to false, while text other than "true" or "false" throws
		// FormatException.
		bool flag = Convert.ToBoolean((string)startupInfo.Get("ShareIdeResourcesEnabled"));
		shareIdeResourcesPath = (string)startupInfo.Get("ShareIdeResourcesPath");
		bool flag2 = Directory.Exists(shareIdeResourcesPath);
		// Enabled only when the flag is set and the directory exists.
		shareIdeResourcesEnabled = ((!flag) ? false : flag2);
		if (flag && !flag2)
		{
			logger.Warn($"ShareIDEResources is enabled but configured path appears missing: '{shareIdeResourcesPath}'");
		}
	}

	public bool IsShareIdeResourcesEnabled(out string path)
	{
		// The configured path is handed out even when the feature is disabled.
		path = shareIdeResourcesPath;
		return shareIdeResourcesEnabled;
	}
}
