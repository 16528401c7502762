using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Specifies the pixel format of an image.
	/// </summary>
	[ComVisible(false)]
	public enum SolmetorPixelFormat
	{
		/// <summary>
		/// 8 bits per pixel, grayscale.
		/// </summary>
		Format8bppGrayscale = 1,

		/// <summary>
		/// 16 bits per pixel, RGB 5-6-5.
		/// </summary>
		Format16bppRgb565 = 3,

		/// <summary>
		/// 24 bits per pixel, RGB.
		/// </summary>
		Format24bppRgb = 4,

		/// <summary>
		/// 32 bits per pixel, RGB.
		/// </summary>
		Format32bppRgb = 5,

		/// <summary>
		/// 1 bit per pixel, grayscale (a mask).
		/// </summary>
		// value not in the sources: the next free one (the Bitmap save casts it to Telvaren's Format1bppMonochrome = 6)
		PlanarGray1 = 6,
	}
}
