using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The tool group values are single bits: CurrentRecord 2, Results 4, LastRunRecord 8.
	/// </summary>
	public enum CogFAs_Tool
	{
		cogFA_Tool_CurrentRecord = 2,
		cogFA_Tool_Results = 4,
		cogFA_Tool_LastRunRecord = 8
	}
}
