/*
 * Names the outcomes of platform operations. The values are implicit and count from zero in
 * declaration order, so Success is 12 and inserting a member shifts every later value.
 */
namespace Cognex.Platform
{
    public enum CliExitCode
    {
        FailedToSaveSettings,
        FailedToStartServices,
        FailedToStopServices,
        GeneralError,
        HandleStartupFailure,
        OtherProductRunning,
        SettingsSaved,
        StopSuccessful,
        SwcRunning,
        SwcStarting,
        SwcStateUnknown,
        UpdateUi,
        Success,
        RuntimeIsRunning,
        RuntimeNotRunning,
        ServiceIsRunning,
        ServiceNotRunning,
        InSightViDiPcIsRunning,
        InSightViDiPcNotRunning,
        FailedToQueryInfo,
    };
}
