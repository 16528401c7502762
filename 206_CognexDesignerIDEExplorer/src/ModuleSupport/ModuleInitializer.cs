/*
 * Holds an Initialize entry point and a static constructor, both with empty bodies.
 */
namespace ModuleSupport
{
	internal class ModuleInitializer
	{
		static ModuleInitializer()
		{
		}

		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
