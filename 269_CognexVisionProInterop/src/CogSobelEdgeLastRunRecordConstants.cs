/*
 * OR-combinable flags, for example EdgeAngleImage|FinalMagnitudeImage = 2|8 = 10. All is -1, every
 * bit set, so it covers any flag.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogSobelEdgeLastRunRecordConstants
	{
		cogSobelEdgeLastRunRecordNone = 0,
		cogSobelEdgeLastRunRecordEdgeAngleImage = 2,
		cogSobelEdgeLastRunRecordEdgeMagnitudeImage = 4,
		cogSobelEdgeLastRunRecordFinalMagnitudeImage = 8,
		cogSobelEdgeLastRunRecordAll = -1
	}
}
