/*
 * Exports the inherited StartupInfo behavior, unchanged, as a shared IStartupInfo part with no
 * added members.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;

namespace Startup
{
	[Shared]
	[Export(typeof(IStartupInfo))]
	internal class StartupInfoProvider : Cognex.Designer.VisionPro.Implementation.StartupInfo
	{
	}
}
