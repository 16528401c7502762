namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Unlike the record enums there is no All member, and the values are consecutive integers 0 to
	/// 2.
	/// </summary>
	public enum CogSobelEdgePostProcessModeConstants
	{
		cogSobelEdgePostProcessModeNone = 0,
		cogSobelEdgePostProcessModePeakDetect = 1,
		cogSobelEdgePostProcessModeHysteresisThreshold = 2
	}
}
