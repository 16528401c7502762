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
	}
}
