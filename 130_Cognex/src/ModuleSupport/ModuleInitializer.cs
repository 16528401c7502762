/*
 * Declares an internal module initializer with a static flag and empty-bodied initialization,
 * instance and static constructors.
 */
using System.Composition;
using ModuleSupport;
using Cognex.Designer.Database.IDE.Internal;

namespace ModuleSupport
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}

		public ModuleInitializer()
		{
		}

		static ModuleInitializer()
		{
		}
	}
}
