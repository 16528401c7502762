namespace Cognex.Designer.HMI.Controls.Internal
{
    using System;
    using Core;
    using VisionPro.Interfaces;
    using Cognex.Designer.Core.Internal; // RuntimeScreenScale

    using BaseRuntimeMetaKeys = Cognex.Designer.Resources.BaseRuntimeMetaKeys;
    using RuntimeMetaKeys = Cognex.Designer.Resources.RuntimeMetaKeys;

    public static class StartupInfoExtensions
    {
        public static bool IsRuntimeMode(this IStartupInfo info)
        {
            return info.Exists(BaseRuntimeMetaKeys.Session);
        }

        public static bool IsWindowedMode(this IStartupInfo info)
        {

            // bool.Parse throws FormatException for anything other than true or false (case
            // ignored). The numeric getters instead fall back to a default.
            return info.Exists(RuntimeMetaKeys.UseWindowedMode) && bool.Parse(info.Get(RuntimeMetaKeys.UseWindowedMode));
        }

        public static RuntimeScreenScale RuntimeScale(this IStartupInfo info)
        {
            RuntimeScreenScale scale = RuntimeScreenScale.None;

            if (info.Exists(RuntimeMetaKeys.RuntimeScale))
                Enum.TryParse(info.Get(RuntimeMetaKeys.RuntimeScale), out scale);

            return scale;
        }

        public static double RuntimeScreenLeftAdjust(this IStartupInfo info)
        {
            var value = 0.0;

            if (info.Exists(RuntimeMetaKeys.UseWindowedLeft))
                Double.TryParse(info.Get(RuntimeMetaKeys.UseWindowedLeft), out value);

            return value;
        }

        /// <summary>
        /// Returns the index of the screen to open the HMI on (if ShouldUseAlternateScreen is true).  This value
        /// is assigned in the RuntimeMetadata.json file and typically specified by an AutoHotKey script
        /// before the HMI is launched.
        /// </summary>
        public static int RuntimeScreenMonitorIndex(this IStartupInfo info)
        {
            var value = 0; // default to primary display

            if (info.Exists(RuntimeMetaKeys.AlternateScreen))
                Int32.TryParse(info.Get(RuntimeMetaKeys.AlternateScreen), out value);

            return value;
        }

        public static double RuntimeScreenTopAdjust(this IStartupInfo info)
        {
            var value = 0.0;

            if (info.Exists(RuntimeMetaKeys.UseWindowedTop))
                Double.TryParse(info.Get(RuntimeMetaKeys.UseWindowedTop), out value);

            return value;
        }

        /// <summary>
        /// Returns whether the HMI should appear on an alternate computer screen.  The alternate screen index
        /// is assigned to RuntimeMetadata.json in an AutoHotKey script as a file is deployed.
        /// </summary>
        public static bool ShouldUseAlternateScreen(this IStartupInfo info)
        {
            // Same parse rule as IsWindowedMode: an invalid value throws instead of reading as
            // false.
            return info.Exists(RuntimeMetaKeys.ShouldUseAlternateScreen) && bool.Parse(info.Get(RuntimeMetaKeys.ShouldUseAlternateScreen));
        }
    }
}
