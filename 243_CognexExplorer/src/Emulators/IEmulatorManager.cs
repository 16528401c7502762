using System.Collections.Generic;

namespace Cognex.Explorer.Emulators
{
    /// <summary>
    /// IEmulatorManager provides a interface to enumerate all avaliable emulators.
    /// </summary>
    interface IEmulatorManager
    {
        /// <summary>
        /// Returns all detected emulators.
        /// </summary>
        IEnumerable<IInternalEmulator> Emulators { get; }

        /// <summary>
        /// Start tagged autostarting emulators
        /// </summary>
        void StartAutostartingEmulators();

        /// <summary>
        /// Set emulator autostarting
        /// </summary>
        void SaveAutostartingEmulator(IInternalEmulator internalEmulators, bool autostart);

        /// <summary>
        /// Create the emulator directories if they are missing
        /// </summary>
        void CreateEmulatorDirectories();
    }
}
