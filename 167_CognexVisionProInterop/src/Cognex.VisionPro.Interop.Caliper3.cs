/*
 * Bit flags for record contents; combine members with OR, and All, being -1, sets every bit.
 */
using System.Security;

namespace Cognex.VisionPro.Interop {
	public enum CogFindLineCurrentRecordConstants {
		cogFindLineCurrentRecordNone = 0,
		cogFindLineCurrentRecordInputImage = 1,
		cogFindLineCurrentRecordExpectedLineSegment = 2,
		cogFindLineCurrentRecordCaliperRegions = 4,
		cogFindLineCurrentRecordInteractiveCaliperSize = 8,
		cogFindLineCurrentRecordAll = -1,
		cogFindLineCurrentRecordInteractiveCaliperSearchDirection = 16
	}
}
