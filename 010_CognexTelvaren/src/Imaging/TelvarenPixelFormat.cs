namespace Cognex.Telvaren.Imaging
{
	public enum TelvarenPixelFormat
	{
		/// <summary>
		/// Unknown is 0, so an uninitialized format is recognisably unset.
		/// </summary>
		Unknown = 0,
		Format8bppGrayscale = 1,
		Format8bppIndexed = 2,
		Format16bppRgb565 = 3,
		Format24bppRgb = 4,
		Format32bppRgb = 5,
		Format1bppMonochrome = 6,
		Format32bppARgb = 7,
		ARGB16,
		ARGB32,
		Alpha8bpp,
		Any,
		Argb32BGRA_NonPremultiplied,
		Argb32bppPremultiplied,
		Argb8888,
		BPP8_INDEXED,
		Binary,
		Binary32,
		Bpp32Argb,
		Device,
		Format24RGB,
		Format24bppRgb888,
		Format32bppArgb888,
		Format32bppPArgb,
		Format8BppIndexed,
		Format8bpp,
		Gms8,
		Gray8,
		Grey8,
		Gs8,
		Index8bppRgb,
		None,
		RGB,
		Rgb24,
		Rgb565,
		Rgb888,
		Rgb8888,
		Rgb888X,
		Rgb888x,
		Rgba32_F,
		Rgba8888,
		bbpp24
	}
}
