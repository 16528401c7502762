using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro;

public partial class A5000Camera
{
	/// <summary>RangeImage mode: the acquired range image and its mask (null when the data is not a range image).</summary>
	private void UpdateRangeImage(IPellaRioData data)
	{
		CogImage16Range rangeImage = data as CogImage16Range;
		base.Outputs.Update("RangeImage", rangeImage);
		base.Outputs.Update("RangeImageMask", rangeImage?.GetMaskData());
	}
}
