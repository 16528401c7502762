// CogImageConvert.GetIntensityImage, which the 3D display's model (Cog3DModel) calls to shade a colour image and no
// part held: the intensity of each pixel of a region of a colour image (the mean of its red, green and blue values,
// as GetHSIColor takes it), or a copy of a region of a grey image. The region is x, y, width, height in pixels;
// all four 0 take the whole image. The result keeps the input's coordinate spaces, its pixel space moved to the region.
using System;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro
{
	public partial class CogImageConvert
	{
		public static CogImage8Grey GetIntensityImage(ICogImage inputImage, int x, int y, int width, int height)
		{
			if (inputImage == null)
				throw new CogOperatorNoInputImageException();
			if (!inputImage.Allocated)
				throw new CogImageNoPixelsException();
			if (x == 0 && y == 0 && width == 0 && height == 0)
			{
				width = inputImage.Width;
				height = inputImage.Height;
			}
			if (x < 0 || y < 0 || width <= 0 || height <= 0 || x + width > inputImage.Width || y + height > inputImage.Height)
				throw new ArgumentException("The region lies outside the input image.");

			CogImage24PlanarColor color = inputImage as CogImage24PlanarColor;
			CogImage8Grey grey = inputImage as CogImage8Grey;
			if (color == null && grey == null)
				throw new ArgumentException("The input image is neither a colour nor an 8-bit grey image.", "inputImage");

			CogImage8Grey result = new CogImage8Grey(width, height);
			result.CoordinateSpaceTree = new CogCoordinateSpaceTree(inputImage.CoordinateSpaceTree);
			CogTransform2DLinear regionFromPixel = new CogTransform2DLinear();
			regionFromPixel.TranslationX = -x;
			regionFromPixel.TranslationY = -y;
			result.PixelFromRootTransform = regionFromPixel.ComposeBase(inputImage.PixelFromRootTransform);
			result.SelectedSpaceName = inputImage.SelectedSpaceName;
			for (int j = 0; j < height; j++)
			{
				for (int i = 0; i < width; i++)
				{
					if (grey != null)
					{
						result.SetPixel(i, j, grey.GetPixel(x + i, y + j));
						continue;
					}
					byte r, g, b;
					color.GetPixel(x + i, y + j, out r, out g, out b);
					result.SetPixel(i, j, (byte)((r + g + b) / 3));
				}
			}
			return result;
		}
	}
}
