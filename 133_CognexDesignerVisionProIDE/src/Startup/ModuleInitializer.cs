/*
 * Declares a static flag alongside an empty static constructor and Initialize method.
 */
namespace Startup
{
    internal class ModuleInitializer
    {
        private static bool initialized;

        static ModuleInitializer()
        {
        }

        internal static void Initialize()
        {
        }
    }
}
