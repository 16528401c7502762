/*
 * Declares an attached bool property named ShowTooltip that defaults to true. It inherits down the
 * element tree and, through OverridesInheritanceBehavior, also into separately rooted trees.
 * Setting it on one element therefore changes the value read by its descendants unless they set
 * their own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    public static class VisionProTooltipService
    { 
        public static readonly DependencyProperty ShowTooltipProperty =
            DependencyProperty.RegisterAttached("ShowTooltip", typeof(bool), typeof(VisionProTooltipService),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.OverridesInheritanceBehavior | FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetShowTooltip(DependencyObject obj)
        {
            // The cast assumes a bool value, which the registration's type guarantees.
            return (bool)obj.GetValue(ShowTooltipProperty);
        }

        public static void SetShowTooltip(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowTooltipProperty, value);
        }
    }
}
