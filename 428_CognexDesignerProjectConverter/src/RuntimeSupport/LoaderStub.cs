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

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LoaderStub()
        {
        }
    }
}
