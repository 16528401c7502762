using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FrameworkElementHelpers
{
    /// <summary>
    /// Fluent setters on a framework element factory, for templates built in code (part 427's link template selector
    /// chains them on a Path factory). Each sets one property of the element to be made and returns the same factory.
    /// </summary>
    public static class FrameworkElementExtensions
    {
        /// <summary>Sets the element's style.</summary>
        public static FrameworkElementFactory SetStyle(FrameworkElementFactory factory, Style style)
        {
            factory.SetValue(FrameworkElement.StyleProperty, style);
            return factory;
        }

        /// <summary>Sets the geometry that the Path draws.</summary>
        public static FrameworkElementFactory SetPathData(FrameworkElementFactory factory, Geometry data)
        {
            factory.SetValue(Path.DataProperty, data);
            return factory;
        }
    }
}
