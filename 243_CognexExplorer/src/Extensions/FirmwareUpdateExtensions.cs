using System;
using Cognex.Telvaren.Net;

namespace Cognex.Extensions
{
    /// <summary>
    /// The version order and MAC address number the firmware update controller reads as extension
    /// methods (written from its calls).
    /// </summary>
    public static class FirmwareUpdateExtensions
    {
        /// <summary>
        /// Orders versions by Major, Minor, Revision, then Build (the firmware files' order, as the
        /// firmware update service compares them); a null version is below any other.
        /// </summary>
        public static int CompareVersions(this Version lhs, Version rhs)
        {
            if (lhs == null || rhs == null)
            {
                return lhs == null ? (rhs == null ? 0 : -1) : 1;
            }

            int result = lhs.Major.CompareTo(rhs.Major);
            if (result == 0)
            {
                result = lhs.Minor.CompareTo(rhs.Minor);
            }

            if (result == 0)
            {
                result = lhs.Revision.CompareTo(rhs.Revision);
            }

            if (result == 0)
            {
                result = lhs.Build.CompareTo(rhs.Build);
            }

            return result;
        }

        /// <summary>The MAC address text as a number.</summary>
        public static long MacIdStringToLong(this string macId)
        {
            return TelvarenNetworkHelper.MacIdStringToLong(macId);
        }
    }
}
