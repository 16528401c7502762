namespace Cognex.InSight.FirmwareUpdate
{
    /// <summary>
    /// The error that a <see cref="Internal.FirmwareUpdateException"/> carries. No source holds this enum: its
    /// members are the ones the part's files use, with values chosen in order (NoError first, as 0).
    /// </summary>
    public enum FirmwareUpdateError
    {
        NoError = 0,
        Unspecified = 1,
        InvalidOperation = 2,
        Communications = 3,
        InvalidIO = 4,
        Timeout = 5,
        FileError = 6,
        AuthenitcationFailed = 7
    }
}
