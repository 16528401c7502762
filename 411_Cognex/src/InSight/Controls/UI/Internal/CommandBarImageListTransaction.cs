namespace Cognex.InSight.Controls.UI.Internal
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Telerik.WinControls.UI;

	// This class provides a mechanism to "undraw" button images within a radcommandbar so that commandbarstripelementitem state changes
	// (e.g. ImageIndex) is persisted as the triggered is not undone.  Upon completion of the transaction the buttons are redrawn
	// and the image index will be different.
	public class CommandBarImageListTransaction : IDisposable
	{
		/// <summary>
		/// Pairs each button with the image index it had when the transaction began.
		/// </summary>
		private class ItemKey
		{
			public RadCommandBarBaseItem Item       { get; set; }
			public int                   ImageIndex { get; set; }
		}

		private readonly RadCommandBar               mBar;
		private readonly List<ItemKey> mKeys = new List<ItemKey>();

		public CommandBarImageListTransaction(RadCommandBar bar)
		{
			mBar = bar;
			// Images are cleared at construction so that index changes made during the transaction
			// are kept when images are redrawn at the end.
			foreach (CommandBarRowElement row in bar.Rows)
			{
				foreach (CommandBarStripElement strip in row.Strips)
				{
					foreach (RadCommandBarBaseItem button in ControlExtensions.GetItems(strip))
					{
						mKeys.Add(new ItemKey { ImageIndex = button.ImageIndex, Item = button });
						button.Image = null;
						button.Invalidate();
					}
				}
			}
		}

		void IDisposable.Dispose()
		{
			GetValue();
		}

		private void GetValue()
		{
			var allItems = mBar.Rows.SelectMany(row => row.Strips, (row, strip) => new { row, strip })
				.SelectMany(a => ControlExtensions.GetItems(a.strip), (a, button) => new { a, button })
				.Where(a => !(a.button is CommandBarSeparator))
				.Select(a => new { button = a.button, ImageIndex = a.button.ImageIndex })
				.ToList();

			// "Strip" the image from each button
			foreach (var b in allItems)
			{
				// Setting -1 first forces the later restore to register as a change even when the
				// index is the same.
				b.button.ImageIndex = -1;
				b.button.Invalidate();
			}

			// Coerce the buttons to acquire the image in time
			Action dgtEndTransaction = () =>
			{
				foreach (var b in allItems)
				{
					b.button.ImageIndex = b.ImageIndex;
					b.button.Invalidate();
				}
			};
			// Once a handle exists the restore is queued on the UI thread so it runs after the
			// current message completes; without a handle it runs immediately.
			if (mBar.IsHandleCreated) { mBar.BeginInvoke(dgtEndTransaction); }
			else { dgtEndTransaction(); }
		}
	}
}
