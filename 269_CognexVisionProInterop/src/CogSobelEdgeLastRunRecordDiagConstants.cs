/*
 * Diagnostic flags that can be OR-combined, for example InputImageByReference|Region = 1|16 = 17.
 * All is -1, every bit set. The enum has no [Flags] attribute, so ToString of a combination prints
 * the number.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogSobelEdgeLastRunRecordDiagConstants
	{
		cogSobelEdgeLastRunRecordDiagNone = 0,
		cogSobelEdgeLastRunRecordDiagInputImageByReference = 1,
		cogSobelEdgeLastRunRecordDiagInputImageDeepCopy = 4,
		cogSobelEdgeLastRunRecordDiagRegion = 16,
		cogSobelEdgeLastRunRecordDiagTransformedRegionPixels = 32,
		cogSobelEdgeLastRunRecordDiagAll = -1
	}
}
