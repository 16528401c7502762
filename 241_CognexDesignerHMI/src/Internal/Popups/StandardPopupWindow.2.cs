/*
 * Places a popup at screen bounds mapped from its HMI default bounds and sizes the window itself
 * manually. It repeats the mapping on every rendered-space change and unsubscribes from the mapper
 * on dispose.
 */
using System;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Diagnostics;

namespace Cognex.Designer.HMI.Internal.Popups
{
    internal class StandardPopupWindow : PopupWindow
    {
        public StandardPopupWindow() => UIService.CoordinateMapper.RenderedSpaceChanged += CoordinateMapper_RenderSpaceChanged;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            UIService.CoordinateMapper.RenderedSpaceChanged -= CoordinateMapper_RenderSpaceChanged;
        }

        protected override void OnSetPosition()
        {
            base.OnSetPosition();
            // Manual sizing is needed because Width and Height are set directly, not taken from
            // content.
            SizeToContent = System.Windows.SizeToContent.Manual;
            ComputeBounds();
        }

        /// <summary>
        /// Each change recomputes both the position and the size.
        /// </summary>
        private void CoordinateMapper_RenderSpaceChanged(object sender, EventArgs e) => ComputeBounds();

        private void ComputeBounds()
        {
            var screenBounds = UIService.CoordinateMapper.MapHmiToScreenBounds(
                new System.Windows.Rect(DefaultBounds.Location, DefaultBounds.Size));
            Left = screenBounds.Left;
            Top = screenBounds.Top;

            Width = screenBounds.Width;
            Height = screenBounds.Height;
        }
    }
}
