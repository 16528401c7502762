/*
 * Declares an internal initializer whose constructors and static Initialize method all have empty
 * bodies.
 */
namespace Runtime
{
    internal class RuntimeInitializer
    {
        public RuntimeInitializer()
        {
        }

        static RuntimeInitializer()
        {
        }

        internal static void Initialize()
        {
        }

        private static bool initialized = false;
    }
}
