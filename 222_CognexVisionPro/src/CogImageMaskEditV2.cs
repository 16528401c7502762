using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Edits an 8-bit mask over an image: the image is shown with each mask value painted over it in the value's
	/// colour and transparency, and the left mouse button paints the chosen value with a square brush; Fill sets the
	/// whole mask to it. The mask's pixel (0, 0) lies on the image's pixel (X offset, Y offset). No part held this
	/// control; it is written from its callers (CogImageMaskEditorForm and the tools' mask editor forms). Chosen here,
	/// without a source: the default overlay of value 0 ("don't care") is red at half transparency, 255 ("care") is not
	/// drawn, and the values between are blue at half transparency until the callers set their map.
	/// </summary>
	public class CogImageMaskEditV2 : CogEditControlBaseV2
	{
		private readonly Color[] mColors = new Color[256];
		private readonly int[] mTransparency = new int[256];
		private readonly List<byte> mValues = new List<byte> { 0, 255 };
		private readonly PictureBox mView = new PictureBox();
		private readonly ComboBox mValue = new ComboBox();
		private readonly NumericUpDown mBrush = new NumericUpDown();
		private readonly Button mFill = new Button();
		private ICogImage mImage;
		private CogImage8Grey mMask;
		private int mOffsetX, mOffsetY;
		private bool mPainting;

		public CogImageMaskEditV2()
		{
			for (int i = 0; i < 256; i++)
			{
				mColors[i] = Color.Blue;
				mTransparency[i] = (int)CogMaskGraphicTransparencyConstants.Half;
			}
			mColors[0] = Color.Red;
			mTransparency[255] = (int)CogMaskGraphicTransparencyConstants.Full;
			mValue.DropDownStyle = ComboBoxStyle.DropDownList;
			mValue.Items.Add(GetLocalText(CogControlsResourceKeys.RkImageMaskDontCarePixel));
			mValue.Items.Add(GetLocalText(CogControlsResourceKeys.RkImageMaskCarePixel));
			mValue.SelectedIndex = 0;
			mValue.SetBounds(4, 4, 180, 21);
			mBrush.SetBounds(190, 4, 50, 21);
			mBrush.Minimum = 1;
			mBrush.Maximum = 200;
			mBrush.Value = 5;
			mFill.SetBounds(246, 3, 90, 23);
			mFill.Text = GetLocalText(CogControlsResourceKeys.RkImageMaskFillMaskMenuItemText);
			mView.SetBounds(0, 30, 600, 340);
			mView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mView.SizeMode = PictureBoxSizeMode.Zoom;
			mView.BackColor = Color.Black;
			Controls.AddRange(new Control[] { mValue, mBrush, mFill, mView });
			mToolTips.SetToolTip(mValue, GetLocalText(CogControlsResourceKeys.RkImageMaskPencilColor));
			mToolTips.SetToolTip(mBrush, GetLocalText(CogControlsResourceKeys.RkImageMaskBrushSize));
			mToolTips.SetToolTip(mFill, GetLocalText(CogControlsResourceKeys.RkImageMaskFillMaskMenuItemTooltip));
			mFill.Click += (s, e) => PaintMask(0, 0, int.MaxValue);
			mView.MouseDown += (s, e) => { mPainting = e.Button == MouseButtons.Left; PaintAt(e.Location); };
			mView.MouseMove += (s, e) => PaintAt(e.Location);
			mView.MouseUp += (s, e) => mPainting = false;
		}

		/// <summary>The image under the mask.</summary>
		public ICogImage Image
		{
			get { return mImage; }
			set { mImage = value; Redraw(); }
		}

		/// <summary>The mask; a first stroke on an image without one makes a mask of the image's size, every pixel 255.</summary>
		public CogImage8Grey MaskImage
		{
			get { return mMask; }
			set { mMask = value; Redraw(); }
		}

		public void SetXYOffsets(int x, int y)
		{
			mOffsetX = x;
			mOffsetY = y;
			Redraw();
		}

		public void GetXYOffsets(out int x, out int y)
		{
			x = mOffsetX;
			y = mOffsetY;
		}

		/// <summary>The colour and transparency the mask value index is shown in.</summary>
		public void SetColorAndTransparencyMap(int index, CogColorConstants color, CogMaskGraphicTransparencyConstants transparency)
		{
			mColors[index] = ColorTranslator.FromWin32((int)color);
			mTransparency[index] = (int)transparency;
			Redraw();
		}

		/// <summary>Offers the values indices, with their descriptions, to paint with besides "don't care" and "care", each in its colour.</summary>
		public void SetCustomColors(CogColorConstants[] colors, byte[] indices, string[] descriptions)
		{
			for (int i = 0; i < indices.Length; i++)
			{
				mColors[indices[i]] = ColorTranslator.FromWin32((int)colors[i]);
				mValues.Add(indices[i]);
				mValue.Items.Add(descriptions[i]);
			}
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
				mMask = new CogImage8Grey(mImage.Width, mImage.Height);
				for (int my = 0; my < mMask.Height; my++)
					for (int mx = 0; mx < mMask.Width; mx++)
						mMask.SetPixel(mx, my, 255);
				mOffsetX = mOffsetY = 0;
			}
			byte value = mValues[Math.Max(0, mValue.SelectedIndex)];
			int x0 = size == int.MaxValue ? 0 : x - mOffsetX - size / 2, y0 = size == int.MaxValue ? 0 : y - mOffsetY - size / 2;
			int x1 = size == int.MaxValue ? mMask.Width : x0 + size, y1 = size == int.MaxValue ? mMask.Height : y0 + size;
			for (int my = Math.Max(0, y0); my < Math.Min(mMask.Height, y1); my++)
				for (int mx = Math.Max(0, x0); mx < Math.Min(mMask.Width, x1); mx++)
					mMask.SetPixel(mx, my, value);
			Redraw();
		}

		/// <summary>The image with the mask's colours blended over it.</summary>
		private void Redraw()
		{
			Image old = mView.Image;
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
						if (x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height)
							continue;
						byte v = mMask.GetPixel(mx, my);
						int keep = Math.Max(0, Math.Min(100, mTransparency[v]));
						Color under = Color.FromArgb(pixels[y * bitmap.Width + x]), over = mColors[v];
						pixels[y * bitmap.Width + x] = Color.FromArgb(255,
							(under.R * keep + over.R * (100 - keep)) / 100,
							(under.G * keep + over.G * (100 - keep)) / 100,
							(under.B * keep + over.B * (100 - keep)) / 100).ToArgb();
					}
				Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
				bitmap.UnlockBits(data);
			}
			mView.Image = bitmap;
		}

		private static string GetLocalText(string key)
		{
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}
	}
}
