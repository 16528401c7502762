namespace Shell
{
    internal partial class MainApplication
    {
        /// <summary>
        /// The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        /// constructor has already run, so there is nothing for it to do.
        /// </summary>
        private static void InitializeApplication(object application)
        {
        }
    }
}
