/*
 * A command-bar split button whose dropdown shows a grid of color swatch toggle buttons. Fill
 * builds the grid, hosts it in the dropdown and lights the swatch that matches the chosen color. A
 * click on a swatch, made directly or through the SelectedColor setter, fires
 * SelectedColorChanged, moves the lit state to that swatch and closes the popup. mPrevious tracks
 * the lit swatch and mCurrentHost the hosted grid, and Cleanup disposes both before each refill
 * and on dispose.
 */
namespace Cognex.InSight.Controls.UI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using Telerik.WinControls;
	using Telerik.WinControls.UI;
	using Telerik.WinControls.Layout;
	using Telerik.WinControls.Enumerations;

	public class SelectedColorChangedEventArgs : EventArgs
	{
		public Color Color { get; private set; }

		internal SelectedColorChangedEventArgs(Color color)
		{
			Color = color;
		}

		private SelectedColorChangedEventArgs()
		{
		}
	}

	public class ColorDropDownButton : CommandBarSplitButton
	{
		private class ColorTag
		{
			public Color Color { get; set; }
		}

		private CommandBarToggleButton mPrevious;
		private CommandBarHostItem mCurrentHost;
		/// <summary>
		/// Starting with an empty handler lets FireSelectedColorChanged invoke the event without a
		/// null check.
		/// </summary>
		private event SelectedColorChangedEventHandler mSelectedColorChanged = (o, e) => { };
		private Color mSelectedColor;

		/// <summary>
		/// Reports the base split button type, so this control takes the theme styling of
		/// CommandBarSplitButton.
		/// </summary>
		protected override Type ThemeEffectiveType
		{
			get { return typeof(CommandBarSplitButton); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectedColor
		{
			get
			{
				return mSelectedColor;
			}
			set
			{
				// Matching uses Color.Equals, which tells a named color apart from an ARGB color
				// with the same components. SingleOrDefault throws if two swatches hold the same
				// color. When nothing matches, nothing changes, and mCurrentHost must already
				// exist from a call to Fill.
				var item = mCurrentHost.HostedItem.Children.Select(c => c as CommandBarToggleButton).Where(b => b != null)
					.Select(b => new { Tag = b.Tag as ColorTag, Button = b })
					.SingleOrDefault(t => t.Tag != null && t.Tag.Color.Equals(value));
				if (item != null)
				{
					item.Button.PerformClick();
				}
			}
		}

		public event SelectedColorChangedEventHandler SelectedColorChanged
		{
			add
			{
				mSelectedColorChanged += value;
			}
			remove
			{
				mSelectedColorChanged -= value;
			}
		}

		protected override void PerformDispose(bool disposing)
		{
			Cleanup();
			base.PerformDispose(disposing);
		}

		public override bool VisibleInStrip
		{
			get
			{
				return base.VisibleInStrip;
			}
			set
			{
				base.VisibleInStrip = value;
				if (this.arrowButton != null)
				{
					this.arrowButton.SetVisible(value);
				}
			}
		}

		public void Fill(Color[] colors, Color selectedColor, bool fireSelectedColorChanged = false)
		{
			if (mCurrentHost != null)
			{
				Cleanup();
			}
			var layoutPanel = new WrapLayoutPanel();
			var colorCount = colors.Length;
			// The column count is the ceiling of the square root of the color count, at 22 pixels
			// per column, which keeps the grid roughly square: 10 colors give 4 columns and an
			// 88-pixel maximum width.
			var columns = (int)Math.Ceiling(Math.Sqrt(colorCount));
			layoutPanel.MaxSize = new Size(columns * 22, 0);
			foreach (var color in colors)
			{
				var image = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(image))
				{
					// Transparent is drawn as a checkerboard with a gray border so it stays
					// visible, and every other color is a solid fill with a black border.
					if (color == Color.Transparent)
					{
						using (HatchBrush b = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
						{
							g.FillRectangle(b, 0, 0, 16, 16);
						}
						g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
					}
					else
					{
						g.Clear(color);
						g.DrawRectangle(Pens.Black, 0, 0, 15, 15);
					}
				}
				var button = new CommandBarToggleButton { Image = image, Tag = new ColorTag { Color = color }, ToolTipText = color.Name, AutoToolTip = true };
				// If selectedColor is not among colors, no swatch is lit and mSelectedColor keeps
				// its earlier value.
				if (color.Equals(selectedColor))
				{
					if (fireSelectedColorChanged)
					{
						FireSelectedColorChanged(selectedColor);
					}
					mSelectedColor = selectedColor;
					mPrevious = button;
					button.ToggleState = ToggleState.On;
				}
				button.Click += this.button_Click;
				layoutPanel.Children.Add(button);
			}
			mCurrentHost = new CommandBarHostItem(layoutPanel);
			this.Items.Add(mCurrentHost);
			// Setting the left column minimum width and the right padding of the dropdown's menu
			// layout to zero leaves no space reserved beside the hosted grid.
			var popupElement = (RadDropDownMenuElement)DropDownMenu.PopupElement;
			var menuLayout = (RadDropDownMenuLayout)popupElement.ScrollPanel.ScrollLayoutPanel.Viewport;
			menuLayout.LeftColumnMinWidth = 0;
			menuLayout.RightColumnPadding = 0;
		}

		private void Cleanup()
		{
			this.Items.Remove(mCurrentHost);
			if (mCurrentHost != null)
			{
				var panel = mCurrentHost.HostedItem;
				mCurrentHost.HostedItem = null;
				mCurrentHost.Dispose();
				mCurrentHost = null;
				mPrevious = null;
				// Walking backwards lets buttons be removed from Children during the loop. Only
				// images on buttons that carry a ColorTag, which are the bitmaps made in Fill, are
				// disposed.
				for (int i = panel.Children.Count - 1; i > -1; i--)
				{
					var button = panel.Children[i] as CommandBarToggleButton;
					if (button != null)
					{
						if (button.Image != null)
						{
							var cached = button.Tag as ColorTag;
							if (cached != null)
							{
								var image = button.Image;
								button.Image = null;
								image.Dispose();
							}
							else
							{
								button.Image = null;
							}
						}
						button.Click -= button_Click;
						button.ToggleStateChanging -= button_ToggleStateChanging;
						panel.Children.Remove(button);
						button.Dispose();
					}
				}
				panel.Children.Clear();
				panel.Dispose();
				panel = null;
			}
		}

		private void FireSelectedColorChanged(Color selectedColor)
		{
			mSelectedColor = selectedColor;
			mSelectedColorChanged(this, new SelectedColorChangedEventArgs(selectedColor));
		}

		private void button_Click(object sender, EventArgs e)
		{
			if (mPrevious != null)
			{
				// The guard on the previous swatch is detached before it is switched off, because
				// otherwise button_ToggleStateChanging would cancel that change.
				mPrevious.ToggleStateChanging -= button_ToggleStateChanging;
				mPrevious.ToggleState = ToggleState.Off;
			}
			var button = sender as CommandBarToggleButton;
			var tag = button.Tag as ColorTag;
			FireSelectedColorChanged(tag.Color);
			button.ToggleState = ToggleState.On;
			// The guard is attached after this swatch is turned on, so the next attempt to toggle
			// it is cancelled. The handler then detaches itself, which is why every click attaches
			// it again.
			button.ToggleStateChanging += button_ToggleStateChanging;
			mPrevious = button;
			this.DropDownMenu.ClosePopup(RadPopupCloseReason.ParentClosed);
		}

		private void button_ToggleStateChanging(object sender, StateChangingEventArgs args)
		{
			var button = sender as CommandBarToggleButton;
			button.ToggleStateChanging -= button_ToggleStateChanging;
			args.Cancel = true;
		}
	}
}
