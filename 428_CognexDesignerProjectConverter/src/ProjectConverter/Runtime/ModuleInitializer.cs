namespace ProjectConverter.Runtime
{
    internal partial class ModuleInitializer
    {
        /// <summary>
        /// Empty body; calling it only forces this class to load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void Initialize() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
            // Passes the new instance to a helper named by the class.
            qN109ksl5gd8wMelAqB(this);
        }

        // The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        // constructor has already run, so there is nothing for it to do.
        private static void qN109ksl5gd8wMelAqB(object instance)
        {
        }
    }
}
