/*
 * Keeps a Popup in place next to its placement target when the target's window moves or resizes.
 * On attach it looks up the target's window once and keeps it in a field. It then subscribes to
 * that window's LocationChanged and SizeChanged events, and on detach it unsubscribes from that
 * same stored window. Both handlers move HorizontalOffset by one and then set it back, which makes
 * the Popup recompute its position without changing its final offset.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    public class RepositionPopupBehavior : Behavior<Popup>
    {
        private Window _parentWindow;

        protected override void OnAttached()
        {
            base.OnAttached();

            // The window is looked up only here, so if the target is not yet inside a window,
            // nothing is attached and the popup will not follow later moves.
            Window parentWindow = _parentWindow = Window.GetWindow(this.AssociatedObject.PlacementTarget);

            if (parentWindow != null)
            {
                parentWindow.LocationChanged += ParentWindowOnLocationChanged;
                parentWindow.SizeChanged += ParentWindow_SizeChanged;
                AssociatedObject.Loaded += OnDialogLoaded;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            var parentWindow = _parentWindow;
            _parentWindow = null;

            if (parentWindow != null)
            {
                parentWindow.LocationChanged -= ParentWindowOnLocationChanged;
                parentWindow.SizeChanged -= ParentWindow_SizeChanged;
                AssociatedObject.Loaded -= OnDialogLoaded;
            }
        }

        void OnDialogLoaded(object sender, RoutedEventArgs e)
        {
        }

        void ParentWindowOnLocationChanged(object sender, System.EventArgs e)
        {
            // HACK. Changing the offset makes it update its position
            var offset = AssociatedObject.HorizontalOffset;
            AssociatedObject.HorizontalOffset = offset + 1;
            AssociatedObject.HorizontalOffset = offset;
        }

        void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double horizontalOffset = AssociatedObject.HorizontalOffset;
            AssociatedObject.HorizontalOffset = horizontalOffset + 1;
            AssociatedObject.HorizontalOffset = horizontalOffset;
        }
    }
}
