/*
 * Diagnostic flags are distinct bits, so InputImageByReference with Region gives 17; All, -1, sets
 * every bit.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCaliperLastRunRecordDiagConstants
    {
        cogCaliperLastRunRecordDiagNone = 0,
        cogCaliperLastRunRecordDiagInputImageByReference = 1,
        cogCaliperLastRunRecordDiagInputImageDeepCopy = 4,
        cogCaliperLastRunRecordDiagRegion = 16,
        cogCaliperLastRunRecordDiagTransformedRegionPixels = 32,
        cogCaliperLastRunRecordDiagAll = -1,
    }
}
