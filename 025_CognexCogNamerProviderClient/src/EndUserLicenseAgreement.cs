/*
 * Records and checks whether the current user accepted the license, keeping the answer in a static
 * nullable flag. IsAccepted reads the current user's registry on its first call, and only on
 * Windows. Accept sets the flag to true and, on Windows, stores the current time in round-trip "O"
 * format. On other platforms, acceptance lasts only for the running process.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Cognex.CogNamerProvider.Client;

public abstract partial class EndUserLicenseAgreement
{
    /// <summary>
    /// Stays null until the first read or Accept; after that it is reused, so later registry
    /// changes are not seen.
    /// </summary>
    private static bool? isAccepted;

    public static bool IsAccepted
    {
        get
        {
            bool isUserLicenseAccepted;
            if (isAccepted != null)
            {
                return (bool)isAccepted;
            }
            isAccepted = isUserLicenseAccepted = IsUserLicenseAccepted();
            return isUserLicenseAccepted;
        }
    }

    public static void Accept()
    {
        isAccepted = true;

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(EULA_PATH);

            if (registryKey != null)
            {
                registryKey.SetValue(EULA_VALUE_NAME, DateTime.Now.ToString("O"));
            }
            registryKey?.Close();
        }
        return;
    }

    private static bool IsUserLicenseAccepted()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            RegistryKey? registryKey = Registry.CurrentUser.OpenSubKey(EULA_PATH);
            if (registryKey is not null)
            {
                string? nameDateAccpted = registryKey.GetValue(EULA_VALUE_NAME) as string;
                registryKey.Close();

                if (DateTime.TryParse(nameDateAccpted, out DateTime dateAccepted))
                {
                    // A stored time later than now counts as not accepted.
                    return dateAccepted < DateTime.Now;
                }
            }
        }
        // Non-Windows, a missing key, or a missing or unparseable value all give false.
        return false;
    }
}
