using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using s = System.Windows.Forms.Screen;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.HMI.Controls.Internal
{
    /// <summary>
    /// Interaction logic for RuntimePageHost.xaml
    /// </summary>
    public partial class RuntimePageHost : Window, IPageNavigator
    {
        private readonly IHostApplication _host;
        private readonly PageHandler _pageHandler;
        private double _maxContentHeight;
        private double _maxContentWidth;
        // True once the configured screen offsets have been added to the current position
        private bool _screenAdjustApplied;
        private readonly IStartupInfo _startupInfo;

        public RuntimePageHost(IStartupInfo startupInfo, IHostApplication application, IGeneralProjectSettings projectSettings)
        {
            _startupInfo = startupInfo;
            _host = application;
            InitializeComponent();

            _pageHandler = new PageHandler(startupInfo);


            Title = projectSettings.Settings.ProjectName;
            Loaded += OnWindowLoaded;
            Closing += OnWindowClosing;

            // Set AutomationProperties.AutomationId for client automation as the window handle is changing when it is maximized
            AutomationProperties.SetAutomationId(this, projectSettings.Settings.ProjectName);
        }

        public ObservableCollection<Page> Pages
        {
            get { return _pageHandler.Pages; }
        }

        public void AddPage(Page pageToAdd)
        {
            _pageHandler.Register(pageToAdd);
            if (pageToAdd.Mode == HMI.Internal.PageMode.Standard)
            {
                MyCanvas.Children.Add(pageToAdd);
                // Width and height are tracked separately, so the maximum can combine the widest
                // page with the tallest one.
                if (pageToAdd.Width > _maxContentWidth)
                    _maxContentWidth = pageToAdd.Width;
                if (pageToAdd.Height > _maxContentHeight)
                    _maxContentHeight = pageToAdd.Height;
            }
        }

        public void RemovePage(Page pageToRemove)
        {
            _pageHandler.Unregister(pageToRemove);
            if (pageToRemove.Mode == HMI.Internal.PageMode.Standard)
            {
                // Removing a page does not shrink the stored maximum content size.
                MyCanvas.Children.Remove(pageToRemove);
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

        public void ResizeWindow(int resizeWidth, int resizeHeight)
        {
            // Screen origin and scale are refreshed before the new size is applied, so they
            // reflect the layout from before the resize.
            UpdateScreenSize();
            Width = resizeWidth;
            Height = resizeHeight;
        }

        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            _host.Shutdown();
            // Shutdown can decline to proceed; only when the host reports it is shutting down is
            // the close allowed, otherwise the window stays open.
            if (!_host.IsShuttingDown)
            {
                e.Cancel = true;
            }
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            UpdateScreenSize();
        }

        /// <summary>
        /// sets window to correct size on screen
        /// </summary>
        private void UpdateScreenSize()
        {
            // The Viewbox's first visual child carries the scale it applies to the canvas. Before
            // layout it can be missing, so sizing is skipped rather than failing.
            var containerVisual = VisualTreeHelper.GetChild(viewBox, 0) as ContainerVisual;
            if (containerVisual == null)
            {
                return;
            }

            var scaleTransform = containerVisual.Transform as ScaleTransform;
            if (scaleTransform == null)
            {
                return;
            }

            // Screen position of the scaled content's origin; when an alternate monitor is used it
            // is replaced below by that monitor's top-left corner.
            var position = containerVisual.PointToScreen(new Point(0, 0));
            // Only re-position alternate screen if it is in play
            if (_startupInfo.ShouldUseAlternateScreen() && s.AllScreens.Length > 1)
            {
                int currentMonitorIndex = _startupInfo.RuntimeScreenMonitorIndex();

                // If the screen resolution has changed since a run-time setting is made
                // Make sure to target the first screen if the target is out of range
                if (currentMonitorIndex >= s.AllScreens.Length || currentMonitorIndex < 0)
                {
                    currentMonitorIndex = 0;
                }

                var proposedScreen = s.AllScreens[currentMonitorIndex];

                // Translate to WPF.
                var testPosition = PointWpfFromScreen(this, proposedScreen);

                // Only X and Y are copied so the mapper receives the chosen monitor's origin
                // instead of the window's current one.
                position.X = testPosition.X;
                position.Y = testPosition.Y;
                // Set left / top to match.
                Left = position.X;
                Top = position.Y;
                _screenAdjustApplied = false;
            }

            SetupScreen();

            // Runs after SetupScreen so the mapper gets the scale in effect when this method reads
            // it; the new stretch mode or size may only change the scale on a later layout pass.
            CoordinateMapperUpdate(position, scaleTransform);
        }

        private static void CoordinateMapperUpdate(Point position, ScaleTransform scaleTransform)
        {
            UIService.CoordinateMapper.UpdateScreenOriginAndScale(position,
                scaleTransform.ScaleX, scaleTransform.ScaleY, false);
        }

        private Point PointWpfFromScreen(Window target, s screen)
        {
            Matrix wpfFromDevice;
            // Screen bounds are in device pixels; WPF positions are in device-independent units.
            // Before the window has a presentation source, a temporary HwndSource supplies the
            // conversion and is disposed right away. For example, at 150% scaling a monitor
            // starting at pixel 1920 maps to Left = 1280.
            var source = PresentationSource.FromVisual(target);
            if (source == null)
            {
                using (var hwnd = new HwndSource(new HwndSourceParameters()))
                {
                    wpfFromDevice = hwnd.CompositionTarget.TransformFromDevice;
                }
            }
            else
            {
                wpfFromDevice = source.CompositionTarget.TransformFromDevice;
            }
            return wpfFromDevice.Transform(new Point(screen.Bounds.Left, screen.Bounds.Top));
        }

        private void SetupScreen()
        {
            switch (_startupInfo.RuntimeScale())
            {
                case RuntimeScreenScale.Stretch:
                    // Fill stretches the content to the maximized window, so aspect ratio is not
                    // kept; OriginalSize uses Uniform and keeps it.
                    WindowState = WindowState.Maximized;
                    Width = SystemParameters.PrimaryScreenWidth;
                    Height = SystemParameters.PrimaryScreenHeight;
                    viewBox.Stretch = Stretch.Fill;
                    break;
                case RuntimeScreenScale.None:
                    // Offsets are added once to the position last set, so repeated calls keep the
                    // window in place.
                    if (!_screenAdjustApplied)
                    {
                        Left += _startupInfo.RuntimeScreenLeftAdjust();
                        Top += _startupInfo.RuntimeScreenTopAdjust();
                        _screenAdjustApplied = true;
                    }
                    // The Viewbox is pinned to the largest page or default bounds, so content
                    // shows at that resolution and the window sizes itself around it.
                    viewBox.Width = _maxContentWidth;
                    viewBox.Height = _maxContentHeight;
                    SizeToContent = SizeToContent.WidthAndHeight;
                    break;
                case RuntimeScreenScale.Fit:
                    WindowState = WindowState.Maximized;
                    Width = SystemParameters.PrimaryScreenWidth;
                    Height = SystemParameters.PrimaryScreenHeight;
                    viewBox.Stretch = Stretch.Uniform;
                    break;
                default:
                    // Any scale setting other than the three handled values throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Sets the default window position, used if RuntimePageHost (RuntimeWindow) scale setting is Resolution
        /// </summary>
        public void Init()
        {
            WindowStartupLocation = WindowStartupLocation.Manual;
            UIService.SetDefaultBounds();
            Left = UIService.CoordinateMapper.DefaultHmiBounds.Left;
            Top = UIService.CoordinateMapper.DefaultHmiBounds.Top;
            _screenAdjustApplied = false;

            // store max dimensions of content
            if (UIService.CoordinateMapper.DefaultHmiBounds.Width > _maxContentWidth)
                _maxContentWidth = UIService.CoordinateMapper.DefaultHmiBounds.Width;
            if (UIService.CoordinateMapper.DefaultHmiBounds.Height > _maxContentHeight)
                _maxContentHeight = UIService.CoordinateMapper.DefaultHmiBounds.Height;

            MyCanvas.Width = _maxContentWidth;
            MyCanvas.Height = _maxContentHeight;

            foreach (var page in Pages)
            {
                // Transform by origin of viewport.
                page.RenderTransform = new TranslateTransform(-Left, -Top);

                // Every page starts hidden; only default pages in Auto mode are activated here.
                page.Visibility = Visibility.Hidden;

                if (page.IsDefault && page.Mode == HMI.Internal.PageMode.Standard)
                    _pageHandler.ActivatePage(page.Handle.ShortName, double.NaN, double.NaN, false);
            }

            if (_startupInfo.IsWindowedMode())
            {
                WindowStyle = WindowStyle.SingleBorderWindow;
                ResizeMode = ResizeMode.CanMinimize;
                WindowState = WindowState.Normal;
            }

            // Show must come before UpdateScreenSize because the visual child and scale transform
            // it reads exist only after the window is shown.
            Show();
            Activate();

            UpdateScreenSize(); // for mult-monitors
        }
        /// <summary>
        /// Display a page navigation.
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        public void ShowPage(string pageName)
        {
            // Refreshes mapper origin and scale before activation so page positions match the
            // current monitor.
            UpdateScreenSize();
            _pageHandler.ActivatePage(pageName, double.NaN, double.NaN, false);
        }

        /// <summary>
        /// Display a page navigation with an overridden X and Y positon.
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        /// <param name="xOverride">Override horizontal position (in page units).</param>
        /// <param name="yOverride">Override vertical position (in page units).</param>
        /// <param name="isOverlay">Whether it is overlayed or not.</param>
        public void ShowPage(string pageName, double xOverride, double yOverride, bool isOverlay = false)
        {
            UpdateScreenSize(); // This adjusts for multi-monitors for the overlays
            _pageHandler.ActivatePage(pageName, xOverride, yOverride, isOverlay);
        }
    }
}
