/*
 * Converts a WPF Brush into the matching BrushBase wrapper by testing its concrete type.
 */
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.HMI.AdvBrushes.Internal;

namespace Cognex.Designer.HMI.AdvBrushes
{
    public sealed class BrushUtility
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so only the static
        /// method is used.
        /// </summary>
        private BrushUtility()
        {
        }

        public static BrushBase ToAdvBrush(Brush brush)
        {
            // A null brush becomes a transparent solid-color wrapper instead of null, so callers
            // still get a usable brush.
            if (brush == null)
            {
                return new AdvSolidColorBrush(new SolidColorBrush(Colors.Transparent));
            }
            if (brush is SolidColorBrush)
            {
                return new AdvSolidColorBrush(brush as SolidColorBrush);
            }
            if (brush is LinearGradientBrush)
            {
                return new AdvLinearGradientBrush(brush as LinearGradientBrush);
            }
            if (brush is RadialGradientBrush)
            {
                return new AdvRadialGradientBrush(brush as RadialGradientBrush);
            }
            if (brush is ImageBrush)
            {   
                return new AdvImageBrush(brush as ImageBrush);
            }
            // Any other brush type, such as a visual or drawing brush, yields null, so callers
            // must handle a null result.
            return null;
        }
    }
}
