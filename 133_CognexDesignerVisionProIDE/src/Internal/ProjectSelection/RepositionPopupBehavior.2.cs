using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Keeps the popup aligned with its placement target while the owning window moves or is
    /// resized.
    /// </summary>
    public class RepositionPopupBehavior : Behavior<Popup>
    {
        private Window _window;

        protected override void OnAttached()
        {
            base.OnAttached();
            // The window is looked up once at attach time; if the target is not yet in a window,
            // no handlers get subscribed.
            var window = _window = Window.GetWindow(this.AssociatedObject.PlacementTarget);

            if (window != null)
            {
                window.LocationChanged += OnPositionWindowPropertyChanged;
                this.AssociatedObject.Loaded += this.OnLoaded;
                //we need this eventhandler to recalculate the popup alignment, if the parent window is resized while it is open
                window.SizeChanged += this.OnPlacementWindowSizeChanged;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            // The window found in OnAttached is used, so its handlers are removed even when the
            // target has left the window by now.
            var window = _window;
            _window = null;

            if (window != null)
            {
                window.LocationChanged -= this.OnPositionWindowPropertyChanged;
                this.AssociatedObject.Loaded -= this.OnLoaded;
                window.SizeChanged -= this.OnPlacementWindowSizeChanged;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnPositionWindowPropertyChanged(object sender, EventArgs e)
        {
            // Setting the same value raises no change, so the offset is nudged and restored (10 ->
            // 11 -> 10) to force a re-layout.
            var horizontalOffset = this.AssociatedObject.HorizontalOffset;

            this.AssociatedObject.HorizontalOffset = horizontalOffset + 1;
            this.AssociatedObject.HorizontalOffset = horizontalOffset;
        }

        private void OnPlacementWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            //store the original offset value
            var horizontalOffset = this.AssociatedObject.HorizontalOffset;

            //set the offset to an other value to force the recalculation of the popups alignment from the handler in the style of the popup
            this.AssociatedObject.HorizontalOffset = horizontalOffset + 1;
            this.AssociatedObject.HorizontalOffset = horizontalOffset;
        }
    }
}
