using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Cognex.Designer.Remote.Editor.ProjectSelection {   
    /// <summary>
    /// This is a hack to get the popup to reposition itself when the parent window is moved or changed size.
    /// </summary>
    public class RepositionPopupBehavior : Behavior<Popup> {
        private Window _window;

        protected override void OnAttached() {
            base.OnAttached();
            // The window is looked up once here, so a placement target not yet in a window means
            // no handlers are attached.
            Window window = _window = Window.GetWindow(AssociatedObject.PlacementTarget);
            if (window != null) {
                window.LocationChanged += RepositionPopup;
                window.SizeChanged += RepositionPopup;
                AssociatedObject.Loaded += OnLoaded;
            }
        }
        
        void OnLoaded(object sender, RoutedEventArgs e) {
        }
        
        protected override void OnDetaching() {
            base.OnDetaching();
            // Unsubscribing must reach the same window found on attach, or the handlers keep this
            // behavior alive, so the stored window is used.
            Window window = _window;
            _window = null;
            
            if (window != null) {
                window.LocationChanged -= RepositionPopup;
                window.SizeChanged -= RepositionPopup;
                AssociatedObject.Loaded -= OnLoaded;
            }
        }

        void RepositionPopup(object sender, EventArgs e) {
            double horizontalOffset = AssociatedObject.HorizontalOffset;
            // Nudging the offset and restoring it makes WPF recompute the popup's placement
            // against the moved or resized window; setting the same value alone would not trigger
            // it.
            AssociatedObject.HorizontalOffset = horizontalOffset + 1;
            AssociatedObject.HorizontalOffset = horizontalOffset;
        }
        
        /// <summary>
        /// SizeChanged needs its own signature, so this overload repeats the offset nudge.
        /// </summary>
        void RepositionPopup(object sender, SizeChangedEventArgs e) {
            double horizontalOffset = AssociatedObject.HorizontalOffset;
            AssociatedObject.HorizontalOffset = horizontalOffset + 1;
            AssociatedObject.HorizontalOffset = horizontalOffset;
        }
    }
}
