using System;
using System.Drawing;

namespace Cognex.VisionPro
{
	// GetThumbnailImage, which 333's subtraction-image edit calls and no part held: written from its caller.
	public partial class CogMisc
	{
		/// <summary>The image scaled down so that its larger side is at most maxSize pixels (grey stays grey).</summary>
		public static ICogImage GetThumbnailImage(ICogImage image, int maxSize)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			double scale = Math.Min(1.0, (double)maxSize / Math.Max(image.Width, image.Height));
			int width = Math.Max(1, (int)Math.Round(image.Width * scale));
			int height = Math.Max(1, (int)Math.Round(image.Height * scale));
			using (Bitmap source = image.ToBitmap())
			using (Bitmap thumbnail = new Bitmap(source, width, height))
			{
				if (image is CogImage8Grey)
					return new CogImage8Grey(thumbnail);
				return new CogImage24PlanarColor(thumbnail);
			}
		}
	}
}
