namespace Cognex.VisionPro
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Static-only holder for licence checks that are retired; neither method reads its parameters
    /// or touches any licence or dongle state.
    /// </summary>
    public sealed class CogLicense
    {
        [Obsolete("This method is deprecated.")]
        [CogDocParam("throwOnInternalError", "This parameter is not used.")]
        [CogDocSummary("Checks if the internal VisionPro release date is within VisionPro.Generic main" +
            "tenance period.")]
        [CogDocReturns("True. Cognex dongles are no longer using Maintenance Period so this deprecated fu" +
            "nction will always return true.")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDateWithinMaintenancePeriod([MarshalAs(UnmanagedType.U1)] bool throwOnInternalError)
        {
            // Always true whatever throwOnInternalError says, so callers that still branch on the
            // result always take the licensed path.
            return true;
        }

        [Obsolete("This method is deprecated.")]
        [CogDocParam("throwOnInternalError", "This parameter is not used.")]
        [CogDocParam("year", "This parameter is not used.")]
        [CogDocParam("month", "This parameter is not used.")]
        [CogDocParam("day", "This parameter is not used.")]
        [CogDocSummary("Checks if the date provided is within VisionPro.Generic maintenance period.")]
        [CogDocReturns("True. Cognex dongles are no longer using Maintenance Period so this deprecated fu" +
            "nction will always return true.")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDateWithinMaintenancePeriod(int year, int month, int day, [MarshalAs(UnmanagedType.U1)] bool throwOnInternalError)
        {
            // Always true for any date, including invalid ones such as month 13; no range checking
            // is done.
            return true;
        }

        /// <summary>
        /// The state of a licensed feature. The licence runtime that answers this (a licence server or
        /// dongle) is not here, so every feature is reported as not found: the check always refuses.
        /// </summary>
        public static CogLicenseResultConstants CheckLicenseState(CogLicenseConstants feature)
        {
            return CogLicenseResultConstants.NotFound;
        }

        /// <summary>Whether a licensed feature is enabled: only a valid licence state enables it (222's script editor).</summary>
        public static bool IsEnabled(CogLicenseConstants feature)
        {
            return CheckLicenseState(feature) == CogLicenseResultConstants.Valid;
        }

        /// <summary>
        /// Whether a licensed feature is enabled (the edit controls of 247 and 339 ask); like IsEnabled, it refuses
        /// without a licence. The second argument (callers pass false; the sources do not say what it selects) changes nothing here.
        /// </summary>
        public static bool IsLicenseEnabled(CogLicenseConstants feature, bool option)
        {
            return IsEnabled(feature);
        }
    }
}
