using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using SysPoint = System.Windows.Point;

namespace Cognex.Designer.HMI.Controls.Internal
{
    /// <summary>
    /// Interaction logic for TestHostControl.xaml
    /// </summary>
    public partial class TestHostControl : System.Windows.Controls.UserControl, IPageNavigator
    {
        private readonly PageHandler _pageHandler;

        /// <summary>
        /// Set by OnClosing so that later StopTest calls do nothing. Init clears it.
        /// </summary>
        private bool _pendingClose;
        private Window _parentWindow = null;

        private readonly DispatcherTimer _tmrCanvasUpdate;
        private EventHandler<CancelEventArgs> _closing;
        private static readonly ILogger _log = LogManager.GetLogger(typeof(TestHostControl));

        /// <summary>
        /// Occurs when the control is closed and the addin
        /// should remove or close it from the window.
        /// </summary>
        public event EventHandler<CancelEventArgs> Closing
        {
            add { _closing += value; }
            remove { _closing -= value; }
        }

        public TestHostControl(Cognex.Designer.Core.IStartupInfo startupInfo)
        {
            this.InitializeComponent();

            this.Name = PanelNames.TestForm;

            // To allow for divider corner menu we need to always update the coordinates during layout.
            this.LayoutUpdated += TestHostControl_LayoutUpdated;

            // Window.GetWindow is null until the control is in a window, so the parent is resolved
            // only after Loaded.
            this.Loaded += (sender, e) =>
            {
                ParentWindow = Window.GetWindow(this);

                UpdateHmiCoordinates();
            };

            // One-shot timer: Tick stops it first, so each Init produces a single forced update
            // 250 ms later, once layout has settled.
            _tmrCanvasUpdate = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(250)
            };
            _tmrCanvasUpdate.Tick += (s, e) =>
            {
                _tmrCanvasUpdate.Stop();
                UpdateHmiCoordinates(true);
            };

            _pageHandler = new PageHandler(startupInfo);
        }

        private Window ParentWindow
        {
            get { return _parentWindow; }
            set
            {
                // Moving the LocationChanged subscription with the window keeps the handler
                // attached once at most. Setting null detaches it.
                if (_parentWindow != value)
                {
                    if (_parentWindow != null)
                        _parentWindow.LocationChanged -= parentWindow_LocationChanged;

                    _parentWindow = value;

                    if (_parentWindow != null)
                        _parentWindow.LocationChanged += parentWindow_LocationChanged;
                }
            }
        }

        void parentWindow_LocationChanged(object sender, EventArgs e)
        {
            UpdateHmiCoordinates(false);
        }

        /// <summary>
        /// Called when the parent windows layout updates which is almost always when
        /// the screen scales.
        /// </summary>
        void TestHostControl_LayoutUpdated(object sender, EventArgs e)
        {
            UpdateHmiCoordinates(false);
        }

        /// <summary>
        /// Gets a collection of pages
        /// </summary>
        public ObservableCollection<Page> Pages
        {
            get { return _pageHandler.Pages; }
        }

        public void AddPage(Page page)
        {
            // The Page.Constructor enforces setting Page.Mode.
            _pageHandler.Register(page);

            // Page setup/initialize should be handled there.
            if (page.Mode == Cognex.Designer.HMI.Internal.PageMode.Standard)
            {
                myCanvas.Children.Add(page);
            }
        }

        /// <summary>
        /// Initialize the canvas and all pages
        /// </summary>
        public virtual void Init()
        {
            _pendingClose = false;

            // Must run before DefaultHmiBounds is read below.
            UIService.SetDefaultBounds();

            foreach (var page in Pages)
            {
                page.Visibility = Visibility.Hidden;
                // Shifts each page by the bounds origin so the bounds' top-left lands at canvas
                // 0,0. For example, bounds Left=100, Top=50 give X=-100, Y=-50.
                page.RenderTransform = new TranslateTransform
                {
                    X = -UIService.CoordinateMapper.DefaultHmiBounds.Left,
                    Y = -UIService.CoordinateMapper.DefaultHmiBounds.Top
                };

                if (page.IsDefault)
                    _pageHandler.ActivatePage(page.PageName, double.NaN, double.NaN, false);
            }

            // The canvas matches the bounds size, and the Viewbox scales it to fit the control.
            myCanvas.Width = UIService.CoordinateMapper.DefaultHmiBounds.Width;
            myCanvas.Height = UIService.CoordinateMapper.DefaultHmiBounds.Height;

            _tmrCanvasUpdate.Start();
        }

        /// <summary>
        /// Show page by pagename
        /// </summary>
        /// <param name="pageName"></param>
        public void ShowPage(string pageName)
        {
            _pageHandler.ActivatePage(pageName, double.NaN, double.NaN, false);
        }

        /// <summary>
        /// Show page by pagename and locates the page to the specific coordinates
        /// </summary>
        /// <param name="pageName"></param>
        /// <param name="xOverride"></param>
        /// <param name="yOverride"></param>
        public void ShowPage(string pageName, double xOverride, double yOverride, bool isOverlay = false)
        {
            _pageHandler.ActivatePage(pageName, xOverride, yOverride, isOverlay);
        }

        /// <summary>
        /// Close page by pagename
        /// </summary>
        /// <param name="pageName"></param>
        public void ClosePage(string pageName)
        {
            _pageHandler.DeactivatePage(pageName);
        }

        /// <summary>
        /// Called when the necessary services to call IHmiPageLifecyleListener methods
        /// are valid
        /// </summary>
        public void StopTest()
        {
            if (!_pendingClose)
            {
                _pageHandler.ClosePopups();

                // Undoes what Init set up: visibility, canvas membership and transform.
                foreach (var page in Pages)
                {
                    page.Disable(true);
                    page.Visibility = Visibility.Visible;
                    myCanvas.Children.Remove(page); // Remove Page from visual tree
                    page.RenderTransform = null;
                }

                // Cleared after the loop, because changing an ObservableCollection inside its own
                // foreach throws.
                Pages.Clear(); // Remove Page from ObservableCollection

                ParentWindow = null;

                // Close the page
                OnClosing();
            }
        }

        /// <summary>
        /// Called before the AddIn is closed to allow the addin to cancel destory.
        /// </summary>
        private void OnClosing()
        {
            CancelEventArgs args = new CancelEventArgs();
            // Set before raising the event, so a handler that calls StopTest again returns at
            // once. The args' Cancel value is never read here.
            _pendingClose = true;

            // Local copy, so a handler unsubscribing during the call does not change the delegate
            // being invoked.
            var closeEvent = _closing;
            if (closeEvent != null)
                closeEvent(this, args);
        }

        /// <summary>
        /// Updates coordinates for HMI Objects
        /// </summary>
        /// <param name="forceUpdate"></param>
        public void UpdateHmiCoordinates(bool forceUpdate = false)
        {
            // PointToScreen needs the visual to be connected to a presentation source, so hidden
            // or detached states are skipped.
            if (!IsVisible)
                return;

            try
            {
                // The Viewbox's single child visual carries the ScaleTransform it applies. The
                // screen position of its origin and its scale feed the mapper. Failures are
                // ignored, and the next layout or move event retries.
                var topVisual = VisualTreeHelper.GetChild(viewBox, 0) as ContainerVisual;
                var scale = topVisual?.Transform as ScaleTransform;
                if (scale != null)
                {
                    SysPoint screenPoint = topVisual.PointToScreen(new SysPoint(0.0, 0.0));
                    UIService.CoordinateMapper.UpdateScreenOriginAndScale(screenPoint, scale.ScaleX, scale.ScaleY, forceUpdate);
                }
            }
            catch (Exception) { }
        }
    }
}
