/*
 * Backs a navigation box that is active only in Program mode. While in that mode, a 45-second
 * DispatcherTimer periodically asks the service for navigation paths and publishes them sorted in
 * SearchResults. The Navigate command sends the current NavigationPath to the service. Mode
 * changes start or stop the timer and toggle IsEnabled. Stop turns off refreshing for good,
 * because OnTick checks the stopped flag even if a later mode change restarts the timer.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class SystemNavigationViewModel : NotifyObject
    {
        #region Private Fields

        private static readonly ILogger Logging = LogManager.GetLogger(typeof(SystemNavigationViewModel));

        private readonly IDevEnvModeProvider _modeProvider;
        private readonly DispatcherTimer _dispatcherTimer;
        private readonly ISystemNavigationService _searchService;
        private bool _isEnabled;
        private NavigationPath[] _searchResults;
        private bool _stopped;
        private readonly ICommand _navigate;
        private string _navigationPath;
        #endregion

        #region Constructors

        public SystemNavigationViewModel(IDevEnvModeProvider modeProvider, ISystemNavigationService service)
        {
            // Set directly on the property, whose setter raises no change notification.
            NavigationPath = string.Empty;
            _modeProvider = modeProvider;
            _modeProvider.ModeChanged += _modeProvider_ModeChanged;

            // The command can run only while the mode is Program; it navigates to whatever
            // NavigationPath holds at that moment.
            _navigate = new RelayCommand(Execute, t1 => _modeProvider.Mode == DevEnvMode.Program);
            _searchService = service;
            // A DispatcherTimer raises Tick on the dispatcher of the thread that created it, here
            // the constructing thread.
            _dispatcherTimer = new DispatcherTimer();
            _dispatcherTimer.Interval = TimeSpan.FromSeconds(45);
            _dispatcherTimer.Tick += OnTick;
            IsEnabled = _modeProvider.Mode == DevEnvMode.Program;
            // Replays the mode handler with the current mode so the timer's running state matches
            // the starting mode without waiting for a real change.
            _modeProvider_ModeChanged(null, new DevEnvModeChangedEventArgs(_modeProvider.Mode, DevEnvMode.Unknown));
        }
        #endregion
        #region Public Properties
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetBackingField(ref _isEnabled, value, nameof(IsEnabled)); }
        }

        public ICommand Navigate
        {
            get { return _navigate; }
        }

        public string NavigationPath
        {
            get { return _navigationPath; }
            set { _navigationPath = value; }
        }

        public NavigationPath[] SearchResults
        {
            get { return _searchResults; }
            set
            {
                _searchResults = value;
                // Notifies bindings of each new result array; it is assigned from
                // GetNavigationPathsAsync.
                OnPropertyChanged(nameof(SearchResults));
            }
        }
        #endregion

        #region Public methods

        #region Search
        public void GetNavigationPaths()
        {
            // Starts the refresh through TaskManager.StartNew, passing a name string with the work
            // item.
            TaskManager.StartNew(GetNavigationPathsAsync, "SystemNavigationViewModel.GetNavigationPathsAsync");
        }
        #endregion 
        #endregion

        #region Private methods
        private void GetNavigationPathsAsync()
        {
            // OrderBy with the identity key uses the default comparer for NavigationPath, and
            // ToArray runs the query before the results are published.
            SearchResults = _searchService.GetNavigationPaths().OrderBy(s => s).ToArray();
            // Dispatcher.FromThread returns null when the current thread has no dispatcher; only
            // when one exists is it shut down.
            var dispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);
            if (dispatcher == null)
            {
                return;
            }
            dispatcher.InvokeShutdown();
        }

        public void Stop()
        {
            _dispatcherTimer.Stop();
            _stopped = true;
        }

        private void Execute(object o)
        {
            _searchService.NavigateTo(NavigationPath, null);
        }

        private void OnTick(object sender, EventArgs e)
        {
            // The mode is checked again on each tick, so a tick that fires after the mode has left
            // Program does no work.
            if (_modeProvider.Mode != DevEnvMode.Program)
            {
                return;
            }
            if (!_stopped)
            {
                GetNavigationPaths();
            }
        }

        /// <summary>
        /// e.Mode is the mode being entered; any other mode disables the box and stops the timer.
        /// </summary>
        private void _modeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            if (e.Mode == DevEnvMode.Program)
            {
                _dispatcherTimer.Start();
                IsEnabled = true;
            }
            else
            {
                IsEnabled = false;
                _dispatcherTimer.Stop();
            }
        }
        #endregion
    }
}
