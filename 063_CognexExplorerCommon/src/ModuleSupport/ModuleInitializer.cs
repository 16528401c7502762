/*
 * Each call to Initialize builds one ModuleInitializer, and the constructor passes the new
 * instance to YYVOSIlk5vuWu8vBlkt. NoInlining stops the JIT from inlining these methods into their
 * callers.
 */
using System.Runtime.CompilerServices;

namespace ModuleSupport
{
    internal partial class ModuleInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            new ModuleInitializer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
            YYVOSIlk5vuWu8vBlkt(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleInitializer()
        {
        }

        private static bool initialized;
    }
}
