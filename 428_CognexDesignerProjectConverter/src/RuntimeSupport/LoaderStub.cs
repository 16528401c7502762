using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class LoaderStub
    {
        private static bool initialized;

        /// <summary>
        /// NoInlining keeps each of these methods as its own call, so no caller absorbs its body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoaderStub()
        {
            D0gkUufC7NIS6W06WDT(this);
        }

        // The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        // constructor has already run, so there is nothing for it to do.
        private static void D0gkUufC7NIS6W06WDT(object instance)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LoaderStub()
        {
        }
    }
}
