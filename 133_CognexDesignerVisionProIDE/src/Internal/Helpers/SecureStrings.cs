using System.Security;

namespace Cognex.Designer.UI.Utils.Interop
{
    /// <summary>
    /// The designer's name of the secure string helpers (part 133's web server settings call them here, no part held
    /// this class): they are the launcher SDK's (part 075), to which this class hands the work.
    /// </summary>
    public static class SecureStrings
    {
        /// <summary>The password protected for the current user, as Base64; null for null.</summary>
        public static string EncryptString(SecureString input)
        {
            return Cognex.Launcher.Sdk.Internal.SecureStrings.EncryptString(input);
        }

        /// <summary>The password that <see cref="EncryptString"/> protected; null for null.</summary>
        public static SecureString DecryptString(string encryptedData)
        {
            return Cognex.Launcher.Sdk.Internal.SecureStrings.DecryptString(encryptedData);
        }
    }
}
