using System.Windows;
using System.Windows.Controls;
using HelpHighlightGeometry;

namespace Cognex.Tuna.Control.Common
{
    // The controls that show one sensor setting each (a flag, a text, a real and a whole number).
    // The help overlay asks each for the rectangle it covers in the main window: the element's own
    // bounds there, or Rect.Empty while it is hidden (HelpHighlightCalculator.ElementHelpRect).

    public class BoolSetting : UserControl
    {
        public Rect CalculateHelpHighlightRect(DependencyObject mainWindow) => HelpHighlightCalculator.ElementHelpRect(this, mainWindow);
    }

    public class StringSetting : UserControl
    {
        public Rect CalculateHelpHighlightRect(DependencyObject mainWindow) => HelpHighlightCalculator.ElementHelpRect(this, mainWindow);
    }

    public class DoubleSetting : UserControl
    {
        public Rect CalculateHelpHighlightRect(DependencyObject mainWindow) => HelpHighlightCalculator.ElementHelpRect(this, mainWindow);
    }

    public class IntegerSetting : UserControl
    {
        public Rect CalculateHelpHighlightRect(DependencyObject mainWindow) => HelpHighlightCalculator.ElementHelpRect(this, mainWindow);
    }
}
