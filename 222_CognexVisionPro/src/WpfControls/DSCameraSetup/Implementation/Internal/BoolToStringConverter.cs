/*
 * Closes the bool-to-value converter over string so it can be declared without type arguments; it
 * shows TrueValue or FalseValue text, and text equal to TrueValue converts back to true.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(bool), typeof(string))]
    public class BoolToStringConverter : BoolToValueConverter<string>
    {
    }
}
