/*
 * Code-behind for the application's main WPF window, which restores and persists window layout and
 * coordinates application shutdown. When the window loads, it restores the maximized state and may
 * replay a command taken from the process arguments. When the window closes, it first asks about
 * pages with unsaved changes, then saves recent actions and layout and stops the emulator,
 * adapter, locator and action services in turn. A window-message hook lets another process bring
 * this window to the front. Static helpers turn a semicolon-separated folder setting into adapter
 * search paths and kill stray helper processes by name.
 */
namespace Cognex.Explorer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;
    using System.Windows.Interop;
    using Cognex.CogNamer.Client;
    using Cognex.Explorer.Emulators;
    using Cognex.Explorer.Internal;
    using Cognex.Explorer.Utilities;
    using Cognex.Explorer.ViewModels;
    using Cognex.Explorer.Views;
    using Cognex.Explorer.XProcess;
    using Cognex.Explorer.XProcess.TargetManagement;
    using Cognex.Themes.Controls;
    using NLog;

    /// <summary>
    /// Interaction logic for MainWindow.xaml.
    /// </summary>
    public partial class MainWindow : ExplorerMainWindow, IMainWindow
    {
        /// <summary>
        /// Logger object.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private readonly AppActionHost _actionHost;
        private readonly XProcAdapterServices _adapterServices;
        private readonly XProcSystemLocator _locator;
        private readonly HomeViewModel _homeViewModel;
        private readonly XProcTargetManagement _targetManagement;
        private readonly SettingsStore _store;
        private readonly HelpManager _helpManager;
        private readonly EmulatorManager _emulatorManager;
        private readonly IntPtr _windowHandle;
        private readonly ICommand _openHelp;

        public IntPtr WindowHandle
        {
            get { return _windowHandle; }
        }

        internal AppContentViewModel AppViewModel
        {
            get { return DataContext as AppContentViewModel; }
            set { DataContext = value; }
        }

        public ICommand OpenHelp { get => _openHelp; }

        /// <summary>
        /// Bring main window to front and make it visible.
        /// </summary>
        public void BringToFront()
        {
            // BringToFront may be called from any thread, so off the UI thread it re-queues itself
            // on the dispatcher and returns at once.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(BringToFront));
                return;
            }

            // Temporarily change _topmost to be true to
            // ensure that the window is brought to front.
            bool originalValue = Topmost;

            // A minimized window is restored to Normal, and a maximized or normal window keeps its
            // state.
            WindowState = WindowState != WindowState.Minimized ? WindowState : WindowState.Normal;
            // Setting Topmost to true and then back to its saved value raises the window above
            // others without leaving it pinned on top.
            Topmost = true;
            Topmost = originalValue;
        }

        /// <inheritdoc />
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The hook needs the native window handle, which exists only after the source is
            // initialized, so it is attached here.
            if (PresentationSource.FromVisual(this) is HwndSource source)
            {
                source.AddHook(HwndSourceHook);
            }
        }

        /// <summary>
        /// When the custom show-me message arrives, the window is brought to the front.
        /// </summary>
        private IntPtr HwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == Win32.WM_SHOWME)
            {
                BringToFront();
            }

            // Returning zero without setting handled lets the message continue to default
            // processing.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Closing handler, in which the unsaved-changes check must come first so that a cancelled
        /// close leaves every service running.
        /// </summary>
        private void AppCanClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var unsaved = AppViewModel.ContentPages.Where(p => p.HasChanges).ToArray();

            if (unsaved.Any())
            {
                // A false result from the dialog cancels the close, and none of the save or stop
                // steps below run.
                if (!UnsavedChangesView.ShowUnsavedChanges(unsaved))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Recent actions and layout are saved before the services are stopped.
            _store.SaveRecentActions(_actionHost.RecentActions);
            SaveWindowSettings();
            _emulatorManager.StopEmulators();
            _adapterServices.Stop();
            _locator.Stop();
            // The value returned by Stop is discarded, so closing goes on at once.
            _ = _actionHost.Stop();
        }

        private void BaseViewLoaded(object sender, RoutedEventArgs e)
        {
            WindowState = Properties.Settings.Default.IsMaximized ? WindowState.Maximized : WindowState.Normal;

            // The open.file setting "none" turns off command-line handling; any other value, or no
            // setting, lets it run.
            var fileToOpen = System.Configuration.ConfigurationManager.AppSettings.Get("open.file");
            if (fileToOpen == "none")
            {
                return;
            }

            // The raw process arguments, including the executable path, are handed to the invoker
            // together with the target management and action host it acts through.
            var invoker = new CommandLineInvoker(Environment.GetCommandLineArgs(), _targetManagement, _actionHost);

            if (invoker.HasCommandToInvoke)
            {
                invoker.TryExecute();
            }
        }

        private void SaveWindowSettings()
        {
            // IsMaximized is the value BaseViewLoaded reads on the next start.
            Properties.Settings.Default.IsMaximized = WindowState == WindowState.Maximized;
            Properties.Settings.Default.WindowLeft = this.Left;
            Properties.Settings.Default.WindowTop =  this.Top;
            // ActualWidth and ActualHeight record the rendered size rather than any requested
            // size.
            Properties.Settings.Default.WindowWidth = ActualWidth;
            Properties.Settings.Default.WindowHeight = ActualHeight;
            Properties.Settings.Default.HomeViewDivider = _homeViewModel.DividerPosition;

            // Nothing assigned above persists until Save is called.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Maps each entry of a semicolon-separated list to a folder, e.g. "%APPDATA%;.;C:\Extra"
        /// with subFolder "Adapters\" gives the Cognex\Adapters\ folder under the roaming AppData
        /// folder, then Adapters\ under the current directory, then C:\Extra unchanged.
        /// </summary>
        private static string[] ParseAdapterFolders(string folders, string subFolder)
        {
            var list = new List<string>();

            foreach (var folder in folders.Split(';'))
            {
                // The %APPDATA% token is matched only as a whole entry and always maps to
                // Cognex\Adapters\, ignoring subFolder.
                if (folder == "%APPDATA%")
                {
                    list.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Cognex\Adapters\"));
                    continue;
                }

                // "." is resolved against the current working directory, not the executable's
                // folder.
                if (folder == ".")
                {
                    list.Add(Path.Combine(Environment.CurrentDirectory, subFolder));
                    continue;
                }

                list.Add(folder);
            }

            return list.ToArray();
        }

        private static string[] DEFAULT_ADAPTER_FOLDERS()
        {
            // Falls back to "." so a null App.AdapterFolder gives the Adapters\ folder under the
            // current directory.
            return ParseAdapterFolders(App.AdapterFolder ?? ".", @"Adapters\");
        }

        private static string[] ADAPTER_FOLDERS_CONFIG()
        {
            // Falls back to "." when adapters.dir is absent from the application settings.
            return ParseAdapterFolders(System.Configuration.ConfigurationManager.AppSettings["adapters.dir"] ?? ".", @"Adapters\");
        }

        private void OpenHelpExecuted(object parameter)
        {
            _helpManager.OpenDefault();
        }

        /// <summary>
        /// Kills every running process named "emulator" or "CVAlignment", whoever started it.
        /// </summary>
        private static void ShutdownProcesses()
        {
            foreach (var p in Process.GetProcessesByName("emulator"))
            {
                try
                {
                    p.Kill();
                }
                // catch the rare exception where the process is no longer accessible or running. That is generally due to a race condition
                catch(Win32Exception)
                {
                    // do nothing
                }
            }

            foreach (var p in Process.GetProcessesByName("CVAlignment"))
            {
                try
                {
                    p.Kill();
                }
                // catch the rare exception where the process is no longer accessible or running. That is generally due to a race condition
                catch (Win32Exception)
                {
                    // do nothing
                }
            }
        }
    }
}
