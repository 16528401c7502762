/*
 * Bit flags selecting what a last-run record includes. Members combine with OR, so BestFitLine
 * with ResultsUsedPoints gives 1 | 16 = 17, and All at -1 sets every bit.
 */
using System.Security;

namespace Cognex.VisionPro.Interop {
	public enum CogFindLineLastRunRecordConstants {
		cogFindLineLastRunRecordNone = 0,
		cogFindLineLastRunRecordBestFitLine = 1,
		cogFindLineLastRunRecordBestFitLineSegment = 2,
		cogFindLineLastRunRecordResultsUsedPoints = 16,
		cogFindLineLastRunRecordResultsIgnoredPoints = 32,
		cogFindLineLastRunRecordResultsCaliperEdges = 64,
		cogFindLineLastRunRecordResultsCaliperRegions = 128,
		cogFindLineLastRunRecordProjectionGraph = 256,
		cogFindLineLastRunRecordFilteredProjectionGraph = 512,
		cogFindLineLastRunRecordFoundEdges = 1024,
		cogFindLineLastRunRecordAll = -1
	}
}
