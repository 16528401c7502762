/*
 * Startup info whose options are filled from the static StartupArguments dictionary, which must be
 * assigned before construction. Each value is stored as its string form, and null values stay
 * null.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;

namespace Startup
{
	[Shared]
	[Export(typeof(IStartupInfo))]
	internal class ShellStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo
	{
		public static Dictionary<string, object> StartupArguments;

		public ShellStartupInfo()
		{
			foreach (KeyValuePair<string, object> keyValuePair in StartupArguments)
			{
				base.Options.Add(keyValuePair.Key, keyValuePair.Value?.ToString());
			}
		}
	}
}
