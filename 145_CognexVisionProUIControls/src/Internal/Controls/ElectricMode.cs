using System.Windows;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    /// <summary>
    /// The attached property that names, on an editing element, the view model property whose change runs the tool
    /// in electric mode (written for part 145's shape edits, which set it; no part held it).
    /// </summary>
    public static class ElectricMode
    {
        public static readonly DependencyProperty TriggerOnProperty =
            DependencyProperty.RegisterAttached("TriggerOn", typeof(string), typeof(ElectricMode), new PropertyMetadata(null));

        public static string GetTriggerOn(DependencyObject element)
        {
            return (string)element.GetValue(TriggerOnProperty);
        }

        public static void SetTriggerOn(DependencyObject element, string value)
        {
            element.SetValue(TriggerOnProperty, value);
        }
    }
}
