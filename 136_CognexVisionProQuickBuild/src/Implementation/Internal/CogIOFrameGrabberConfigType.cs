namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Frame grabber I/O configuration; Undefined is the default value zero.
    /// </summary>
    public enum CogIOFrameGrabberConfigType
    {
        Undefined,
        Standard,
        External,
        Split,
        LVDS,
        TTL,
        DualLVDS,
        Smart_IO,
        // The names 240's I/O pages use, appended (no source gives their values); NotSupported marks a board whose
        // configuration the driver's settings file does not give.
        NotSupported,
        CogIO,
        OneInputFourteenOutput,
        OutputOutputDualTapLVDS,
        QuadrantsAsInput,
        // the 8-in/8-out discrete board configuration 240's I/O queue check names (appended likewise)
        CogIO8600_Dio_8in_8out
    }
}
