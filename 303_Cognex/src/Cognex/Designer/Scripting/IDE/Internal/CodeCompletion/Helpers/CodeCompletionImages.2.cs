/*
 * Builds, once in the static constructor, a shared ImageList of 16×16 code completion icons, each
 * a filled colored circle with a white letter drawn by CreateImage. ImageIconIndex values serve as
 * indices into Icons.Images, so the constructor adds images in the same order as the enum's
 * underlying values, 0 through 5.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers
{
	public class CodeCompletionImages
	{
		/// <summary>
		/// Unknown through Module take implicit values 0 to 5, matching the order images are added
		/// below; aliases reuse those values and need no image of their own.
		/// </summary>
		public enum ImageIconIndex
		{
			Unknown = 0,
			Variable,
			Function,
			Array,
			Class,
			Module,

			// the JavaScript completion items' names: a method shows the function image, plain text none
			Method = Function,
			Text = Unknown
		}

		static ImageList _icons;
		/// <summary>
		/// Assigning a new list through the setter discards the built icons, and any replacement
		/// must keep the enum's index order.
		/// </summary>
		public static ImageList Icons
		{
			get { return CodeCompletionImages._icons; }
			set { CodeCompletionImages._icons = value; }
		}

		static CodeCompletionImages()
		{
			Color blue = Color.FromArgb(53, 106, 160);
			Color orange = Color.FromArgb(255, 116, 0);
			Color green = Color.FromArgb(255, 200, 000);
			Color grey = Color.FromArgb(53, 160, 106);

			Icons = new ImageList();
			Icons.ImageSize = new Size(16, 16);
			// Index 0, shown for Unknown and for its alias Text.
			Icons.Images.Add(CreateImage(blue, "U"));

			// Variable
			Icons.Images.Add(CreateImage(blue, "V"));

			// Function
			Icons.Images.Add(CreateImage(orange, "F"));

			// Array types
			Icons.Images.Add(CreateImage(blue, "A"));

			// Class
			Icons.Images.Add(CreateImage(green, "C"));

			// Module
			Icons.Images.Add(CreateImage(grey, "M"));
		}

		static Bitmap CreateImage(Color color, string text)
		{
			const int Size = 16;

			var bmp = new Bitmap(Size, Size);
			var g = Graphics.FromImage(bmp);

			try
			{
				using (Brush brush = new SolidBrush(color))
				using (Font font = new Font("Arial", 8, FontStyle.Regular))
				using (Brush textBrush = new SolidBrush(Color.White))
				using (var sf = new StringFormat())
				{
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					// The circle spans 0 to 15 so its right and bottom edges stay inside the
					// 16-pixel bitmap; the text rectangle starts one pixel lower, nudging the
					// letter down.
					g.FillEllipse(brush, 0, 0, (Size - 1), Size - 1);
					g.DrawString(text, font, textBrush, new RectangleF(0, 1, Size, Size), sf);
				}
			}
			finally
			{
				// Only the Graphics is disposed here; the bitmap itself is returned and kept by
				// the ImageList.
				g.Dispose();
			}

			return bmp;
		}
	}
}
