/*
 * Internal class whose static constructor, instance constructor and Initialize method all have
 * empty bodies.
 */
namespace RuntimeSupport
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
