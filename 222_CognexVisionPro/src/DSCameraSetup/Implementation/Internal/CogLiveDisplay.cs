/*
 * Declares three enums numbered from zero, two public and CogLiveDisplayLineLayoutConstants
 * internal to the assembly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Security;
using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;


namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    public enum CogImageModeConstants{Intensity, Waterfall,RangeWithGrey};
    internal enum CogLiveDisplayLineLayoutConstants { Horizontal, Vertical };
    /// <summary>
    /// None is zero, so a defaulted line mode selects no lines.
    /// </summary>
    public enum CogLineModeConstants { None, VerticalLines, HorizontalLines };
}
