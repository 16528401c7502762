/*
 * Holds a private static flag and a static Initialize method whose body is empty.
 */
using System.Composition;

namespace AssemblySupport
{
	internal class InitializationFlag
	{
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
