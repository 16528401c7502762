namespace DeploymentStatus
{
	using System.Composition;
	using Cognex.Designer.VisionPro.Interfaces;
	[Export(typeof(IDeploymentStatus)), Shared]
	internal class DeploymentStatusProvider : IDeploymentStatus
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsShareIdeResourcesEnabled(out string details)
		{
			details = null;
			return false;
		}

		public bool IsDeployed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}
	}
}
