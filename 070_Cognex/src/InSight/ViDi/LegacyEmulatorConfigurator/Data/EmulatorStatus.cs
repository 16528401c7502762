/*
 * Describes the emulator's state as an immutable value that can only be created through its four
 * static factories, because the constructor is private. Each factory sets the fields unrelated to
 * its state to None or false, so a reason appears only with CannotStart, warnings only with
 * CanStart and ForceStop only with IsRunning.
 */
namespace Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Data
{
    public class EmulatorStatus
    {
        public EmulatorState EmulatorState { get; }

        public CannotStartReason CannotStartReason { get; }

        /// <summary>
        /// Stays false unless IsRunning is called with forceStop set to true.
        /// </summary>
        public bool ForceStop { get; }

        public StartupWarning Warnings { get; }

        public static EmulatorStatus CannotStart(CannotStartReason reason)
        {
            return new EmulatorStatus(EmulatorState.CannotStart, reason, StartupWarning.None);
        }

        public static EmulatorStatus CanStart(StartupWarning warning = StartupWarning.None)
        {
            return new EmulatorStatus(EmulatorState.CanStart, CannotStartReason.None, warning);
        }

        public static EmulatorStatus IsRunning(bool forceStop = false)
        {
            return new EmulatorStatus(EmulatorState.IsRunning, CannotStartReason.None, StartupWarning.None, forceStop);
        }

        public static EmulatorStatus Unknown()
        {
            return new EmulatorStatus(EmulatorState.Unknown, CannotStartReason.None, StartupWarning.None);
        }

        private EmulatorStatus(EmulatorState emulatorState, CannotStartReason cannotStartReason, StartupWarning warnings, bool forceStop = false)
        {
            EmulatorState = emulatorState;
            CannotStartReason = cannotStartReason;
            Warnings = warnings;
            ForceStop = forceStop;
        }
    }
}
