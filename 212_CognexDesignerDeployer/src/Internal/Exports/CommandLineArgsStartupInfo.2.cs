using System;
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;


namespace Cognex.Designer.Deployer.Internal.Exports
{
	/// <summary>
	/// Identifies debug mode in which deployer program was launched based on command line arguments passed in.
	/// </summary>
	[Export( typeof( IStartupInfo ) ), Shared]
	internal class CommandLineArgsStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo // in full: part 408's namespace StartupInfo would hide the class
	{
		/// <summary>
		/// The first element from Environment.GetCommandLineArgs is the program's own path, so the
		/// real arguments start at index one.
		/// </summary>
		protected override string[] GetCommandLineArgs()
		{
			return Environment.GetCommandLineArgs();
		}

		/// <summary>
		/// This override always reports debug mode, whatever arguments were passed.
		/// </summary>
		protected override bool DebugMode { get { return true; } }
	}
}
