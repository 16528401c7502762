/*
 * A popup that sizes itself to its content and maps its stored HMI bounds to screen coordinates,
 * setting both the window position and the host view size. When the scale changes, only the host
 * view is resized, so the window keeps its current position. The scale subscription made in the
 * constructor is removed in Dispose.
 */
using System;
using System.Windows;

using Cognex.Designer.Resources;

namespace Cognex.Designer.HMI.Internal.Popups
{
	internal class MoveablePopupWindow : PopupWindow
	{
		public MoveablePopupWindow()
		{
			Runtime.UIService.CoordinateMapper.ScaleChanged += ScaleChanged;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			Runtime.UIService.CoordinateMapper.ScaleChanged -= ScaleChanged;
		}

		protected override void OnSetPosition()
		{
			base.OnSetPosition();

			SizeToContent = SizeToContent.WidthAndHeight;
			SetMovablePopupWindowSizeAndPosition();
		}

        void ScaleChanged(object sender, EventArgs e)
		{
			Rect bounds = Runtime.UIService.CoordinateMapper.MapHmiToScreenBounds(new Rect(DefaultBounds.Location, DefaultBounds.Size));
			HostView.Width = bounds.Width;
			HostView.Height = bounds.Height;
		}

		void SetMovablePopupWindowSizeAndPosition()
		{
			Rect bounds = Runtime.UIService.CoordinateMapper.MapHmiToScreenBounds(new Rect(DefaultBounds.Location, DefaultBounds.Size));
			Left = bounds.Left;
			Top = bounds.Top;
			HostView.Width = bounds.Width;
			HostView.Height = bounds.Height;
		}
    }
}
