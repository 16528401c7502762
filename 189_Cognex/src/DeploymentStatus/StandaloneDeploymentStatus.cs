/*
 * Exports one shared IDeploymentStatus through System.Composition, reporting the app as never
 * deployed.
 */
using Cognex.Designer.VisionPro.Interfaces;
using System.Composition;

namespace DeploymentStatus
{
	[Export(typeof(IDeploymentStatus))]
	[Shared]
	internal class StandaloneDeploymentStatus : IDeploymentStatus
	{
		/// <summary>
		/// Constant; reads no state.
		/// </summary>
		public bool IsDeployed => false;

		public StandaloneDeploymentStatus()
		{
		}
	}
}
