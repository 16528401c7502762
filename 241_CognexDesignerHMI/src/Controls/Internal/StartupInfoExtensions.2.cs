using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Interfaces;
using System;

namespace Cognex.Designer.HMI.Controls.Internal
{
    /// <summary>
    /// Startup Info extensions
    /// </summary>
    public static class StartupInfoExtensions
    {
        /// <summary>
        /// Is runtime mode?
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static bool IsRuntimeMode(this IStartupInfo info)
        {
            // Runtime mode depends only on whether the switch is present. Any value it carries is
            // ignored.
            return info.Exists(RuntimeEnding.Runtime);
        }

        /// <summary>
        /// Is Windowed mode?
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static bool IsWindowedMode(this IStartupInfo info)
        {
            // An absent switch means not windowed. A value other than "true" or "false"
            // (case-insensitive) makes bool.Parse throw FormatException.
            if (!info.Exists(FileLocation.Windowed))
                return false;
            else
                return bool.Parse(info.Get(FileLocation.Windowed));
        }

        /// <summary>
        /// Returns the runtime screen scaling setting from
        /// the commandline
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static RuntimeScreenScale RuntimeScale(this IStartupInfo info)
        {
            RuntimeScreenScale scaling = default(RuntimeScreenScale);
            if (info.Exists(RuntimeCmdFlags.SCALING_SWITCH))
            {
                // A missing or unparseable value leaves the enum default. Enum.TryParse also
                // accepts a numeric string even when it names no defined member.
                Enum.TryParse(info.Get(RuntimeCmdFlags.SCALING_SWITCH), out scaling);
            }
            return scaling;
        }

        /// <summary>
        /// Returns the runtime screen LeftAdjust setting from
        /// the commandline
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static double RuntimeScreenLeftAdjust(this IStartupInfo info)
        {
            double LeftAdjust = 0.0;
            if (info.Exists(RuntimeCmdFlags.SCALING_LEFT))
            {
                // Parsed with the current culture, so the decimal separator follows the machine's
                // locale. A bad value yields 0.
                double.TryParse(info.Get(RuntimeCmdFlags.SCALING_LEFT), out LeftAdjust);
            }
            return LeftAdjust;
        }

        /// <summary>
        /// Returns the runtime screen monitor index
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static int RuntimeScreenMonitorIndex(this IStartupInfo info)
        {
            int monitorIndex = 0;
            if (info.Exists(RuntimeCmdFlags.MONITOR_INDEX))
            {
                // A missing or non-integer value yields monitor 0.
                int.TryParse(info.Get(RuntimeCmdFlags.MONITOR_INDEX), out monitorIndex);
            }
            return monitorIndex;
        }

        /// <summary>
        /// Returns the runtime screen TopAdjust setting from
        /// the commandline
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static double RuntimeScreenTopAdjust(this IStartupInfo info)
        {
            double TopAdjust = 0.0;
            if (info.Exists(RuntimeCmdFlags.SCALING_TOP))
            {
                double.TryParse(info.Get(RuntimeCmdFlags.SCALING_TOP), out TopAdjust);
            }
            return TopAdjust;
        }

        /// <summary>
        /// Returns whether we should use the alternate screen handler
        /// </summary>
        /// <param name="info">StartupInfo</param>
        public static bool ShouldUseAlternateScreen(this IStartupInfo info)
        {
            // The && short-circuits, so Parse runs only when the switch is present. A malformed
            // value throws.
            return info.Exists(RuntimeCmdFlags.ALTERNATE_SCREEN_HANDLER) && bool.Parse(info.Get(RuntimeCmdFlags.ALTERNATE_SCREEN_HANDLER));
        }
    }
}
