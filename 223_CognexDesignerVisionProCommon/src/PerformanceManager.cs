/*
 * Checks the VisionPro deployment and development license packages and turns the result into a
 * user-facing error message plus a static optimized flag. Start first requires the install-dir
 * environment variable and a loadable VisionPro assembly, then runs the license check for the
 * given mode. Optimized runs the same check again every time it is read. All state is static:
 * SetErrorMessage stores the flags from GetDesignerBits and sets m_Optimized, so the flag reflects
 * the latest check.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.ServiceLocator;
using Cognex.VisionPro;
using System;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Common
{
    public partial class PerformanceManager
    {
        public static bool Optimized
        {
            get
            {
                // Reading the property re-queries the license and may update m_Optimized and the
                // license fields; any error message makes it report true.
                if (!String.IsNullOrEmpty(SetErrorMessage(Locator.Current.GetInstance<IRuntime>().Mode == RuntimeMode.Run)))
                    return true;

                return m_Optimized;
            }
        }

        public static string Start(RuntimeMode mode)
        {
            // Cleared first so an early return for a missing variable or assembly leaves the flag
            // false.
            m_Optimized = false;

            if (Environment.GetEnvironmentVariable(SetInstallDirEnvironmentConstant) == null)
                return Resources.TheVPRO_ROOTEnvironmentVariableIsNotSetPlease;

            Assembly cogxLibAssembly;

            try
            {
                // LoadWithPartialName returns null when no match is found and can also throw; both
                // give the same message.
                cogxLibAssembly = Assembly.LoadWithPartialName(SetVisionProAssemblyName);
            }
            catch (Exception)
            {
                return Resources.PleaseInstallTheSupportedVersionOfVisionPro;
            }

            if (cogxLibAssembly == null)
                return Resources.PleaseInstallTheSupportedVersionOfVisionPro;

            return SetErrorMessage(mode == RuntimeMode.Run);

        }

        static bool m_Optimized;

        public PerformanceManager()
        {
        }

        static String SetErrorMessage(Boolean runMode)
        {
            try
            {
                // Any exception from the license query is reported as a missing license.
                GetDesignerBits(out DeploymentLicense, out DevelopmentLicense, out ExpiredLicense);
            }
            catch (Exception)
            {
                return String.Concat(Resources.TheLicenseHasNotBeenFound, " ", Resources.LicenseHelp);
            }

            // Expiry of either package is reported before any mode check.
            if (ExpiredLicense)
            {
                return String.Concat(Resources.TheLicenseHasExpired, " ", Resources.LicenseHelp);
            }

            // Run mode needs the development package; then deployment clears the flag and its
            // absence sets it. E.g. development only gives true, both give false, and deployment
            // only gives the not-enabled message.
            if (runMode)
            {
                if (!DevelopmentLicense)
                {
                    return String.Concat(Resources.TheLicenseIsNotEnabled, " ", Resources.LicenseHelp);
                }
                if (DeploymentLicense)
                {
                    m_Optimized = false;
                    return "";
                }
                m_Optimized = true;
            }
            else
            {
                // Outside run mode deployment alone suffices; otherwise development is needed and
                // sets the flag, and neither gives the not-enabled message.
                if (DeploymentLicense)
                {
                    m_Optimized = false;
                    return "";
                }
                if (!DevelopmentLicense)
                {
                    return String.Concat(Resources.TheLicenseIsNotEnabled, " ", Resources.LicenseHelp);
                }
                m_Optimized = true;
            }

            return "";
        }

        static bool DeploymentLicense;
        static bool DevelopmentLicense;
        static bool ExpiredLicense;

        internal static void GetDesignerBits(out bool deploy, out bool development, out bool expired)
        {
            CogLicenseResultConstants deployResult;
            CogLicenseResultConstants developmentResult;

            deployResult = CogLicense.CheckLicenseState(CogLicenseConstants.VisionProDeploymentPackage);
            developmentResult = CogLicense.CheckLicenseState(CogLicenseConstants.VisionProDevelopmentPackage);

            deploy = deployResult == CogLicenseResultConstants.Enabled;
            development = developmentResult == CogLicenseResultConstants.Enabled;

            // Only Enabled counts as present; Expired on either package sets expired, and any
            // other result just leaves that package false.
            expired = (deployResult == CogLicenseResultConstants.Expired ||
                        developmentResult == CogLicenseResultConstants.Expired);
        }
    }
}
