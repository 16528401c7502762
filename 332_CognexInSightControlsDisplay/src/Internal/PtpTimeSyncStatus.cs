/*
 * Lists the time synchronization states a device can report, with None as the default zero value.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum PtpTimeSyncStatus
    {
        None,

        Initialized,

        Faulty,

        Disabled,

        Listening,

        PreMaster,

        Master,

        Passive,

        Uncalibrated,

        Slave,
    }
}
