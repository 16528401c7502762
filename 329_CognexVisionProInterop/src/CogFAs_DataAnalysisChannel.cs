using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The channel's group values are distinct powers of two, so OR-ing them combines groups:
	/// Statistics|Limits gives 6.
	/// </summary>
	public enum CogFAs_DataAnalysisChannel
	{
		cogFA_DataAnalysisChannel_Statistics = 2,
		cogFA_DataAnalysisChannel_Limits = 4,
		cogFA_DataAnalysisChannel_NewValue = 8,
		cogFA_DataAnalysisChannel_DataBuffer = 16
	}
}
