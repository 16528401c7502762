// Stands in for the explorer integration library's emulator base (namespace Cognex.Explorer.Integration; the
// library is not in these sources and no registry serves it). It stands here, beside the other stand-in classes of
// that namespace in part 058, because it implements part 063's IEmulator. Only the members the emulator adapters use.
using System.Collections.Generic;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Common.Emulator;

namespace Cognex.Explorer.Integration
{
    /// <summary>
    /// Base of an emulator adapter: keeps the state the host reads (running, status, configurations, exclusive
    /// message) and raises the host's events; Start, Stop and Refresh call the derived adapter's hooks.
    /// </summary>
    public abstract class EmulatorService : IEmulator
    {
        private bool isRunning;

        public event StatusChangedDelegate StatusChanged;
        public event PropertyChangedDelegate PropertyChanged;
        public event ConfigurationWindowClosedDelegate ConfigurationWindowClosed;
        public event ProcessExitedDelegate ProcessExited;

        /// <summary>The host's services; the host sets it before Initialize.</summary>
        public static IAppService AppHost { get; set; }

        public bool IsRunning
        {
            get { return isRunning; }
            protected set
            {
                if (isRunning == value)
                    return;
                isRunning = value;
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        public string Status { get; private set; }

        public abstract string Identifier { get; }

        public Dictionary<string, string> Configurations { get; protected set; } = new Dictionary<string, string>();

        public bool Exclusive { get; protected set; }

        public string ExclusiveMessage { get; protected set; }

        public string CurrentConfiguration { get; protected set; }

        public virtual void Initialize(EmulatorInfo info)
        {
        }

        public virtual void Start(string emulatorConfig)
        {
            OnStarted(emulatorConfig);
        }

        public virtual void Stop()
        {
            OnStopped();
        }

        public virtual void Refresh()
        {
            OnRefreshStatus();
        }

        public abstract void OpenConfiguration(string configurationName);

        /// <summary>Called by Start with the configuration asked for; by default the adapter's OnStarted().</summary>
        protected virtual void OnStarted(string configuration)
        {
            CurrentConfiguration = configuration;
            OnStarted();
        }

        protected virtual void OnStarted()
        {
            IsRunning = true;
        }

        protected virtual void OnStopped()
        {
            IsRunning = false;
        }

        protected virtual void OnRefreshStatus()
        {
        }

        protected void OnStatusChanged(string statusMessage)
        {
            Status = statusMessage;
            StatusChanged?.Invoke(statusMessage);
            OnPropertyChanged(nameof(Status));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(propertyName);
        }

        protected void OnConfigurationWindowClosed(string result)
        {
            ConfigurationWindowClosed?.Invoke(result);
        }

        protected void OnProcessExited(int exitCode, string messages)
        {
            IsRunning = false;
            ProcessExited?.Invoke(exitCode, messages);
        }
    }
}
