namespace Security
{
    internal partial class CryptoHelper
    {
        /// <summary>
        /// The obfuscator's hidden configuration-string lookup. Its table is not in these sources and is not decoded:
        /// as stubs/ObfuscatorRuntime's string tables, every lookup gives null.
        /// </summary>
        internal static string LoadConfigString(int index)
        {
            return null;
        }

        internal partial class TypeListAttribute
        {
            /// <summary>
            /// The obfuscator's attribute-registration hook that the constructor calls (as stubs/ObfuscatorRuntime's hooks, it does nothing here).
            /// </summary>
            internal static void RegisterAttribute(object attribute)
            {
            }
        }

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
