/*
 * Hosts the sensor configuration UI: it builds the sensor, viewer, calibration, filter and
 * context-help view models and hands them to the child views and toolbar defined in its markup.
 * InitTunaApis is the entry point that wires everything, and it must run before Dispose or any
 * handler that touches SensorViewModel, ContextHelp or FieldCalibrationViewModel. Every view model
 * made through Connect lands on a stack that Dispose unwinds in reverse order, after cancelling
 * the shared token and detaching the views. Help links reach controls through the highlight
 * registrations, Makevisible switches to the matching tab or grab mode, and
 * GetElementRectToHighlight supplies the tab rectangles for the overlay.
 */
using Cognex.Tuna.Control.Acquisition;
using Cognex.Tuna.Control.Calibration;
using Cognex.Tuna.Control.Guide;
using Cognex.Tuna.Control.Help;
using Cognex.Tuna.Control.Viewer;
using Cognex.Tuna.Control.Viewer3D;
using Cognex.Tuna.Control.Warnings;
using Cognex.Tuna.Control.acquisition;
using Cognex.Tuna.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Tako;
using Cognex.Tuna.Control.Settings;
using Cognex.Tuna.Control.Summary;
using OxyPlot.Series;


namespace Cognex.Tuna.Control
{
    /// <summary>
    /// Main control for the DS2000
    /// </summary>
    public partial class TunaControl : UserControl, INotifyPropertyChanged, IGuideSectionReferenceContainer, IHighlightControlProvider, IDisposable
    {

        /// <summary>
        /// Disposables are popped last-in first-out, so a view model built on top of another (for
        /// example the 3D viewer on top of the sensor view model) is disposed before the one it
        /// depends on.
        /// </summary>
        private Stack<IDisposable> disposables = new Stack<IDisposable>();
        /// <summary>
        /// Create a given disposable instance and add it to our dispable stack so it gets disposed when "this" TunaControl is disposed 
        /// </summary>
        /// <typeparam name="T">Connect</typeparam>
        /// <param name="item">The disposable to instance i.e. new #(...) the function is written to save a line of code and is just a preAllocation function basically</param>
        private T Connect<T>(T item) where T : IDisposable
        {
            // Only the stack holds this reference for disposal; objects created without Connect,
            // such as the SummaryViewModel, are not disposed by Dispose.
            disposables.Push(item);
            return item;
        }
        /// <summary>
        /// Values match the tab positions used by SectionIndex; 2 (Calibration) and 4 (Filters)
        /// have no member, so Makevisible uses those literals directly.
        /// </summary>
        private enum TabKind
        {
            Triggers = 0,
            Sensor = 1,
            PointCloud = 3
        }

        private ContextHelp ContextHelp;

        /// <summary>
        /// Its token is handed to the sensor view model, and Dispose cancels it before anything
        /// else is torn down.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Set only at the very end of Dispose, so a Dispose that throws partway can be entered
        /// again.
        /// </summary>
        private bool Disposed = false;
        private HighlightManager HighlightManager;

        /// <summary>
        /// TunaControl Constructor
        /// </summary>
        public TunaControl()
        {
            InitializeComponent();
            Profile = new ProfileModel();
        }

        /// <summary>
        /// Initialize all internal APIs and view models and hand them to the child views
        /// </summary>
        /// <param name="sensorApi">API from common for a DS2000</param>
        /// <param name="dialogApi">API from common for a dialog box</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public void InitTunaApis(ISensorApiDS2000 sensorApi, IDialogApi dialogApi)
        {
            // Guards against a second call: once a sensor view model exists, calling again throws
            // instead of rebuilding and leaking the first set of view models.
            if (SensorViewModel is not null)
            {
                throw new Exception("DS2000 Viewmodel is null");
            }

            // Created first because the sensor view model takes it as a constructor argument.
            ContextHelpViewModel = new ContextHelpViewModel(sensorApi);

            // Passes whatever ToolBar.WarningsViewModel holds at this moment; in this class
            // InitializeWarningsModelHandling is what assigns it.
            SensorViewModel = Connect(new DS2000SensorViewModel(_cancellationTokenSource.Token, sensorApi, dialogApi, ContextHelpViewModel,
                                                            ToolBar.WarningsViewModel, Dispatcher, HighlightManager));

            ViewerViewModel = Connect(new Viewer2DViewModelDS2000Raw(SensorViewModel));

            // Subscribed before the remaining view models are built, so Profile and SectionIndex
            // changes raised from here on reach OnSensorVMPropertyChanged.
            SensorViewModel.PropertyChanged += OnSensorVMPropertyChanged;

            FieldCalibrationViewModel = Connect(new FieldCalibrationViewModel(SensorViewModel));

            // The 3D view model needs both the sensor and field calibration view models, so it
            // must come after both of them.
            Viewer3DViewModel = Connect(new Viewer3DDS2000ViewModel(SensorViewModel, FieldCalibrationViewModel, Viewer3D.Tako.Scene));

            FilterSettingsViewModel = Connect(new FilterSettingsViewModel(SensorViewModel));

            this.Viewer3D.ViewModel = Viewer3DViewModel;

            this.TriggerSettingsViewCtrl.ViewModel = SensorViewModel;
            this.SensorSettingsViewCtrl.ViewModel = SensorViewModel;
            this.PointCloudSettingsViewCtrl.ViewModel = SensorViewModel;
            this.FilterSettingsViewCtrl.ViewModel = FilterSettingsViewModel;
            this.ToolBar.ViewModel = SensorViewModel;
            this.FieldCorrectionViewCtrl.ViewModel = FieldCalibrationViewModel;

            this.Viewer2D.ViewModel = ViewerViewModel;

            // Has to run after InitializeComponent, since it digs into the applied tab control
            // template for the help view.
            ContextHelp = CreateContextHelp();
            ContextHelp.ViewModel = ContextHelpViewModel;

            // Not passed through Connect, so this view model is only detached in Dispose, never
            // disposed.
            this.Summary.ViewModel = new SummaryViewModel(SensorViewModel, FieldCalibrationViewModel, ToolBar.WarningsViewModel);

            // Binds the markup to this control itself, so bindings resolve against properties such
            // as Profile, TabContentVisibility and SectionIndex.
            DataContext = this;
        }

        /// <summary>
        /// Look up the context help inside the main tab control template and hook up its release guide button
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ContextHelp CreateContextHelp()
        {
            // ApplyTemplate forces the template's visual tree to exist; without it FindName on the
            // template returns null before the control is first shown.
            MainTabControl.ApplyTemplate();
            var helpPresenter = MainTabControl.Template.FindName("HelpPresenter", MainTabControl) as ContentPresenter;
            helpPresenter.ApplyTemplate();

            // The "as" casts yield null when a name is missing or of another type, so a renamed
            // template part surfaces here as a NullReferenceException.
            var releaseGuideButton = helpPresenter.ContentTemplate.FindName("ReleaseGuideButton", helpPresenter) as Button;
            releaseGuideButton.Click += ReleaseGuide_Clicked;

            return helpPresenter.ContentTemplate.FindName("ContextHelpView", helpPresenter) as ContextHelp;
        }

        /// <summary>
        /// Implement IDisposable so all "owned" things are cleaned up
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void Dispose()
        {
            if (Disposed)
                return;

            // Cancelling first signals in-flight sensor work to stop before its view models are
            // detached and disposed.
            _cancellationTokenSource.Cancel();

            // Fire-and-forget: Dispose does not wait for the reference removal, and any exception
            // it throws is swallowed. ToList takes a snapshot so the removal does not enumerate a
            // collection it is changing.
            Task.Run(async () =>
            {
                try
                {
                    await FieldCalibrationViewModel.RemoveAllRefs(FieldCalibrationViewModel.FrustumScans.ToList());
                }
                catch
                {
                }
            });

            // Views are detached before their view models are disposed, so bindings let go of
            // objects that are about to be torn down.
            TriggerSettingsViewCtrl.ViewModel = null;
            SensorSettingsViewCtrl.ViewModel = null;
            PointCloudSettingsViewCtrl.ViewModel = null;
            ToolBar.ViewModel = null;
            FieldCorrectionViewCtrl.ViewModel = null;
            FilterSettingsViewCtrl.ViewModel = null;

            Viewer2D.ViewModel = null;
            // Dereferences ContextHelp unconditionally, so calling Dispose before InitTunaApis
            // throws here.
            ContextHelp.ViewModel = null;
            ContextHelp = null;
            Summary.ViewModel = null;

            // Unwinds the Connect stack: filter settings, 3D viewer, field calibration, 2D viewer
            // and finally the sensor view model, plus the warnings view model underneath if it was
            // connected earlier.
            while (disposables.Count > 0)
                disposables.Pop().Dispose();

            // The viewer controls themselves are disposed only after the view models feeding them
            // are gone.
            Viewer2D.Dispose();

            this.Viewer3D.Dispose();

            Disposed = true;
        }


        private ProfileModel _profile;
        /// <summary>
        /// Gets or sets the profile model.
        /// </summary>
        public ProfileModel Profile
        {
            get => _profile;
            set
            {
                // Raises PropertyChanged on every set, even when the same instance is assigned
                // again.
                _profile = value;
                OnPropertyChanged(nameof(Profile));
            }
        }

        #region TabContent Visibility

        /// <summary>
        /// If the bottom content area is showing
        /// </summary>
        private bool _isTabContentVisible;
        public bool TabContentVisibility
        {
            get => _isTabContentVisible;
            set
            {
                // Unlike Profile and SectionIndex, only a real change raises PropertyChanged, so
                // repeated toggles to the same value stay silent.
                if (this._isTabContentVisible != value)
                {
                    this._isTabContentVisible = value;
                    OnPropertyChanged(nameof(TabContentVisibility));
                }
            }
        }
        #endregion


        #region SensorviewModel


        /// <summary>
        /// Raised when a property of this control changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation. Callers here pass
        /// the name explicitly instead of relying on CallerMemberName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler toInv = PropertyChanged;
            if (toInv is null)
                return;
            toInv.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gives the 1D display an OxyPlot-based renderer for drawing profiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void CreateDs2000_1DControl()
        {
            this.Disp1D.ProfileRenderer = new OxyPlotAdapter();
        }

        /// <summary>
        /// Builds the warnings model and view model on this control's dispatcher and hands them to
        /// the toolbar; the view model is connected, so Dispose disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void InitializeWarningsModelHandling()
        {
            WarningsModel warningsModel = new WarningsModel();

            WarningsViewModel warningsViewModel = Connect(new WarningsViewModel(warningsModel, this.Dispatcher));
            ToolBar.WarningsViewModel = warningsViewModel;
        }

        /// <summary>
        /// Create the highlight manager that will control highlighting the appropriate controls page by manipulating the controls locally registred at load
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetupHighlightManager(HighlightManager manager)
        {
            // Each chain opens a section and registers named highlight targets under it; section
            // names match the strings handled by Makevisible and GetElementRectToHighlight.
            manager.AddSection("Toolbox", ToolBar).AddHighlight("Toolbox_Item1", ToolBar)
                               .AddHighlight("Toolbox_Item2", ToolBar)
                               .AddHighlight("Toolbox_Item3", ToolBar)
                               .AddHighlight("Toolbox_Item4", ToolBar);

            // Tab-level targets are registered against this control, so their rectangles come from
            // GetElementRectToHighlight.
            manager.AddSection("Tabs", this).AddHighlight("Triggers", this)
                               .AddHighlight("Sensor", this)
                               .AddHighlight("Calibration", this)
                               .AddHighlight("PointCloud", this)
                               .AddHighlight("Filters", this);

            // "CorrectionApply_Checkbox" is registered under several sections, each time against a
            // different control.
            manager.AddSection("Sensor", this).AddHighlight("Sensor_Item1", SensorSettingsViewCtrl)
                               .AddHighlight("Sensor_Item2", SensorSettingsViewCtrl)
                               .AddHighlight("Sensor_Item3", SensorSettingsViewCtrl)
                               .AddHighlight("CorrectionApply_Checkbox", SensorSettingsViewCtrl)
                               .AddHighlight("Sensor_Item5", SensorSettingsViewCtrl)
                               .AddHighlight("Sensor_Item6", SensorSettingsViewCtrl);

            manager.AddSection("Calibration", this).AddHighlight("CorrectionApply_Checkbox", FieldCorrectionViewCtrl)
                               .AddHighlight("Frustum_Group", FieldCorrectionViewCtrl)
                               .AddHighlight("ExportFile_Group", FieldCorrectionViewCtrl)
                               .AddHighlight("Calibrate_Group", FieldCorrectionViewCtrl)
                               .AddHighlight("Diagnostics_Group", FieldCorrectionViewCtrl)
                               .AddHighlight("CorrectionFile_Group", FieldCorrectionViewCtrl)
                               .AddHighlight("Calibration_Item7", FieldCorrectionViewCtrl)
                               .AddHighlight("Shared_Item", FieldCorrectionViewCtrl);

            manager.AddSection("PointCloud", this).AddHighlight("Invalids_Groupbox", PointCloudSettingsViewCtrl)
                               .AddHighlight("Hole_Groupbox", PointCloudSettingsViewCtrl)
                               .AddHighlight("Spot_Groupbox", PointCloudSettingsViewCtrl);

            manager.AddSection("Filters", this).AddHighlight("Intensity_Groupbox", FilterSettingsViewCtrl)
                               .AddHighlight("Spike_Groupbox", FilterSettingsViewCtrl)
                               .AddHighlight("Median_Groupbox", FilterSettingsViewCtrl)
                               .AddHighlight("SubsampleFilterSection", FilterSettingsViewCtrl)
                               .AddHighlight("LaserExclusionFilters", FilterSettingsViewCtrl);

            manager.AddSection("Triggers", this).AddHighlight("Sensor", TriggerSettingsViewCtrl)
                               .AddHighlight("Shared_Item", TriggerSettingsViewCtrl)
                               .AddHighlight("Radio_Internal", TriggerSettingsViewCtrl)
                               .AddHighlight("Radio_External", TriggerSettingsViewCtrl)
                               .AddHighlight("Encoder_Mode", TriggerSettingsViewCtrl)
                               .AddHighlight("Encoder_Invert", TriggerSettingsViewCtrl);

            // The Viewer2D and Layout sections point at the toolbars inside the 2D and 3D viewers
            // rather than at settings panels.
            manager.AddSection("Viewer2D", this).AddHighlight("3DView_Checkbox", Viewer2D.Toolbar)
                               .AddHighlight("CorrectionApply_Checkbox", Viewer2D.Toolbar);
            manager.AddSection("Layout", this).AddHighlight("CorrectionApply_Checkbox", Viewer3D.Viewer3DToolBar);
        }

        public Viewer3DDS2000ViewModel Viewer3DViewModel { get; private set; }

        public FieldCalibrationViewModel FieldCalibrationViewModel { get; private set; }

        public ContextHelpViewModel ContextHelpViewModel { get; private set; }

        public Viewer2DViewModelDS2000Raw ViewerViewModel { get; private set; }

        public FilterSettingsViewModel FilterSettingsViewModel { get; private set; }

        /// <summary>
        /// WPF helper to get access to messages from the tunaAPi when various things happen at the Tuna. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void OnSensorVMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matched by string literal, not nameof, so renaming the sensor view model's Profile
            // property would silently break this forwarding.
            if (e.PropertyName == "Profile")
            {
                // A null profile is ignored, so this control keeps showing the last non-null
                // profile it received.
                if (SensorViewModel?.Profile is null) return;

                Profile = SensorViewModel.Profile;
                return;
            }

            if (e.PropertyName == nameof(SensorViewModel.SectionIndex))
            {
                // Each section change pushes the sensor's current grey image into the 3D view's
                // grey viewer.
                this.Viewer3D.GreyViewerViewModel.InputCroppedImage = SensorViewModel.GreyImage;
            }
        }

        private DS2000SensorViewModel _sensorViewModel;
        public DS2000SensorViewModel SensorViewModel
        {
            get => _sensorViewModel;
            private set
            {
                _sensorViewModel = value;
                OnPropertyChanged(nameof(SensorViewModel));
            }
        }

        private int _sectionIndex;
        public int SectionIndex
        {
            get => _sectionIndex;
            set
            {
                // Raises on every set; Makevisible compares before assigning to avoid redundant
                // notifications.
                _sectionIndex = value;
                OnPropertyChanged(nameof(SectionIndex));
            }
        }

        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HelpHighlight_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.OriginalSource is Link link)
            {
                // The link's primary path wins; alternatives are tried only when it fails to
                // highlight.
                if (HighlightManager.Highlight(link.Path))
                {
                    return;
                }
                else if (link.AlternativePaths is not null)
                {
                    // Any stops at the first alternative that highlights, in list order; the
                    // result is discarded since only the side effect matters.
                    _ = link.AlternativePaths.Any(p => HighlightManager.Highlight(p));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private void HelpHighlight_CanExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Marks the event handled and runs the highlight for links; for anything else it
            // clears Handled so the command keeps routing.
            e.Handled = true;
            if (e.OriginalSource is Link)
                HelpHighlight_Executed(sender, e);
            else
                e.Handled = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Makevisible(string sectionPath)
        {
            // Maps a section name to its tab index: Triggers 0, Sensor 1, Calibration 2,
            // PointCloud 3, Filters 4. For example "Filters" while SectionIndex is 1 sets it to 4
            // and raises one change; if it is already 4 nothing is raised. Unknown names are
            // ignored.
            switch (sectionPath)
            {
                case "Triggers":
                    if (SectionIndex != (int)TabKind.Triggers)
                        SectionIndex = (int)TabKind.Triggers;
                    break;
                case "Sensor":
                    if (SectionIndex != (int)TabKind.Sensor)
                        SectionIndex = (int)TabKind.Sensor;
                    break;
                case "Calibration":
                    if (SectionIndex != 2) SectionIndex = 2;
                    break;
                case "PointCloud":
                    if (SectionIndex != 3) SectionIndex = 3;
                    break;
                case "Filters":
                    if (SectionIndex != 4) SectionIndex = 4;
                    break;

                case "Layout":
                    // Layout and Viewer2D change no tab; they switch the sensor's display mode to
                    // 3D or raw, and do nothing before InitTunaApis has created the sensor view
                    // model.
                    if (SensorViewModel is not null) SensorViewModel.TunaDisplayGrabMode = DisplayGrabMode.Mode3D;
                    break;
                case "Viewer2D":
                    if (SensorViewModel is not null) SensorViewModel.TunaDisplayGrabMode = DisplayGrabMode.ModeRaw;
                    break;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Rect> GetElementRectToHighlight(string elementName)
        {
            // Returns one rectangle for a known tab name and an empty list for any other name,
            // including the settings-panel targets registered in SetupHighlightManager.
            List<Rect> rectList = new List<Rect>();
            if (elementName is "Triggers")
            {
                // Rectangles are measured relative to the visual parent, which is asserted
                // non-null; the control must be in the visual tree when this runs.
                rectList.Add(this.TriggerTab.GetScreenSizeRect(this.VisualParent!));
            }
            else if (elementName is "Sensor")
            {
                rectList.Add(this.SensorTab.GetScreenSizeRect(this.VisualParent!));
            }
            else if (elementName is "Calibration")
            {
                rectList.Add(this.CorrectionTab.GetScreenSizeRect(this.VisualParent!));
            }
            else if (elementName is "PointCloud")
            {
                rectList.Add(this.PointCloudTab.GetScreenSizeRect(this.VisualParent!));
            }
            else if (elementName is "Filters")
            {
                rectList.Add(this.FiltersTab.GetScreenSizeRect(this.VisualParent!));
            }

            return rectList;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleTabContentVisibility_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Toggle the new bottom content visibility
            TabContentVisibility = !TabContentVisibility;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainTabControl_SelectionChanged_ToggleBottomContentVisibility(object sender, SelectionChangedEventArgs e)
        {

            // The cast tolerates a sender that is not a TabControl by doing nothing.
            var tabControl = sender as TabControl;

            // If the new selection is valid, force the content visiblity to True.
            if (tabControl is not null && tabControl.SelectedIndex != -1)
            {
                // Any real selection (index not -1) reopens the bottom content area and clears the
                // context help, so stale help from the previous tab disappears.
                TabContentVisibility = true;

                ContextHelpViewModel?.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTitleDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            TabContentVisibility = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseGuide_Clicked(object sender, RoutedEventArgs e)
        {
            // Expands the guide panel when the release guide button inside the help template is
            // clicked.
            Guide.Expanded = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getRunModeAllowed()
        {
            // Run mode is allowed only when none of the four busy flags is set; it throws if
            // called before InitTunaApis, since SensorViewModel is dereferenced unconditionally.
            return !(SensorViewModel.TunaCallBusy ||
                     SensorViewModel.AcquisitionBusy ||
                     SensorViewModel.GrabbingForFieldCorrection ||
                     SensorViewModel.DoingRobustCalibration);
        }

    }
}
