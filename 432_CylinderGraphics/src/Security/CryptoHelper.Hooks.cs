namespace Security
{
    internal partial class CryptoHelper
    {
        internal partial class TextEncryptor
        {
            /// <summary>
            /// The obfuscator's instance-registration hook that the constructor calls (as stubs/ObfuscatorRuntime's hooks, it does nothing here).
            /// </summary>
            internal static void RegisterInstance(object instance)
            {
            }
        }
    }
}
