/*
 * Defines the status severities used by the job view and maps each of them to a theme color for
 * status display.
 */
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI.Theme;
using System.Drawing;

namespace Cognex.Explorer.InSight.JobView.Internal
{
    public enum StatusMode
    {
        Default,
        Info,
        Warning,
        Live,
        Error,
        Online
    }

    public static class StatusModeExtensions
    {
        /// <summary>
        /// Info, Warning, Live and Error look up theme colors, with Live using the StatusActive
        /// color. Default and Online fall to the default branch and return Transparent, so they
        /// draw no status tint.
        /// </summary>
        public static Color GetAssociatedColor(this StatusMode mode)
        {
            switch (mode)
            {
                case StatusMode.Info:
                    return ThemeManager.GetColorFor(ThemeColorId.StatusInfo);
                case StatusMode.Warning:
                    return ThemeManager.GetColorFor(ThemeColorId.StatusWarning);
                case StatusMode.Live:
                    return ThemeManager.GetColorFor(ThemeColorId.StatusActive);
                case StatusMode.Error:
                    return ThemeManager.GetColorFor(ThemeColorId.StatusError);
                default:
                    return Color.Transparent;
            }
        }

    }
}
