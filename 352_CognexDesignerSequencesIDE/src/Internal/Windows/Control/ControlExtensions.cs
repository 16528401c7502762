namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Control
{
    using System.Windows;

    /// <summary>
    /// Provides the CustomSelectedItems attached property.
    /// </summary>
    public class ControlExtensions
    {
        /// <summary>
        /// register the attached CustomSelectedItemsProperty
        /// </summary>
        public static readonly DependencyProperty CustomSelectedItemsProperty = DependencyProperty.RegisterAttached(
            "CustomSelectedItems",
            typeof(object),
            typeof(ControlExtensions),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Set CustomSelectedItems attached property on DependencyObject 
        /// </summary>
        public static void SetCustomSelectedItems(DependencyObject obj, object value)
        {
            // Writes a local value, which outranks styles and other lower-precedence sources.
            obj.SetValue(CustomSelectedItemsProperty, value);
        }

        /// <summary>
        /// get CustomSelectedItems attached property from DependencyObject
        /// </summary>
        public static object GetCustomSelectedItems(DependencyObject obj)
        {
            return ((object)obj.GetValue(CustomSelectedItemsProperty));
        }
    }
}
