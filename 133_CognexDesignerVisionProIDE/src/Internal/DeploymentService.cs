using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Deployer;

namespace Cognex.Designer.VisionPro.Interfaces
{
	/// <summary>
	/// Deploys the open project with the given settings (the deploy dialog, the deploy menu action and the profiler's
	/// debug deployment call it).
	/// </summary>
	public interface IDeploymentService
	{
		void Deploy(IDeploymentSettings settings);
	}

	/// <summary>
	/// Runs the deployer over the open project: the pre-deployment step (project name and version), then the full
	/// deployment into the settings' folder. A deployment that reports an error throws it, so the callers' failure
	/// handling shows it.
	/// </summary>
	[Export(typeof(IDeploymentService))]
	[Shared]
	public class DeploymentService : IDeploymentService
	{
		private readonly ISystemInformation systemInformation;
		private readonly IProjectSource projectSource;
		private readonly IGeneralProjectSettings generalProjectSettings;
		private readonly ExperimentalSettings experimentalSettings;

		[ImportingConstructor]
		public DeploymentService(ISystemInformation systemInformation, IProjectSource projectSource, IGeneralProjectSettings generalProjectSettings, ExperimentalSettings experimentalSettings)
		{
			this.systemInformation = systemInformation;
			this.projectSource = projectSource;
			this.generalProjectSettings = generalProjectSettings;
			this.experimentalSettings = experimentalSettings;
		}

		public void Deploy(IDeploymentSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}
			DeploymentRunner runner = new DeploymentRunner(systemInformation, projectSource, generalProjectSettings, experimentalSettings);
			runner.RunPreDeploy(settings);
			runner.RunDeploy(settings, out string errorMessage);
			if (!string.IsNullOrEmpty(errorMessage))
			{
				throw new InvalidOperationException(errorMessage);
			}
		}
	}
}
