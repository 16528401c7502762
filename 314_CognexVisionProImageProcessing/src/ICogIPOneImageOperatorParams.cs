namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// Marker interface of the parameters of every one image operator (what an operator list holds).
	/// </summary>
	public interface ICogIPOneImageOperatorParams
	{
	}
}
