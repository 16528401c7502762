/*
 * Record flags are distinct bits, so Edges with ProjectionGraph gives 6; All, -1, sets every bit.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCaliperLastRunRecordConstants
    {
        cogCaliperLastRunRecordNone = 0,
        cogCaliperLastRunRecordEdges = 2,
        cogCaliperLastRunRecordProjectionGraph = 4,
        cogCaliperLastRunRecordFilteredProjectionGraph = 8,
        cogCaliperLastRunRecordEdges2 = 16,
        cogCaliperLastRunRecordAll = -1,
    }
}
