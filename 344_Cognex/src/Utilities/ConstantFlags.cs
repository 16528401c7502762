/*
 * Declares a class holding a FileSystemWatcher field and three static helpers. One helper forwards
 * to an external runner call, and two return fixed boolean results.
 */
namespace Utilities
{
    using System.IO;

    internal class ConstantFlags
    {
        private readonly FileSystemWatcher watcher;
        /// <summary>
        /// Makes a single external call with no arguments and no result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeCore()
        {
          pkjFnraPcfDCvU4IwX.CoreRunner.mSZO1XszcbUYB();
        }
        /// <summary>
        /// NoInlining keeps each constant behind a real call instead of a literal at call sites.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            bool result = true;
            return result;
        }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool ReturnFalse()
            {
                bool result = false;
                return result;
            }
    }
}
