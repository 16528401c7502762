/*
 * Flags for current-record contents that can be OR-combined, for example InputImage|Region = 6.
 * All is -1, which sets every bit.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogSobelEdgeCurrentRecordConstants
	{
		cogSobelEdgeCurrentRecordNone = 0,
		cogSobelEdgeCurrentRecordInputImage = 2,
		cogSobelEdgeCurrentRecordRegion = 4,
		cogSobelEdgeCurrentRecordAll = -1
	}
}
