using System.Collections.Generic;
using System.Security;
using LauncherSecureStrings = global::Cognex.Launcher.Sdk.Internal.SecureStrings;

namespace Cognex.Utilities.Sdk.Internal
{
    /// <summary>
    /// The utilities SDK's names of the conversions between plain strings and SecureString; the launcher SDK's
    /// SecureStrings (part 075) does the work.
    /// </summary>
    public static class SecureStrings
    {
        public static SecureString ToSecureString(this IEnumerable<char> input)
        {
            return LauncherSecureStrings.ToSecureString(input);
        }

        public static string ToInsecureString(this SecureString input)
        {
            return LauncherSecureStrings.ToInsecureString(input);
        }
    }
}
