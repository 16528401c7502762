// The colour menu's popup (no part holds it; ColorMenu creates it): shows each ColorMenuItem with a swatch of its colour.
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TD.SandBar;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// The popup of a <see cref="ColorMenu"/>: lays each <see cref="ColorMenuItem"/>'s swatch out in the item's image
	/// margin and fills it with the item's colour.
	/// </summary>
	[ComVisible(false)]
	internal class ColorMenuPopup : PopupMenu
	{
		public ColorMenuPopup(ColorMenu menu, IPopupMenuHost host) : base(menu, host)
		{
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// A measuring surface of its own, so laying out creates no window handle.
			using (Bitmap surface = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(surface))
			{
				foreach (ToolStripItem item in Items)
				{
					ColorMenuItem colorItem = item as ColorMenuItem;
					if (colorItem != null)
					{
						// The swatch is a square of the item's height at the side where the image margin is.
						Rectangle bounds = colorItem.Bounds;
						bool rightToLeft = RightToLeft == RightToLeft.Yes;
						int x = rightToLeft ? bounds.Right - bounds.Height : bounds.X;
						colorItem.SetBounds(graphics, new Rectangle(x, bounds.Y, bounds.Height, bounds.Height), false, rightToLeft);
					}
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (ToolStripItem item in Items)
			{
				ColorMenuItem colorItem = item as ColorMenuItem;
				if (colorItem != null && colorItem.Available)
				{
					using (Brush brush = new SolidBrush(colorItem.Color))
					{
						e.Graphics.FillRectangle(brush, colorItem.colorBounds);
					}
					e.Graphics.DrawRectangle(SystemPens.ControlDark, colorItem.colorBounds);
				}
			}
		}
	}
}
