namespace StartupArguments
{
	using Cognex.Designer.Core;
	using Cognex.Designer.VisionPro.Implementation;
	using System.Composition;
	using System.Runtime.CompilerServices;
	/// <summary>
	/// Adds no members; exported as one shared instance of StartupInfo.
	/// </summary>
	[Export(typeof(IStartupInfo)), Shared]
	internal class CommandLineStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo // in full: part 408's namespace StartupInfo would hide the class
	{
	}
}
