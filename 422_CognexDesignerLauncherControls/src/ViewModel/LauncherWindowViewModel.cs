/*
 * Runs the launcher window. It builds four tabs (recent, a hidden wait tab, samples and tools),
 * keeps track of the selected one, and turns each tab's start request into a designer launch. A
 * start request records its path, cdp and profile on the recent tab and moves itself onto the UI
 * dispatcher. For samples, it first copies the project to a fresh folder under the default project
 * folder, then switches to the wait tab. If a process named AspireCDPTool is already running, the
 * wait tab is given a handler that closes it, and the new designer starts after it exits.
 * Otherwise the designer starts at once. Most paths end by raising CloseRequest so the host can
 * close the window.
 */
using Cognex.Designer.Launcher.Controls.Helpers;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class LauncherWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds every tab in the order it was added, including ones that are not visible.
        /// </summary>
        private readonly ObservableCollection<LauncherViewViewModel> _Tabs;
        private readonly ImageSource _Icon;
        private readonly string _Version;
        private RelayCommand _CloseCommand;
        private bool _EnableEditPlugins = false;
        private bool _EnableFullLogging = false;
        private bool _IsClosing = false;

        private bool _IsDebug = false;
        /// <summary>
        /// Set only by InitializeLauncher; while false, StartDesigner skips launching and queues a
        /// close instead.
        /// </summary>
        private bool _CanStartDesigner = false;
        private RecentTabViewModel _RecentTabViewModel;
        private SampleTabViewModel _SampleTabViewModel;
        private RelayCommand<LauncherViewViewModel> _SelectionClicked;
        private LauncherViewViewModel _SelectedTab;
        private ToolsListViewModel _ToolsListTab;

        private WaitToCloseViewModel _WaitToCloseViewModel;

        public event EventHandler CloseRequest;

        public Dispatcher UiDispatcher { get; protected set; }
        public IEnumerable<LauncherViewViewModel> AvailableTabs
        {
            get
            {
                // A deferred query, so each enumeration reads the current IsVisible flags; the
                // wait tab, created invisible, is left out until something makes it visible.
                return _Tabs.Where(t => t.IsVisible);
            }
        }

        public LauncherViewViewModel SelectedTab
        {
            get
            {
                return _SelectedTab;
            }
            set
            {
                // Clears IsSelected on every tab before flagging the new one, so at most one tab
                // is marked selected; assigning null leaves none selected.
                foreach (LauncherViewViewModel lvvm in _Tabs)
                {
                    lvvm.IsSelected = false;
                }

                _SelectedTab = value;

                if (_SelectedTab != null)
                {
                    _SelectedTab.IsSelected = true;
                }

                OnPropertyChanged("SelectedTab");
            }
        }

        public ToolsListViewModel ToolsListTab
        {
            get
            {
                return _ToolsListTab;
            }
            set
            {
                _ToolsListTab = value;
                OnPropertyChanged("ToolsListTab");
            }
        }

        public SampleTabViewModel SampleTabViewModel
        {
            get
            {
                return _SampleTabViewModel;
            }
            set
            {
                _SampleTabViewModel = value;
                OnPropertyChanged("SampleTabViewModel");
            }
        }

        public RecentTabViewModel RecentTabViewModel
        {
            get
            {
                return _RecentTabViewModel;
            }
            set
            {
                _RecentTabViewModel = value;
                OnPropertyChanged("RecentTabViewModel");
            }
        }

        public WaitToCloseViewModel WaitToCloseViewModel
        {
            get
            {
                return _WaitToCloseViewModel;
            }
            set
            {
                this._WaitToCloseViewModel = value;
                OnPropertyChanged("WaitToCloseViewModel");
            }
        }

        public bool EnableEditPlugins
        {
            get
            {
                return this._EnableEditPlugins;
            }
            set
            {
                this._EnableEditPlugins = value;
                this.OnPropertyChanged("EnableEditPlugins");
            }
        }

        public bool IsClosing
        {
            get
            {
                return this._IsClosing;
            }
            set
            {
                this._IsClosing = value;
                this.OnPropertyChanged("IsClosing");
            }
        }

        #region Properties
        public bool EnableFullLogging
        {
            get
            {
                return _EnableFullLogging;
            }
            set
            {
                this._EnableFullLogging = value;
                this.OnPropertyChanged("EnableFullLogging");
            }
        }

        public RelayCommand CloseCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings always get the same
                // command instance.
                return this._CloseCommand ?? (this._CloseCommand = new RelayCommand(this.CloseCommandExecute));
            }
        }

        public string Version
        {
            get
            {
                return this._Version;
            }
        }

        public ImageSource Icon
        {
            get
            {
                return this._Icon;
            }
        }
        public RelayCommand<LauncherViewViewModel> SelectionClicked
        {
            get
            {
                // Lazily created like CloseCommand; clicking a tab passes that tab as the
                // parameter, which becomes SelectedTab.
                return this._SelectionClicked ?? (this._SelectionClicked =
                    new RelayCommand<LauncherViewViewModel>(SelectionClickedExec));
            }
        }
        public bool IsDebug
        {
            get
            {
               return _IsDebug; 
            }
            set
            {
                _IsDebug = value;
                OnPropertyChanged("IsDebug");
            }
        }

        #endregion
#region Constructors

/// <summary>
/// Creates the tabs and routes the start requests from recent, samples and tools into
/// StartDesigner. Only the samples handler passes forceStart true, so a sample is copied before it
/// opens instead of opening in place. Full logging comes from this view model's EnableFullLogging,
/// not from the event args.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public LauncherWindowViewModel (System.Windows.Threading.Dispatcher dispatcher) {
    _Tabs =  new ObservableCollection<LauncherViewViewModel>();
    _Icon = Cognex.Designer.Launcher.Controls.Images.AppIcon;
    _Version = string.Format("v{0} ", Cognex.Designer.Utils.AppUtil.ProductVersion);
    UiDispatcher = dispatcher;

    //Recent projects
    RecentTabViewModel = new RecentTabViewModel{Caption = "RECENT"};
    // RECENT is the only tab created with IsSelected true, so the First call at the end of the
    // constructor picks it; if no tab were flagged, First would throw.
    RecentTabViewModel.IsSelected = true;
    this.RecentTabViewModel.StartDesignerRequested += ((object s, StartDesignerProjectRequestEventArgs e) =>
    {
        StartDesigner(e.ProjectPath, e.CdpToLoad, e.Profile, EnableFullLogging, e.EnableEditProjectPlugin, false);
    });

    // wait
    WaitToCloseViewModel = new WaitToCloseViewModel{Caption = "WAIT", IsSelected = false, IsVisible = false, UiDispatcher = this.UiDispatcher};

    //Samples
    SampleTabViewModel = new SampleTabViewModel{Caption = "SAMPLES"};
    SampleTabViewModel.IsSelected = false;
    this.SampleTabViewModel.StartDesignerRequested += ((object s, StartDesignerProjectRequestEventArgs e) =>
    {
        StartDesigner(e.ProjectPath, e.CdpToLoad, e.Profile, EnableFullLogging, e.EnableEditProjectPlugin, true);
    });

    //Tools
    ToolsListTab = new ToolsListViewModel { Caption = "TOOLS", IsSelected = false };

    ToolsListTab.StartDesignerRequested += ((object s, StartDesignerProjectRequestEventArgs e) =>
    {
        StartDesigner(e.ProjectPath, e.CdpToLoad, e.Profile, EnableFullLogging, e.EnableEditProjectPlugin, false);
    });

    // The insertion order here sets the order in which AvailableTabs lists the tabs.
    _Tabs.Add(this.RecentTabViewModel);
    _Tabs.Add(this.WaitToCloseViewModel);
    _Tabs.Add(this.SampleTabViewModel);
    _Tabs.Add(ToolsListTab);

    // Goes through the setter so the other tabs' flags are cleared and the SelectedTab change is
    // announced.
    SelectedTab = _Tabs.First(c => c.IsSelected);
}


        #endregion

        /// <summary>
        /// The launcher takes no model; this override does nothing.
        /// </summary>
        public override void SetModel(object model)
        {
        }

        protected virtual void OnCloseRequest()
        {
            // Copies the delegate to a local so a handler removed between the null check and the
            // call cannot leave it null.
            var handler = CloseRequest;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        // Call to close the launcher
        private void Close()
        {
            this.OnCloseRequest();
        }

        #region Methods

        private void SelectionClickedExec(LauncherViewViewModel tab)
        {
            this.SelectedTab = tab;
        }

        private void CloseCommandExecute(object p)
        {
            Close();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Decides whether launches are allowed and may start one from the startup values held by
        /// Utilities. When the app was not started through the launcher, launching stays disabled
        /// and nothing else happens. A plugin configuration request with a cdp takes precedence
        /// over a project path. Neither of those checks for a running designer here, because
        /// LaunchDesigner deals with an existing process.
        /// </summary>
        internal void InitializeLauncher()
        {
            if (!Utilities.StartedUsingLauncher)
            {
                _CanStartDesigner = false;
                return;
            }

            _CanStartDesigner = true;

            if (Utilities.EditPluginConfig && !string.IsNullOrEmpty(Utilities.CdpToLoad))
            {
                // Full logging is off for launches made at startup; the fifth argument opens the
                // cdp for plugin editing.
                StartDesigner(Utilities.ProjectPath, Utilities.CdpToLoad, Utilities.Profile, false, true, false);
                return;
            }

            if (!string.IsNullOrWhiteSpace(Utilities.ProjectPath))
            {
                StartDesigner(Utilities.ProjectPath, Utilities.CdpToLoad, Utilities.Profile, false, false, false);
                return;
            }

            // Only reached when nothing was requested at startup; a designer that is already
            // running makes this launcher redundant.
            Process process = Process.GetProcesses().FirstOrDefault(c => c.ProcessName.Equals("AspireCDPTool"));

            if (process == null)
            {
                _CanStartDesigner = true;
                return;
            }

            MessageBoxHelper.ShowError("A designer is already running.", "Designer");

            // Brings the existing designer's main window forward before raising CloseRequest.
            Cognex.Designer.UI.Utils.WindowHelper.SetWindowToForeground(process.MainWindowHandle);

            Close();
        }

        private void StartDesigner(string projectPath, string cdpToLoad, string profile, bool enableFullLogging, bool enableEditPlugins = false, bool forceStart = false)
        {
            Action handler;

            // Makes sure the folder that sample copies and new projects go into exists before
            // anything is launched.
            if (!Directory.Exists(Utilities.DefaultProjectFolder))
            {
                Directory.CreateDirectory(Utilities.DefaultProjectFolder);
            }

            // These are assigned before the dispatcher check, so on a background thread they are
            // set once there and again when the call is re-run on the UI thread.
            this.RecentTabViewModel.ProjectPath = projectPath;
            this.RecentTabViewModel.CdpToLoad = cdpToLoad;
            this.RecentTabViewModel.Profile = profile;
            this.EnableFullLogging = enableFullLogging;
            this.EnableEditPlugins = enableEditPlugins;

            if (!this.UiDispatcher.CheckAccess())
            {
                handler = () => StartDesigner(projectPath, cdpToLoad, profile, enableFullLogging, enableEditPlugins, false);
                // Invoke blocks until the UI thread has finished the re-run call; the background
                // call then returns without doing anything more.
                this.UiDispatcher.Invoke(handler);

                return;
            }

            if (forceStart)
            {
                // Replaces the sample's own path with a new copy, and points the recent tab at the
                // copy so later steps use it.
                projectPath = GetProposedProjectPath(projectPath);
                this.RecentTabViewModel.ProjectPath = projectPath;
            }

            // A launch needs permission from InitializeLauncher and at least a project path or a
            // cdp; otherwise the launcher closes through a queued Close.
            if (_CanStartDesigner && (!string.IsNullOrEmpty(projectPath) || !string.IsNullOrEmpty(cdpToLoad)))
            {
                this.SelectedTab = this.WaitToCloseViewModel;

                // Pumps pending UI work so the wait tab is drawn before the process search and
                // launch that follow.
                WpfApplication.DoEvents();

                LaunchDesigner(projectPath, cdpToLoad, profile, enableFullLogging, enableEditPlugins);
                return;
            }

            CloseAsync();
        }

        /// <summary>
        /// Picks the first free folder name under the default project folder and copies the project
        /// there. For example, if Sample and Sample_1 already exist there, count goes to 2 and the
        /// result is DefaultProjectFolder\Sample_2.
        /// </summary>
        private string GetProposedProjectPath(string projectPath)
        {
            var originalPath = new DirectoryInfo(projectPath);
            var folderName = originalPath.Name;
            var proposedPath = Path.Combine(Utilities.DefaultProjectFolder, folderName);
            var projectName = folderName;
            var count = 0;

            // Try to create a valid path that doesn't already exist for the new project location
            while (Directory.Exists(proposedPath))
            {
                count += 1;
                projectName = folderName + "_" + count;
                proposedPath = Path.Combine(Utilities.DefaultProjectFolder, projectName);
            }

            CopyClassDefinitionProject(originalPath, proposedPath, projectName);

            return proposedPath;
        }

        /// <summary>
        /// Copies files and subfolders recursively into the destination. The file named after the
        /// source folder plus .cdp is renamed to projectName.cdp; for example, Sample\Sample.cdp
        /// becomes Sample_2\Sample_2.cdp. In each subfolder the rename only matches a cdp named
        /// after that subfolder.
        /// </summary>
        private void CopyClassDefinitionProject(DirectoryInfo source, string destinationPath, string projectName)
        {
            if (!Directory.Exists(destinationPath))
            {
                Directory.CreateDirectory(destinationPath);
            }

            foreach (FileInfo file in source.GetFiles())
            {
                if (file.Name == source.Name + ".cdp")
                {
                    file.CopyTo(Path.Combine(destinationPath, projectName + ".cdp"));
                }
                else
                {
                    file.CopyTo(Path.Combine(destinationPath, file.Name));
                }
            }

            foreach (DirectoryInfo subDirectory in source.GetDirectories())
            {
                CopyClassDefinitionProject(subDirectory, Path.Combine(destinationPath, subDirectory.Name), projectName);
            }
        }

        private void LaunchDesigner(string projectPath, string cdpToLoad, string profile, bool enableFullLogging, bool enableEditPlugins = false)
        {
            // Sets the field without a change notification; the exit and error handlers below read
            // this field when they run, not the parameter.
            _EnableFullLogging = enableFullLogging;

            this.WaitToCloseViewModel.IsWheelVisible = true;
            this.WaitToCloseViewModel.IsLoadTextVisible = true;

            // A plugin-configuration request with a cdp needs no project path, so it is checked
            // before the empty-path case.
            if (enableEditPlugins && !string.IsNullOrEmpty(cdpToLoad))
            {
                this.WaitToCloseViewModel.LoadText = "Opening plugin configuration...";
            }
            else if (string.IsNullOrEmpty(projectPath))
            {
                // With no project path and no plugin editing, the wheel and text are hidden and
                // nothing is launched or closed, so the wait tab stays on screen.
                this.WaitToCloseViewModel.IsWheelVisible = false;
                this.WaitToCloseViewModel.IsLoadTextVisible = false;
                return;
            }
            else if (!string.IsNullOrEmpty(cdpToLoad) && cdpToLoad.Equals("Default"))
            {
                this.WaitToCloseViewModel.LoadText = string.Format("Opening {0}...", projectPath);
                // Projects opened with the Default cdp are always added to the recent list.
                Utilities.AddToRecentProjectList(projectPath);
            }
            else
            {
                this.WaitToCloseViewModel.LoadText = string.Format("Loading {0}...", projectPath);

                // Projects that sit directly in the default sample folder are kept out of the
                // recent list.
                if (Directory.GetParent(projectPath).FullName != Utilities.DefaultSampleFolder)
                {
                    Utilities.AddToRecentProjectList(projectPath);
                }
            }

            Process runningDesigner = Process.GetProcesses().FirstOrDefault(c => c.ProcessName.Equals("AspireCDPTool"));

            // A process that is found but has already exited is treated the same as none.
            if (runningDesigner == null || runningDesigner.HasExited)
            {
                StartDesignerProcess(projectPath, cdpToLoad, profile, enableFullLogging, enableEditPlugins);
                return;
            }

            try
            {
                // The wait tab takes over the handler; StartClose begins shutting the old designer
                // down, and its exit event starts the new one.
                var processHandler = new ProcessHandler(runningDesigner, 10, 10);
                this.WaitToCloseViewModel.ProcessToClose = processHandler;

                processHandler.ProcessExited += (object s, EventArgs e) =>
                {
                    // Waits half a second after the old process exits before starting the new
                    // designer. StartDesignerProcess moves itself to the UI thread if this event
                    // arrives on another thread.
                    Thread.Sleep(500);
                    StartDesignerProcess(projectPath, cdpToLoad, profile, _EnableFullLogging, enableEditPlugins);
                };

                this.WaitToCloseViewModel.StartClose();
            }
            catch (InvalidOperationException)
            {
                // If setting up the close fails with InvalidOperationException, the new designer
                // is started without waiting for the old one.
                StartDesignerProcess(projectPath, cdpToLoad, profile, _EnableFullLogging, enableEditPlugins);
            }
        }

        /// <summary>
        /// The final step of every launch: it moves itself onto the UI thread, switches the wait
        /// tab to its starting state, and pumps UI work so the text is shown. It then hands off to
        /// Utilities.StartDesigner and raises CloseRequest.
        /// </summary>
        private void StartDesignerProcess(string pathSelected, string cdpToLoad, string profile, bool enableFullLogging, bool enableEditProjectPlugins = false)
        {
            Action handler;

            if (!this.UiDispatcher.CheckAccess())
            {
                handler = () => StartDesignerProcess(pathSelected, cdpToLoad, profile, enableFullLogging, enableEditProjectPlugins);
                this.UiDispatcher.Invoke(handler);

                return;
            }

            this.WaitToCloseViewModel.IsImageHostVisible = false;
            this.WaitToCloseViewModel.IsWheelVisible = true;
            this.WaitToCloseViewModel.IsLoadTextVisible = true;
            this.WaitToCloseViewModel.TitleText = "Starting designer";

            WpfApplication.DoEvents();

            Utilities.StartDesigner(pathSelected, cdpToLoad, profile, enableFullLogging, enableEditProjectPlugins);

            Close();
        }

        private void CloseAsync()
        {
            // BeginInvoke queues Close and returns at once, so CloseRequest is raised later on the
            // UI thread, after the current call has finished.
            this.UiDispatcher.BeginInvoke(new Action(Close), new object[0]);
        }

        #endregion Private Members
    }
}
