/*
 * Lists ids for the line finder's settings as consecutive numbers from 16949266 to 16949273; they
 * are plain values, not bit flags.
 */
using System.Security;

namespace Cognex.VisionPro.Interop {
	public enum CogFindLineStateIDs {
		cogFindLine_NumCalipers = 16949266,
		cogFindLine_CaliperProjectionLength = 16949267,
		cogFindLine_CaliperSearchLength = 16949268,
		cogFindLine_CaliperSearchDirection = 16949269,
		cogFindLine_CaliperRunParams = 16949270,
		cogFindLine_ExpectedLineSegment = 16949271,
		cogFindLine_NumToIgnore = 16949272,
		cogFindLine_DecrementNumToIgnore = 16949273
	}
}
