namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Selects which inputs are recorded. All is -1, which sets every bit.
    /// </summary>
    public enum CogCaliperCurrentRecordConstants
    {
        cogCaliperCurrentRecordNone = 0,
        cogCaliperCurrentRecordInputImage = 1,
        cogCaliperCurrentRecordRegion = 2,
        cogCaliperCurrentRecordAll = -1,
    }
}
