/*
 * View model for a box that jumps to a system path, active only in Design mode. Mode changes start
 * or stop a 45-second DispatcherTimer and toggle IsEnabled. Each tick, while in Design mode and
 * not stopped, reloads the sorted navigation paths on a background task into SearchResults, which
 * raises change notification. The Navigate command sends the typed NavigationPath to the
 * navigation service. Once Stop is called, ticks no longer reload, since nothing clears the
 * stopped flag.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class SystemNavigationViewModel : NotifyObject
    {
        private static readonly ILogger mLogger;
        private readonly IDevEnvModeProvider modeProvider;
        private readonly DispatcherTimer timer;
        private readonly ISystemNavigationService service;
        private bool isEnabled;
        private NavigationPath[] results;
        /// <summary>
        /// Set only by Stop. OnTick checks it because a later switch back to Design mode restarts
        /// the timer.
        /// </summary>
        private bool stopped;

        static SystemNavigationViewModel()
        {
            mLogger = LogManager.GetLogger(typeof(SystemNavigationViewModel));
        }

        public SystemNavigationViewModel(IDevEnvModeProvider modeProvider, ISystemNavigationService service)
        {
            this.modeProvider = modeProvider;

            this.modeProvider.ModeChanged += this.OnModeChanged;

            this.service = service;

            // The timer is created stopped, and its first tick comes a full interval after Start,
            // not at once.
            this.timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(45),
            };

            this.timer.Tick += this.OnTick;

            this.Navigate = new RelayCommand(this.Execute, this.CanNavigate);

            this.NavigationPath = string.Empty;

            this.IsEnabled = this.modeProvider.Mode == DevEnvMode.Design;

            // Replays the current mode through OnModeChanged so the timer starts at once if the
            // IDE is already in Design mode; the handler reads only e.Mode.
            this.OnModeChanged(null, new DevEnvModeChangedEventArgs(this.modeProvider.Mode, DevEnvMode.Offline));
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }

            set
            {
                base.SetBackingField(ref this.isEnabled, value);
            }
        }

        public ICommand Navigate { get; }

        public string NavigationPath { get; set; }

        public NavigationPath[] SearchResults
        {
            get
            {
                return this.results;
            }

            set
            {
                // Set from the background task with a new array on each reload, and announced by
                // name so bindings refresh.
                this.results = value;
                this.OnPropertyChanged(nameof(this.SearchResults));
            }
        }

        public void GetNavigationPaths()
        {
            TaskManager.StartNew(() =>
            {
                // Sorts with the default comparer for NavigationPath, so the type must be
                // comparable or enumeration throws. The task is named after this method.
                this.SearchResults = this.service.GetNavigationPaths().OrderBy(s => s).ToArray();
            }, nameof(this.GetNavigationPaths));
        }

        public void Stop()
        {
            this.stopped = true;
            this.timer.Stop();
        }

        private bool CanNavigate(object parameter)
        {
            // Matches the IsEnabled rule, so the command is only available in Design mode.
            return this.modeProvider.Mode == DevEnvMode.Design;
        }

        private void Execute(object o)
        {
            this.service.NavigateTo(this.NavigationPath, null);
        }

        private void OnModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            if (e.Mode == DevEnvMode.Design)
            {
                this.timer.Start();
                this.IsEnabled = true;
            }
            else
            {
                this.timer.Stop();
                this.IsEnabled = false;
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            // Covers a tick that was already queued when the mode left Design.
            if (this.modeProvider.Mode != DevEnvMode.Design)
            {
                return;
            }

            if (this.stopped)
            {
                return;
            }

            this.GetNavigationPaths();
        }
    }
}
