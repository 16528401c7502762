using System;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>Compares firmware versions (written from its caller, the firmware file ordering).</summary>
    public static class CognexVersion
    {
        /// <summary>
        /// Less than zero when <paramref name="lhs"/> is older than <paramref name="rhs"/>, zero when equal, more when newer.
        /// With <paramref name="nullIsLowest"/> a missing version is older than any other; without it a missing version throws.
        /// </summary>
        public static int CompareVersions(Version lhs, Version rhs, bool nullIsLowest)
        {
            if (lhs == null || rhs == null)
            {
                if (!nullIsLowest)
                    throw new ArgumentNullException(lhs == null ? nameof(lhs) : nameof(rhs));
                return lhs == null ? (rhs == null ? 0 : -1) : 1;
            }
            return lhs.CompareTo(rhs);
        }
    }
}
