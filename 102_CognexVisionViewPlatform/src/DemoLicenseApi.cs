using System;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// This class handles all the logic related to the installation and handling of the demo license.
    /// </summary>
    internal static class DemoLicenseApi
    {
        /// <summary>
        /// Returns the amount of demo installs left from the demo only installs
        /// </summary>
        public static int GetDemoRunsLeft()
        {
            try
            {
                // DemoRunsLeft value is saved in a registry value that is persisted in the HKLM\\Drivers registry key
                string storedValue = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\Drivers\\", "ProcVer", string.Empty);

                MD5 hash = new MD5CryptoServiceProvider();

                int count = 0;
                for (int i = 0; i <= 5; i++)
                {
                    string iStr = BitConverter.ToString(hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(i.ToString()))).Replace("-", "").ToLower();
                    if (iStr == storedValue)
                    {
                        count = i;
                        break;
                    }
                }

                hash.Clear();
                return count;
            }
            catch (Exception) // Do not fail if we can't parse the registry value, simply assume the demo has unlimited runs
            {
                return -1;
            }
        }

        /// <summary>
        /// Decrease the amount of demo installs left by 1
        /// </summary>
        public static void DecreaseDemoRunsCounter()
        {
            try
            {
                // DemoRunsLeft value is saved in a registry value that is persisted in the HKLM\\Drivers registry key
                MD5 hash = new MD5CryptoServiceProvider();

                int newValue = GetDemoRunsLeft() - 1;

                // If the counter is at zero or below, we do not signed anything to the registry.
                // The next time we open the application the counter will be zero or below'
                // and we wont offer it to run.
                if (newValue < 0)
                {
                    return;
                }

                string valueSignature = BitConverter.ToString(hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(newValue.ToString()))).Replace("-", "").ToLower();
                Registry.SetValue("HKEY_LOCAL_MACHINE\\Drivers\\", "ProcVer", valueSignature);
            }
            catch (Exception) // Do not fail if we can't access the registry, simply assume the demo has unlimited runs
            {
                return;
            }
        }
    }
}
