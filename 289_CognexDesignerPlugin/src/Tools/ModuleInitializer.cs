/*
 * Holds a static initialized flag and an internal static Initialize method whose body is empty.
 */
namespace Cognex.Designer.Plugin.Tools
{
    internal class ModuleInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
