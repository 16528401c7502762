/*
 * Diagnostic record flags; each named value is one distinct bit, combined with OR, and All (-1)
 * sets every bit.
 */
using System.Security;

namespace Cognex.VisionPro.Interop {
	public enum CogFindLineLastRunRecordDiagConstants {
		cogFindLineLastRunRecordDiagNone = 0,
		cogFindLineLastRunRecordDiagInputImageByReference = 1,
		cogFindLineLastRunRecordDiagInputImageDeepCopy = 4,
		cogFindLineLastRunRecordDiagExpectedLineSegment = 0x10,
		cogFindLineLastRunRecordDiagTransformedRegionPixels = 0x20,
		cogFindLineLastRunRecordDiagAll = -1
	}
}
