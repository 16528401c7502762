using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Implementation;

using Composition = System.Composition;


namespace Cognex.Designer.Deployer.Internal.Exports
{
	/// <summary>
	/// Exposes known user folder locations used throughout DesignerCore for this designer instance.
	/// </summary>
	[Composition.Export( typeof( IApplicationFolders ) )]
	internal class DeployerFolders : VisionProUserFolders
	{
		/// <inheritdoc/>
		protected override string[] CreateAllUserFolders()
		{
			// Copies the base folders so the standard ones keep their order and come first.
			List<string> folders = new List<string>( base.CreateAllUserFolders() );

			// The temporary and shared configuration folders are appended after the standard set,
			// so duplicates of a base entry would appear twice.
			folders.Add( AssemblyTempDirNoGua );
			folders.Add( ProgramDataConfigPath );

			return folders.ToArray();
		}
	}
}
