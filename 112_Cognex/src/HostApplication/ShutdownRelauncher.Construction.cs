// The rest of ShutdownRelauncher, which no part held: its importing constructor and the startup information that
// OnShutdownComplete reads (under the field name that file uses).
using System.Composition;
using Cognex.Designer.Core;

namespace HostApplication
{
	internal partial class ShutdownRelauncher
	{
		private readonly IStartupInfo yFmeNGAml;

		[ImportingConstructor]
		public ShutdownRelauncher(IApplicationServiceController serviceController, IStartupInfo startupInfo) : base(serviceController)
		{
			yFmeNGAml = startupInfo;
		}
	}
}
