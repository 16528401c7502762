/*
 * Internal class with a private static initialized flag and a static Initialize method that has an
 * empty body.
 */
using Cognex.Explorer.Integration;

namespace ModuleInitialization
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
