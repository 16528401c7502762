/*
 * Contract for a controllable emulator: callers start it with a configuration string, then stop
 * it, refresh it or open a named configuration. Events report status text, property changes, a
 * closed configuration window with its result, and process exit with its code and messages.
 */
using System.Collections.Generic;

namespace Cognex.Explorer.Common.Emulator
{
    public interface IEmulator
    {
        // Properties
        event StatusChangedDelegate StatusChanged;
        event PropertyChangedDelegate PropertyChanged;
        event ConfigurationWindowClosedDelegate ConfigurationWindowClosed;
        event ProcessExitedDelegate ProcessExited;
        bool IsRunning { get; }
        string Status { get; }
        string Identifier { get; }

        Dictionary<string, string> Configurations { get; }

        bool Exclusive { get; }

        string ExclusiveMessage { get; }

        // Methods
        void Start(string emulatorConfig);
        void Stop();
        void Refresh();
        void OpenConfiguration(string configurationName);

        string CurrentConfiguration { get; }

        void Initialize(EmulatorInfo info);   // only when starting external apps via scripting api
    }
}
