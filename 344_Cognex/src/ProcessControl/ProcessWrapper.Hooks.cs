namespace ProcessControl
{
    internal sealed partial class ProcessWrapper
    {
        /// <summary>
        /// The obfuscator's start-up hook that the constructor calls (as stubs/ObfuscatorRuntime's hooks, it does nothing here).
        /// </summary>
        private static void YIZNeYXP9uARyqUiKvR(ProcessWrapper instance)
        {
        }
    }
}
