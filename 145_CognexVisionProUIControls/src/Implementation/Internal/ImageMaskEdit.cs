using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MivaNix;
using Rectangle = System.Drawing.Rectangle;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Edits an 8-bit mask over an image (the control of ImageMaskEditorForm; no part held it, written on the model
	/// of 222's CogImageMaskEditV2): the image is shown with the mask's "don't care" pixels (value 0) painted red at
	/// half transparency over it (the values 1 to 254 in their colour, blue until SetMaskColor sets it, at half
	/// transparency too: the colour's alpha is not read), and the left mouse button paints the chosen value ("don't care" 0 or "care" 255)
	/// with a square brush; Fill sets the whole mask to it. The mask's pixel (0, 0) lies on the image's pixel
	/// (X offset, Y offset).
	/// </summary>
	public class ImageMaskEdit : UserControl
	{
		private static readonly byte[] Values = { 0, 255 };
		private readonly PictureBox mView = new PictureBox();
		private readonly ComboBox mValue = new ComboBox();
		private readonly NumericUpDown mBrush = new NumericUpDown();
		private readonly Button mFill = new Button();
		private readonly ToolTip mToolTips = new ToolTip();
		private readonly Color[] mColors = new Color[256];
		private IImage mImage;
		private Image8Grey mMask;
		private int mOffsetX, mOffsetY;
		private bool mPainting;

		public ImageMaskEdit()
		{
			for (int i = 0; i < 256; i++)
				mColors[i] = Color.Blue;
			mColors[0] = Color.Red;
			mValue.DropDownStyle = ComboBoxStyle.DropDownList;
			mValue.Items.Add(Resources.RkImageMaskDontCarePixel);
			mValue.Items.Add(Resources.RkImageMaskCarePixel);
			mValue.SelectedIndex = 0;
			mValue.SetBounds(4, 4, 180, 21);
			mBrush.SetBounds(190, 4, 50, 21);
			mBrush.Minimum = 1;
			mBrush.Maximum = 200;
			mBrush.Value = 5;
			mFill.SetBounds(246, 3, 90, 23);
			mFill.Text = Resources.RkImageMaskFillMaskMenuItemText;
			mView.SetBounds(0, 30, 600, 340);
			mView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mView.SizeMode = PictureBoxSizeMode.Zoom;
			mView.BackColor = Color.Black;
			Controls.AddRange(new Control[] { mValue, mBrush, mFill, mView });
			mToolTips.SetToolTip(mValue, Resources.RkImageMaskPencilColor);
			mToolTips.SetToolTip(mBrush, Resources.RkImageMaskBrushSize);
			mToolTips.SetToolTip(mFill, Resources.RkImageMaskFillMaskMenuItemTooltip);
			mFill.Click += (s, e) => PaintMask(0, 0, int.MaxValue);
			mView.MouseDown += (s, e) => { mPainting = e.Button == MouseButtons.Left; PaintAt(e.Location); };
			mView.MouseMove += (s, e) => PaintAt(e.Location);
			mView.MouseUp += (s, e) => mPainting = false;
		}

		/// <summary>The image under the mask.</summary>
		public IImage Image
		{
			get { return mImage; }
			set { mImage = value; Redraw(); }
		}

		/// <summary>The mask; a first stroke on an image without one makes a mask of the image's size, every pixel 255.</summary>
		public Image8Grey MaskImage
		{
			get { return mMask; }
			set { mMask = value; Redraw(); }
		}

		/// <summary>Whether the tool tips show.</summary>
		public bool ShowToolTips
		{
			get { return mToolTips.Active; }
			set { mToolTips.Active = value; }
		}

		public void SetXyOffsets(int x, int y)
		{
			mOffsetX = x;
			mOffsetY = y;
			Redraw();
		}

		public void GetXyOffsets(out int x, out int y)
		{
			x = mOffsetX;
			y = mOffsetY;
		}

		/// <summary>The colour the mask value is shown in.</summary>
		public void SetMaskColor(byte value, Color32 color)
		{
			mColors[value] = Color.FromArgb(color.R, color.G, color.B);
			Redraw();
		}

		/// <summary>Before the mask is applied: a stroke in progress ends, so the mask read is the one shown.</summary>
		public void OnApplying()
		{
			mPainting = false;
		}

		/// <summary>After the mask is applied: the view shows the mask as applied.</summary>
		public void OnApplied()
		{
			Redraw();
		}

		private void PaintAt(Point p)
		{
			if (!mPainting || mImage == null || mView.Image == null)
				return;
			float scale = Math.Min((float)mView.Width / mView.Image.Width, (float)mView.Height / mView.Image.Height);
			float left = (mView.Width - mView.Image.Width * scale) / 2, top = (mView.Height - mView.Image.Height * scale) / 2;
			PaintMask((int)((p.X - left) / scale), (int)((p.Y - top) / scale), (int)mBrush.Value);
		}

		/// <summary>Sets the mask pixels of a size x size square centred on image pixel (x, y) to the chosen value (size int.MaxValue: all).</summary>
		private void PaintMask(int x, int y, int size)
		{
			if (mMask == null)
			{
				if (mImage == null)
					return;
				mMask = new Image8Grey(mImage.Width, mImage.Height);
				for (int my = 0; my < mMask.Height; my++)
					for (int mx = 0; mx < mMask.Width; mx++)
						mMask.SetPixel(mx, my, 255);
				mOffsetX = mOffsetY = 0;
			}
			byte value = Values[Math.Max(0, mValue.SelectedIndex)];
			int x0 = size == int.MaxValue ? 0 : x - mOffsetX - size / 2, y0 = size == int.MaxValue ? 0 : y - mOffsetY - size / 2;
			int x1 = size == int.MaxValue ? mMask.Width : x0 + size, y1 = size == int.MaxValue ? mMask.Height : y0 + size;
			for (int my = Math.Max(0, y0); my < Math.Min(mMask.Height, y1); my++)
				for (int mx = Math.Max(0, x0); mx < Math.Min(mMask.Width, x1); mx++)
					mMask.SetPixel(mx, my, value);
			Redraw();
		}

		/// <summary>The image with the mask's colours blended over it (value 255 is not drawn).</summary>
		private void Redraw()
		{
			System.Drawing.Image old = mView.Image;
			mView.Image = null;
			if (old != null)
				old.Dispose();
			if (mImage == null || !mImage.Allocated)
				return;
			Bitmap bitmap;
			using (Bitmap source = mImage.ToBitmap())
				bitmap = new Bitmap(source);
			if (mMask != null && mMask.Allocated)
			{
				Rectangle all = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
				BitmapData data = bitmap.LockBits(all, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
				int[] pixels = new int[bitmap.Width * bitmap.Height];
				Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
				for (int my = 0; my < mMask.Height; my++)
					for (int mx = 0; mx < mMask.Width; mx++)
					{
						int x = mx + mOffsetX, y = my + mOffsetY;
						if (x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height || mMask.GetPixel(mx, my) == 255)
							continue;
						Color under = Color.FromArgb(pixels[y * bitmap.Width + x]), over = mColors[mMask.GetPixel(mx, my)];
						pixels[y * bitmap.Width + x] = Color.FromArgb(255, (under.R + over.R) / 2, (under.G + over.G) / 2, (under.B + over.B) / 2).ToArgb();
					}
				Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
				bitmap.UnlockBits(data);
			}
			mView.Image = bitmap;
		}
	}
}
