/*
 * Each Create call returns a new HighPrecisionTimer as an ITimer; no instance is shared between
 * callers.
 */
#pragma warning disable

using System.Composition;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.VisionPro.Implementation.Process;

namespace Cognex.Designer.VisionPro.Implementation
{
	[Export(typeof(IRuntimeTimerFactory))]
	public class RuntimeTimerFactory : IRuntimeTimerFactory
	{
		public ITimer Create()
		{
			return new HighPrecisionTimer();
		}
	}
}
