namespace Cognex.VisionPro
{
    /// <summary>
    /// Whether CogRadToDegProvider shows a bound angle in degrees: no, yes, or as the property's
    /// own description says.
    /// </summary>
    public enum CogRadToDegConstants
    {
        No,
        Yes,
        AutoDetermine
    }
}
