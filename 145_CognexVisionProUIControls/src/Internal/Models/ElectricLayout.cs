/*
 * Holds where and how a small icon with a tooltip is drawn next to an input control. All six
 * properties are get-only and are set only at construction. The static Default properties supply
 * fallback values. The parameterless constructor keeps every default: XOffset is -2, the icon is
 * 12 by 12 and it sits on the left.
 */
using System.Windows;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Controls.Properties;


// To set the Electric Properties of the VisionProInputBox and VisionProNumBox
// The values are passed to the constructor; any value left out
// falls back to the default exposed by the static properties below.
namespace Cognex.VisionProUI.Controls.Internal.Models
{
    public class ElectricLayout
    {
        /// <summary>
        /// These initializers run before either constructor body, so any property that a
        /// constructor does not assign, such as IconSize, keeps its default.
        /// </summary>
        public string IconPath { get; }                 = DefaultIconPath;
        public string ToolTip { get; }                  = DefaultToolTipText;
        public Size IconSize { get; }                   = DefaultIconSize;
        public IconLocation Location { get; }           = DefaultPosition;
        public double XOffset { get; }                  = DefaultXOffset;
        public double YOffset { get; }                  = DefaultYOffset;

        public static string DefaultIconPath  => "pack://application:,,,/Cognex.VisionProUI.Controls;component/Images/Electric.png";
        public static string DefaultToolTipText => Resources.ChangingThisSettingWillReRunTheTool;
        public static Size DefaultIconSize      => new Size(12, 12);
        public static IconLocation DefaultPosition => IconLocation.Left;
        public static double DefaultXOffset  => -2;
        public static double DefaultYOffset  =>  0;
        
        public ElectricLayout() { }

        /// <summary>
        /// An empty or whitespace path or tooltip falls back to the defaults. The offsets are taken
        /// as given, so leaving them out here yields 0 rather than DefaultXOffset's -2.
        /// </summary>
        public ElectricLayout(string iconPath = "", IconLocation location = IconLocation.Left, string tooltipText = "", double xOffset = 0, double yOffset = 0)
        {
            IconPath = string.IsNullOrWhiteSpace(iconPath) ? DefaultIconPath : iconPath;
            Location = location;
            ToolTip = string.IsNullOrWhiteSpace(tooltipText) ? DefaultToolTipText : tooltipText;
            XOffset = xOffset;
            YOffset = yOffset;
        }
    }
}
