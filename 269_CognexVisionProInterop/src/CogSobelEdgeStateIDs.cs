namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// These are IDs for the edge operator's state items. The values run consecutively from
	/// 16998406 to 16998413 and are not bit flags.
	/// </summary>
	public enum CogSobelEdgeStateIDs
	{
		cogSobelEdge_RegionMode = 16998406,
		cogSobelEdge_MagnitudeScale = 16998407,
		cogSobelEdge_PostProcessMode = 16998408,
		cogSobelEdge_PeakDetectThreshold = 16998409,
		cogSobelEdge_HysteresisThresholdLow = 16998410,
		cogSobelEdge_HysteresisThresholdHigh = 16998411,
		cogSobelEdge_HysteresisSurvivorPelValue = 16998412,
		cogSobelEdge_HysteresisNonSurvivorPelValue = 16998413
	}
}
