namespace Cognex.Telvaren.Imaging
{
	/// <summary>
	/// How a scaled image's pixels are computed from the source pixels; the sensor takes the value
	/// as a number in its crop-and-scale request.
	/// </summary>
	public enum TelvarenInterpolationAlgorithm
	{
		NearestNeighbor = 0,
		Bilinear = 1,
		Linear = Bilinear,
	}
}
