/*
 * A Button subclass that has WPF apply its own default style instead of Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Launcher.Controls
{
    public class SimpleButton : Button
    {
        static SimpleButton()
        {
            // Without this override the control would inherit Button's theme style; WPF now looks
            // for a style keyed by SimpleButton.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SimpleButton), new FrameworkPropertyMetadata(typeof(SimpleButton)));
        }

        public SimpleButton()
        {
        }
    }
}
