/*
 * Hosts the runtime HMI pages in a window. Pages are registered with a PageHandler, and embedded
 * pages are also placed on a canvas inside a viewbox. The window remembers the largest embedded
 * page size seen. Placement is recomputed after the window loads, before every ShowPage, and on
 * ResizeWindow: the window may move to an alternate monitor, then the scale mode is applied, and
 * the resulting screen origin and viewbox scale are pushed to the UI coordinate mapper. Closing
 * the window asks the host application to shut down and cancels the close unless it does.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.VisionPro.Interfaces;
using Forms = global::System.Windows.Forms;

namespace Cognex.Designer.HMI.Controls.Internal
{
    public partial class RuntimePageHost : Window, IPageNavigator
    {
        // Width of the Canvas
        double widthSetting;
        // Height of the Canvas
        double heightSetting;
        /// <summary>
        /// Closing is delegated to this object; OnClosing reads its IsShuttingDown flag after
        /// calling Shutdown.
        /// </summary>
        private readonly IHostApplication Application;
        /// <summary>
        /// Owns page registration and activation; the Pages property exposes its collection
        /// directly.
        /// </summary>
        private readonly PageHandler _pageHandler;
        private readonly IStartupInfo _startupInfo;
        // True once the configured screen offsets have been added to the current position
        private bool _screenAdjustApplied;

        /// <summary>
        /// startupInfo is stored before the Loaded handler can run, because placement reads screen
        /// mode, offsets and monitor index from it.
        /// </summary>
        public RuntimePageHost(IStartupInfo startupInfo, IHostApplication application, IGeneralProjectSettings projectSettings)
        {
            _startupInfo = startupInfo;
            Application = application;
            InitializeComponent();
            // position and size the window once it is loaded
            this.Loaded += (c, e) =>
            {
                // Placement runs after load because SetOrUpdateWindowPlacementForScreenMode
                // returns early until the viewbox has its visual child.
                this.SetOrUpdateWindowPlacementForScreenMode();
            };

            AutomationProperties.SetAutomationId(this, projectSettings.Settings.ProjectName);

            _pageHandler = new PageHandler(startupInfo);

            Closing += OnClosing;
            // Throws InvalidCastException if the settings object is not a GeneralSettings.
            Title = ((GeneralSettings)projectSettings.Settings).ProjectName;
        }

        public System.Collections.ObjectModel.ObservableCollection<Page> Pages { get { return _pageHandler.Pages; } }

        public void AddPage(Page pageToAdd)
        {
            // Every page is registered, but only embedded pages are added to the canvas and
            // counted toward the view size.
            _pageHandler.Register(pageToAdd);
            if (pageToAdd.Mode == PageMode.Embedded)
            {
                MyCanvas.Children.Add(pageToAdd);
                // The width and height settings only grow and are written only here, so removing a
                // page never shrinks them. For example, pages of 800x600 and 1024x480 give
                // 1024x600.
                if (pageToAdd.Width > widthSetting)
                {
                    widthSetting = pageToAdd.Width;
                }
                if (pageToAdd.Height > heightSetting)
                {
                    heightSetting = pageToAdd.Height;
                }
            }
        }

        public void ClosePage(string pageName)
        {
            _pageHandler.DeactivatePage(pageName);
        }

        public Page GetPage(string pageName)
        {
            return _pageHandler.GetPage(pageName);
        }

        public void RemovePage(Page pageToRemove)
        {
            _pageHandler.Unregister(pageToRemove);
            if (pageToRemove.Mode == PageMode.Embedded)
            {
                MyCanvas.Children.Remove(pageToRemove);
            }
        }

        public void ResizeWindow(int resizeWidth, int resizeHeight)
        {
            // Placement runs first, so the explicit size set afterwards replaces any size it
            // applied, such as the primary-screen size in fill mode.
            SetOrUpdateWindowPlacementForScreenMode();
            this.Width = resizeWidth;
            this.Height = resizeHeight;
        }

        public void ShowPage(string pageName)
        {
            SetOrUpdateWindowPlacementForScreenMode();
            // Passes NaN for both coordinate overrides and a non-overlay activation to the page
            // handler.
            _pageHandler.ActivatePage(pageName, double.NaN, double.NaN, false);
        }

        public void ShowPage(string pageName, double xOverride, double yOverride, bool isOverlay = false)
        {
            SetOrUpdateWindowPlacementForScreenMode();
            _pageHandler.ActivatePage(pageName, xOverride, yOverride, isOverlay);
        }

        void SetWindowSizeAndStretch()
        {

            // In none mode the window keeps its own size and content sets it. In fill and full
            // modes the window is maximized to the primary screen. Those two modes return early
            // and skip SizeToContent. Fill stretches non-uniformly, while full keeps the aspect
            // ratio.
            switch (_startupInfo.RuntimeScale())
            {
                case RuntimeScreenScale.none:
                    {
                        //Shift the window by the configured offsets and size the view to the largest embedded page
                        if (!_screenAdjustApplied)
                        {
                            this.Left = this.Left + _startupInfo.RuntimeScreenLeftAdjust();
                            this.Top += _startupInfo.RuntimeScreenTopAdjust();
                            _screenAdjustApplied = true;
                        }
                        // The view is sized to the largest embedded page tracked by AddPage.
                        viewBox.Width = widthSetting;
                        viewBox.Height = heightSetting;
                        break;
                    }
                case RuntimeScreenScale.fill:
                    {
                        //Needs to set window size here
                        WindowState = WindowState.Maximized;
                        this.Width = SystemParameters.PrimaryScreenWidth;
                        this.Height = SystemParameters.PrimaryScreenHeight;
                        viewBox.Stretch = System.Windows.Media.Stretch.Fill;
                        return;
                    }
                case RuntimeScreenScale.full:
                    {
                        //Needs to set window size here
                        WindowState = WindowState.Maximized;
                        this.Width = SystemParameters.PrimaryScreenWidth;
                        this.Height = SystemParameters.PrimaryScreenHeight;
                        viewBox.Stretch = System.Windows.Media.Stretch.Uniform;
                        return;
                    }
                default:
                    // Any scale value other than the three handled cases throws.
                    throw new ArgumentOutOfRangeException();
            }

            // Size the window to fit content
            // https://stackoverflow.com/a/12232245/3061181
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        private Forms.Screen GetDesiredTargetScreen()
        {
            // this causes the runtime to come up in a position controlled by the AutoHotKey script (if entries are present in the
            // RuntimeMetadata.json file for a standalone deployment to use).  Otherwise
            // the HMI comes up on the first monitor
            var desiredScreenIndex = _startupInfo.RuntimeScreenMonitorIndex();
            // A negative or too-large index falls back to screen 0. For example, index 2 with two
            // monitors opens on the first monitor.
            if (desiredScreenIndex < 0 || desiredScreenIndex >= Forms.Screen.AllScreens.Length) desiredScreenIndex = 0;

            return Forms.Screen.AllScreens[desiredScreenIndex];
        }

        // This converts the desired location on a screen from the physical to the logical coordinate system
        // http://blogs.msdn.com/b/dwayneneed/archive/2007/03/16/wpf-per-monitor-dpi-awareness.aspx
        Point GetTranslatedScreenTopLeftWorkAreaPoint(System.Windows.Window window, Forms.Screen screen)
        {
            // Forms.Screen bounds are in physical pixels. TransformFromDevice converts them to WPF
            // device-independent units, so at 150% DPI a screen edge at x=2880 maps to 1920.
            var presentationSource = PresentationSource.FromVisual(window);

            // If the window has no presentation source yet, a temporary HwndSource supplies the
            // transform, and the using block disposes it.
            using (var hwndSource = presentationSource == null ? new HwndSource(new HwndSourceParameters()) : null)
            {
                var dpiTransform = hwndSource == null
                    ? presentationSource.CompositionTarget.TransformFromDevice
                    : hwndSource.CompositionTarget.TransformFromDevice;
                var currentScreenTopLeft = dpiTransform.Transform(new Point(screen.Bounds.Left, screen.Bounds.Top));
                return currentScreenTopLeft;
            }
        }

        void OnClosing(object sender, CancelEventArgs e)
        {
            Application.Shutdown();

            // If Shutdown did not start shutting down, the close is cancelled and the window stays
            // open.
            if (!Application.IsShuttingDown)
            {
                e.Cancel = true;
            }
        }

        private void SetOrUpdateWindowPlacementForScreenMode()
        {
            ScaleTransform windowScaleFactors = null;
            Point screenOriginInDeviceCoords = new Point(0, 0);

            // Returns without changes until the viewbox's first visual child exists and carries a
            // ScaleTransform, as happens before layout.
            var viewBoxGrid = VisualTreeHelper.GetChild(viewBox, 0) as ContainerVisual;
            if (viewBoxGrid == null)
                return;

            windowScaleFactors = viewBoxGrid.Transform as ScaleTransform;
            if (windowScaleFactors == null)
                return;

            // The default origin is the viewbox content's top-left converted to screen
            // coordinates.
            screenOriginInDeviceCoords = viewBoxGrid.PointToScreen(new Point(0, 0));

            if (_startupInfo.ShouldUseAlternateScreen())
            {
                // With only one monitor, the alternate-screen request is ignored and the window
                // stays where it is.
                if (Forms.Screen.AllScreens.Length > 1)
                {
                    //Set the window to the correct monitor first before we apply the scale factors and update the UI 
                    // so it's not flickering monitors while showing the proper scale factors.
                    var targetScreen = GetDesiredTargetScreen();
                    var topLeftWorkArea = GetTranslatedScreenTopLeftWorkAreaPoint(this, targetScreen);
                    screenOriginInDeviceCoords.X = topLeftWorkArea.X;
                    screenOriginInDeviceCoords.Y = topLeftWorkArea.Y;
                    Left = screenOriginInDeviceCoords.X;
                    Top = screenOriginInDeviceCoords.Y;
                    // Clearing the flag makes the none-mode offsets apply again, relative to the
                    // new monitor's origin.
                    _screenAdjustApplied = false;
                }
            }

            // The scale factors were read before this call, so the mapper receives the viewbox
            // scale as it was when placement started.
            SetWindowSizeAndStretch();

            // see Internal.Runtime.UICoordinateMapper for more details on coordinate spaces in HMI
            UIService.CoordinateMapper.UpdateScreenOriginAndScale(screenOriginInDeviceCoords, windowScaleFactors.ScaleX, windowScaleFactors.ScaleY, false);
        }
    }
}
