/*
 * A popup with manual sizing whose whole window follows its HMI bounds mapped to screen
 * coordinates. Position and size are recomputed on every SetPosition and whenever the rendered
 * space changes, and that subscription is removed in Dispose.
 */
using System;

using System.Windows;

namespace Cognex.Designer.HMI.Internal.Popups
{
    internal class StandardPopupWindow : PopupWindow
    {
		public StandardPopupWindow()
		{
			Runtime.UIService.CoordinateMapper.RenderedSpaceChanged += Scaler_RenderedSpaceChanged;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			Runtime.UIService.CoordinateMapper.RenderedSpaceChanged -= Scaler_RenderedSpaceChanged;
		}

		protected override void OnSetPosition()
		{
			base.OnSetPosition();

			SizeToContent = SizeToContent.Manual;
			UpdateWindowTransform();
        }

		void Scaler_RenderedSpaceChanged(object sender, EventArgs e)
		{
			UpdateWindowTransform();
		}

		void UpdateWindowTransform()
		{
			Rect bounds = Runtime.UIService.CoordinateMapper.MapHmiToScreenBounds(new Rect(DefaultBounds.Location, DefaultBounds.Size));

			Left = bounds.Left;
			Top = bounds.Top;
			Width = bounds.Width;
			Height = bounds.Height;
        }
    }
}
