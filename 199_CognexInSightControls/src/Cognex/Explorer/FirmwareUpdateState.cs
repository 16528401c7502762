/*
 * Numbers firmware update states: three negative members, zero for NotStarted, then Starting
 * through Complete as 1 to 9.
 */
namespace Cognex.Explorer
{
    enum FirmwareUpdateState
    {
        FupKeyRequired = -3,

        Error = -2,

        Aborted = -1,

        NotStarted = 0,

        Starting = 1,

        WaitingToBackup = 2,

        BackingUp = 3,

        WaitingToUpdate = 4,

        LoadingFirmware = 5,

        WaitingToReconnect = 6,

        WaitingToRestore = 7,

        Restoring = 8,

        Complete = 9
    }
}
