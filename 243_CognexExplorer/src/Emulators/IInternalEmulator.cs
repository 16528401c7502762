using Cognex.Explorer.Common.Emulator;

namespace Cognex.Explorer.Emulators
{
    /// <summary>
    /// Interface for Explorer interal emulator control.
    /// </summary>
    interface IInternalEmulator : IEmulator
    {
        /// <summary>
        /// Emulator that Explorer itself starts and stops.
        /// </summary>
        EmulatorInfo Info { get; }
        void StopEmulator();
    }
}
