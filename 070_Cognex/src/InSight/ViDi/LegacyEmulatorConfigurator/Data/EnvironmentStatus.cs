/*
 * Holds settable flags about the running environment; each flag is false until set, and nothing
 * here checks that the flags agree with each other.
 */
namespace Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Data
{
    internal class EnvironmentStatus
    {
        internal bool AreMultipleServicesRunning { get; set; }

        internal bool IsEmulatorRunning { get; set; }

        internal bool IsOtherVersionRunning { get; set; }

        internal bool IsVidiPcInAutoStartMode { get; set; }

        internal bool IsShellRunning { get; set; }

        internal bool IsVidiPcRunningInProductionMode { get; set; }
    }
}
