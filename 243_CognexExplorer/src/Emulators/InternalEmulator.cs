using System.Threading.Tasks;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Emulator;
using Cognex.Explorer.XProc;

namespace Cognex.Explorer.Emulators
{
    /// <summary>
    /// Class wrapping underlaying emulator running in separate process
    /// </summary>
    internal class InternalEmulator : IInternalEmulator, IEmulator
    {
        #region Private members 
        /// <summary>
        /// Xprocess service objects handling start of emulator in separate processs
        /// </summary>
        private readonly IXProcService processService;

        /// <summary>
        /// Callback managing status updates
        /// </summary>
        private readonly XProcEventHandler<string> statusChangedHandler;

        /// <summary>
        /// Callback managing property change updates
        /// </summary>
        private readonly XProcEventHandler<string> propertyChangedHandler;

        /// <summary>
        /// Callback managing configuration window close events
        /// </summary>
        private readonly XProcEventHandler<string> configurationWindowClosedHandler;

        /// <summary>
        /// Callback managing process exited events
        /// </summary>
        private readonly XProcEventHandler<int, string> processExitedHandler;

        /// <summary>
        /// Whether the emulator process is being started
        /// </summary>
        private bool isStarting;

        /// <summary>
        /// Task of the emulator process start in progress
        /// </summary>
        private Task startTask;
        #endregion

        #region Public Members

        /// <summary>
        /// Status Changed Event
        /// </summary>
        public event StatusChangedDelegate StatusChanged;

        /// <summary>
        /// Property Changed Event
        /// </summary>
        public event PropertyChangedDelegate PropertyChanged;

        /// <summary>
        /// Configuration window close event
        /// </summary>
        public event ConfigurationWindowClosedDelegate ConfigurationWindowClosed;

        /// <summary>
        /// Process exited
        /// </summary>
        public event ProcessExitedDelegate ProcessExited;

        /// <summary>
        /// Emulator information
        /// </summary>
        private readonly EmulatorInfo info;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xProcService"></param>
        /// <param name="info"></param>
        public InternalEmulator(IXProcService xProcService, EmulatorInfo info)
        {
            processService = xProcService;
            statusChangedHandler = new XProcEventHandler<string>(OnEmulatorStatusChanged);
            propertyChangedHandler = new XProcEventHandler<string>(OnEmulatorPropertyChanged);
            configurationWindowClosedHandler = new XProcEventHandler<string>(OnEmulatorConfigurationWindowClosed);
            processExitedHandler = new XProcEventHandler<int, string>(OnProcessExited);
            this.info = info;
        }
        #endregion

        #region Event handlers
        private void OnEmulatorStatusChanged(string a)
        {
            // Status is stored before listeners are called, so handlers that read Status see the
            // new value; setting it also raises PropertyChanged for Status.
            Status = a;
            // Copy to a local so a handler removed on another thread between the check and the
            // call cannot cause a null reference.
            StatusChangedDelegate statusChanged = StatusChanged;
            statusChanged?.Invoke(a);
        }

        private void OnEmulatorPropertyChanged(string a)
        {
            OnPropertyChanged(a);
        }

        private void OnEmulatorConfigurationWindowClosed(string a)
        {
            OnConfigurationWindowClosed(a);
        }
        #endregion

        #region Protected members
        /// <summary>
        /// Process exited
        /// </summary>
        /// <param name="exitCode"></param>
        /// <param name="message"></param>
        protected virtual void OnProcessExited(int exitCode, string message)
        {
            ProcessExitedDelegate processExited = ProcessExited;
            processExited?.Invoke(exitCode, message);
        }

        /// <summary>
        /// Raise property change callback
        /// </summary>
        /// <param name="propertyname"></param>
        protected virtual void OnPropertyChanged(string propertyname)
        {
            PropertyChangedDelegate propertyChanged = PropertyChanged;
            propertyChanged?.Invoke(propertyname);
        }

        /// <summary>
        /// Raise configuration window closed callback
        /// </summary>
        protected virtual void OnConfigurationWindowClosed(string result)
        {
            ConfigurationWindowClosed?.Invoke(result);
        }
        #endregion

        #region Methods
        private IEmulator GetEmulator()
        {
            return processService.GetService<IEmulator>();
        }

        private Task StartEmulatorProcess()
        {
            // A second call while the helper is starting gets the pending start task, so its
            // continuation runs only after the emulator is initialized.
            if (startTask != null && !startTask.IsCompleted)
            {
                return startTask;
            }

            if (processService.IsRunning || isStarting)
            {
                return Task.CompletedTask;
            }

            isStarting = true;
            OnEmulatorStatusChanged("kM7sZp4j6hHVrtB2");

            // Starting the helper runs off the calling thread; the continuation runs whether or
            // not Start threw, and rethrows that error so the returned task faults.
            startTask = Task.Run(delegate
                {
                    processService.Start();
                }).ContinueWith(delegate(Task started)
                {
                    // Cleared before initialization, so if Initialize or a subscription throws, a
                    // later call does not try to start the helper again.
                    isStarting = false;
                    started.GetAwaiter().GetResult();
                    IEmulator emulator = GetEmulator();
                    emulator.Initialize(Info);
                    // Subscriptions go through the XProcEventHandler objects created once in the
                    // constructor, so the same callbacks are attached every time the helper is
                    // started.
                    emulator.StatusChanged += statusChangedHandler.Callback;
                    emulator.PropertyChanged += propertyChangedHandler.Callback;
                    emulator.ConfigurationWindowClosed += configurationWindowClosedHandler.Callback;
                    emulator.ProcessExited += processExitedHandler.Callback;
                });
            return startTask;
        }
        #endregion

        #region IEmulator members
        /// <summary>
        /// Unique Identifier for an emulator
        /// </summary>
        public string Identifier
        {
            // Queries the helper on every read; it is not started here, so this depends on the
            // helper already running.
            get { return GetEmulator().Identifier; }
        }

        public System.Collections.Generic.Dictionary<string, string> Configurations => GetEmulator().Configurations;

        public bool Exclusive => GetEmulator().Exclusive;

        public string ExclusiveMessage => GetEmulator().ExclusiveMessage;

        public string CurrentConfiguration => GetEmulator().CurrentConfiguration;

        public void Refresh() => GetEmulator().Refresh();

        private bool isRunning;

        /// <summary>
        /// Emlulator running status
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            private set
            {
                isRunning = value;
                // Raised on every assignment, even when the value does not change.
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        private string status;

        /// <summary>
        /// A string representing current emulator status
        /// </summary>
        public string Status
        {
            get { return status; }
            private set
            {
                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// Initialize emulator
        /// </summary>
        /// <param name="info">Emulator information</param>
        public void Initialize(EmulatorInfo info)
        {
            IEmulator emulator = GetEmulator();
            // Does nothing when the helper offers no emulator service.
            emulator?.Initialize(info);
        }

        /// <summary>
        /// Start executing emulator
        /// </summary>
        /// <param name="emulatorConfig"></param>
        public void Start(string emulatorConfig)
        {
            // Runs after the start task finishes; a continuation faults silently, so errors from
            // starting or from Start are not seen by the caller.
            StartEmulatorProcess().ContinueWith(delegate
            {
                IEmulator emulator = GetEmulator();
                // A null service or an emulator that already reports running leaves IsRunning
                // unchanged.
                if (emulator == null || emulator.IsRunning)
                {
                    return;
                }

                emulator.Start(emulatorConfig);
                // Set only after Start returns, so a throwing Start leaves IsRunning false.
                IsRunning = true;
            });
        }

        /// <summary>
        /// Stop executing emulator
        /// </summary>
        public void Stop()
        {
            StopEmulator();
            IXProcService xProcService = processService;
            // Waits up to 5000 ms for the helper to stop; the emulator is stopped first so it is
            // not cut off mid-run.
            xProcService?.Stop(5 * 1000);
        }

        /// <summary>
        /// Stop the emulator
        /// </summary>
        public void StopEmulator()
        {
            // A remoting failure is ignored here so that Status and IsRunning are still reset when
            // the helper is already gone.
            try
            {
                IEmulator emulator = GetEmulator();
                emulator?.Stop();
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
            }

            OnEmulatorStatusChanged(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(17994));
            IsRunning = false;
        }

        /// <summary>
        /// Show configuraiton
        /// </summary>
        /// <param name="configName"></param>
        public void OpenConfiguration(string configName)
        {
            // The second continuation runs even if opening the configuration failed, so the helper
            // is still shut down when the emulator is idle.
            StartEmulatorProcess().ContinueWith(delegate { GetEmulator()?.OpenConfiguration(configName); }).ContinueWith(
                delegate
                {
                    IEmulator emulator = GetEmulator();
                    // If the emulator was started meanwhile, the helper is left alive; otherwise
                    // it is stopped with the same 5000 ms limit as Stop.
                    bool emulatorRunning = emulator != null && emulator.IsRunning;
                    if (!emulatorRunning)
                    {
                        IXProcService xProcService = processService;
                        xProcService?.Stop(5 * 1000);
                    }
                });
        }

        /// <summary>
        /// Emulator information 
        /// </summary>
        public EmulatorInfo Info
        {
            get { return info; }
        }
        #endregion
    }
}
