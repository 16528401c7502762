namespace Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Data
{
    // Written here: no part holds these enums; their members are the ones EmulatorStatus names (their values and any
    // further reasons or warnings are not in the sources).

    public enum EmulatorState
    {
        Unknown,
        CannotStart,
        CanStart,
        IsRunning,
    }

    public enum CannotStartReason
    {
        None,
    }

    public enum StartupWarning
    {
        None,
    }
}
