/*
 * Places a content-sized popup at screen bounds mapped from its HMI default bounds through the
 * shared coordinate mapper. When the mapper's scale changes, only the host view is resized from
 * the same bounds. The window unsubscribes from the mapper on dispose.
 */
using System;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.Internal.Popups
{
    internal class MoveablePopupWindow : PopupWindow
    {
        public MoveablePopupWindow() => UIService.CoordinateMapper.ScaleChanged += CoordinateMapper_ScaleChanged;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            UIService.CoordinateMapper.ScaleChanged -= CoordinateMapper_ScaleChanged;
        }

        protected override void OnSetPosition()
        {
            base.OnSetPosition();
            // Content sizing is set before the host view size is applied, so the window follows
            // the host view.
            SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            ComputeBounds();
        }

        /// <summary>
        /// Left and Top are not touched here, so a scale change resizes the popup but does not move
        /// it.
        /// </summary>
        private void CoordinateMapper_ScaleChanged(object sender, EventArgs e)
        {
            var screenBounds = UIService.CoordinateMapper.MapHmiToScreenBounds(
                new System.Windows.Rect(DefaultBounds.Location, DefaultBounds.Size));
            HostView.Width = screenBounds.Width;
            HostView.Height = screenBounds.Height;
        }

        private void ComputeBounds()
        {
            var screenBounds = UIService.CoordinateMapper.MapHmiToScreenBounds(
                new System.Windows.Rect(DefaultBounds.Location, DefaultBounds.Size));
            Left = screenBounds.Left;
            Top = screenBounds.Top;
            HostView.Width = screenBounds.Width;
            HostView.Height = screenBounds.Height;
        }
    }
}
