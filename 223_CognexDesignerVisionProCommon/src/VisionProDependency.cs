/*
 * Detects an installed VisionPro by matching installed-application upgrade codes and picks the
 * highest version inside a fixed inclusive range. Register runs that detection, validates the
 * result, may require a patch through a Yes/No prompt, and registers the VisionPro binary folders
 * with DependencyManager. GetCompatibleVersionInstalled records the detected version in the shared
 * static VisionPro9xVersion, which GetVisionProSupplementaryVersion reads later. The supplementary
 * lookup therefore returns "0" until detection has run and found something. Product checks try a
 * WMI query first and then fall back to the Windows Installer COM object.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Plugin;
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Windows;

namespace Cognex.Designer.VisionPro.Common
{
    public abstract class VisionProDependency
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(VisionProDependency));

        /// <summary>
        /// Set only when Register reaches its end, so if Register throws, a later call runs the
        /// whole check again.
        /// </summary>
        private static bool _checkExecuted;

        #region VP 9.x Dependencies

        /// <summary>
        /// Written for each upgrade-code match during detection, even when that version fails the
        /// range test, and read as a "detection has run" signal by
        /// GetVisionProSupplementaryVersion.
        /// </summary>
        public static Version VisionPro9xVersion = null;

        #endregion

        /// <summary>
        /// Upper and lower bounds are both inclusive and are parsed with Version.TryParse on every
        /// detection call.
        /// </summary>
        private static string MaximumVisionProVersion => @"6.14.9";

        private static string MinimumVisionProVersion => @"6.9.21";

        private static string SupplementaryVersion => @"SUPPLEMENTARY_VERSION";

        /// <summary>
        /// Upgrade codes match entries from InstalledApplicationManager.GetList(): the main
        /// product, the supplementary package and the patch.
        /// </summary>
        private static Guid VisionProUpgradeCode => new Guid(@"FCFB39AC-27BE-44C1-8204-960C425BBE1E");

        private static Guid SupplementaryUpgradeCode => new Guid(@"CE10560E-CCE3-4DCE-9386-831B822CE28F");

        private static Guid PatchUpgradeCode => new Guid(@"3DCC7D3E-B294-40DB-83F6-80856CAB5C10");

        /// <summary>
        /// errorTitle is always set to the same resource, and errorMessage carries whatever
        /// GetCompatibleVersionInstalled reports.
        /// </summary>
        public static bool CheckCompatibleVersionInstalled(out string errorMessage, out string errorTitle)
        {
            Logger.Trace(@"No VisionPro installed");

            errorTitle = Properties.Resources.VisionProCompatabilityCheckFailed;

            return GetCompatibleVersionInstalled(out errorMessage) != null;
        }

        /// <summary>
        /// Returns null with a message in three cases: no upgrade-code match, an unparsable bound,
        /// or no match inside the range. Otherwise it returns the highest in-range match and a null
        /// message.
        /// </summary>
        public static InstalledApplication GetCompatibleVersionInstalled(out string errorMessage)
        {
            var filtered = InstalledApplicationManager.GetList().Where(a => a.UpgradeCode == VisionProUpgradeCode).ToArray();

            if (filtered.Any())
            {
                foreach (var app in filtered)
                {
                    var appVersion = app.Version;
                    if (appVersion.Major >= 94 && appVersion.Major <= 99)
                    {
                        // Versions reported as 9x.y.z are read as 9.x.y.z
                        var majorText = appVersion.Major.ToString();
                        app.Version = new Version(majorText[0] + "." + majorText[1] + "." + appVersion.Minor + "." + appVersion.Build);
                    }
                    // When several entries match, the field ends up holding the version of the
                    // last one enumerated.
                    VisionPro9xVersion = app.Version;
                }

                Version minRequired;
                if (!Version.TryParse(MinimumVisionProVersion, out minRequired))
                {
                    errorMessage = Properties.Resources.UnableToDetectVisionProVersion;
                    Logger.Error(@"Unable to parse regex");
                    return null;
                }

                Version maxAllowed;
                if (!Version.TryParse(MaximumVisionProVersion, out maxAllowed))
                {
                    errorMessage = Properties.Resources.UnableToDetectVisionProVersion;
                    Logger.Error(@"Unable to parse regex");
                    return null;
                }

                // The list is sorted descending so FirstOrDefault below yields the newest
                // compatible install.
                var list = filtered.Where(vp => vp.Version <= maxAllowed && vp.Version >= minRequired).OrderByDescending(vp => vp.Version).ToList();

                if (list.Count == 0)
                {
                    // Names of all matched installs are joined with an empty separator for the
                    // incompatibility message.
                    var listApps = string.Join(@"" +
                        "", filtered.Select(v => v.Name));
                    errorMessage = string.Format(Properties.Resources._0IsIncompatibleWithThisVersionOfDesigner, listApps, SupplementaryVersion);
                    return null;
                }
                else
                {
                    errorMessage = null;

                    return list.FirstOrDefault();
                }
            }
            errorMessage = Properties.Resources.VisionPro9xIsNotInstalledOnThisDevice;

            return null;
        }

        /// <summary>
        /// Returns "0" when no detected version has been recorded or when the lookup throws.
        /// Returns a fixed string when no supplementary package is installed, and otherwise the
        /// highest installed supplementary version.
        /// </summary>
        public static string GetVisionProSupplementaryVersion()
        {
            try
            {
                if (VisionPro9xVersion == null)
                {
                    return @"0";
                }
                else
                {
                    var installedVersions = InstalledApplicationManager.GetList().Where(a => a.UpgradeCode == SupplementaryUpgradeCode).OrderByDescending(o => o.Version);
                    if (!installedVersions.Any())
                    {
                        return @"31142";
                    }
                    var highestVer = installedVersions.FirstOrDefault();
                    if (highestVer == null)
                    {
                        return null;
                    }
                    return highestVer.Version?.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Trace(@"Exception occurred: " + ex.Message);

                return @"0";
            }
        }

        /// <summary>
        /// Does nothing unless the minor version is 20 to 25, one of the two products is found, and
        /// the patch upgrade code is absent. In that case it shows a Yes/No prompt with No as the
        /// default.
        /// </summary>
        private static void CheckVersion(Version installedTestVersion)
        {
            if (installedTestVersion.Minor < 20 || installedTestVersion.Minor > 25)
            {
                return;
            }

            if (!IsProductInstalled(@"PRODUCT_NAME_PLACEHOLDER_1") && !IsProductInstalled(@"PRODUCT_NAME_PLACEHOLDER_2"))
            {
                return;
            }

            // First see if the patch is installed.
            if (InstalledApplicationManager.GetList().Select(p => p.UpgradeCode).Contains(PatchUpgradeCode))
            {
                return;
            }

            var infostring = string.Concat(Properties.Resources.VisionProPatchRequired, @" ", Properties.Resources.VisionProInstallPatchRedirect);

            // DefaultDesktopOnly shows the box on the default desktop even though no owner window
            // is passed.
            var confirmResult = MessageBox.Show
            (
                infostring,
                Properties.Resources.VisionProCompatabilityCheckFailed,
                MessageBoxButton.YesNo,
                MessageBoxImage.Exclamation,
                MessageBoxResult.No,
                MessageBoxOptions.DefaultDesktopOnly
            );

            // The null-coalesce guarantees the abort exception gets a non-null message.
            string completeString = Properties.Resources.VisionProPatchRequired ?? "";

            // Answering Yes returns normally, while answering No tries to open the download page.
            if (confirmResult == MessageBoxResult.No)
            {
                try
                {
                    Process.Start(new ProcessStartInfo(@"https://downloads.example/index.html") { UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    Logger.Trace(ex.Message);
                }
                finally
                {
                    // Thrown from finally, so startup aborts after a No whether or not the page
                    // could be opened.
                    throw new AbortStartupException(completeString, true);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as either lookup finds the text inside a product name. A WMI
        /// exception returns false at once without trying the COM fallback.
        /// </summary>
        private static bool IsProductInstalled(string productNamePortion)
        {
            try
            {
                // Backslashes and single quotes are escaped so the text stays inside the quoted
                // LIKE pattern.
                var escapedName = productNamePortion?.Replace(@"\", @"\\").Replace(@"'", @"\'");
                using (var winInstSearch = new ManagementObjectSearcher(@"select * from Win32_Product where Name like '%" + escapedName + @"%'"))
                {
                    if (winInstSearch.Get().Count > 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Trace(@"Exception occurred: " + productNamePortion + @"::" + ex.Message);
                return false;
            }

            try
            {
                // Fallback path: it enumerates products through the Windows Installer COM object
                // using late-bound dynamic calls.
                var installerType = Type.GetTypeFromProgID(@"WindowsInstaller.Installer");
                if (installerType == null)
                {
                    return false;
                }

                dynamic installer = Activator.CreateInstance(installerType);
                dynamic products = installer.Products();
                int productsCount = products.Count();
                if (productsCount == 0)
                {
                    return false;
                }

                dynamic range = products.GetRange(0, productsCount);
                for (int i = 0; i < range.Length; i++)
                {
                    string productName = range[i].ProductName?.ToString();
                    if (productName is null)
                        continue;
                    // The match is ordinal and case-sensitive, unlike the WMI LIKE query.
                    if (productName.Contains(productNamePortion))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Trace(@"Exception thrown during check for " + productNamePortion + @"::" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs once per process when it succeeds. It throws NotSupportedException when the
        /// detected major is not 9, and CheckVersion may throw AbortStartupException.
        /// </summary>
        public static void Register()
        {
            if (_checkExecuted)
            {
                return;
            }

            Logger.Trace(@"Checking for Vision Pro");

            var appVp9 = GetCompatibleVersionInstalled(out string errorMessage);
            if (appVp9 != null)
            {
                var testVersion = appVp9.Version;
                if (testVersion.Major != 9)
                {
                    throw new NotSupportedException(@"The installed VisionPro version is not supported.");
                }
                CheckVersion(testVersion);
                // The %ProgramFiles% token is expanded against the current process environment.
                DependencyManager.RegisterDependencyPath(@"General", Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\Cognex\VisionPro\9\bin"));

                // For minor 9 or higher, a second path is registered under the same "General" key.
                if (testVersion.Minor >= 9)
                {
                    DependencyManager.RegisterDependencyPath(@"General", Environment.ExpandEnvironmentVariables(@"Cognex.Designer.VisionPro9"));
                }
            }

            _checkExecuted = true;
        }

    }
}
