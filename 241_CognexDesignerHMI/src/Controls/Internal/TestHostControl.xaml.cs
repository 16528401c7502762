/*
 * Shows HMI pages on a canvas inside a viewbox during a test run and keeps the shared UIService
 * coordinate mapper matched to where that content sits on screen and how it is scaled. A
 * PageHandler owns the page list: AddPage registers pages, Init hides them, offsets them by the
 * default bounds and activates the default ones, and ShowPage and ClosePage pass through to it.
 * Layout updates, moves of the host window, the Loaded event and a one-shot timer started by Init
 * all lead to UpdateHmiCoordinates. StopTest tears the pages down, detaches from the window and
 * raises Closing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Controls.Internal
{
    /// <summary>
    /// Interaction logic for TestHostControl.xaml
    /// </summary>
    public partial class TestHostControl : UserControl, IPageNavigator
    {
        /// <summary>
        /// Holds the collection exposed by Pages; every page activation and deactivation goes
        /// through it.
        /// </summary>
        readonly PageHandler _pageHandler;
        /// <summary>
        /// Acts as a one-shot: Init starts it and Timer_tick stops it on its first tick, giving
        /// layout 250 ms to settle before a forced coordinate update.
        /// </summary>
        private readonly DispatcherTimer _delayedResetBoundsAndScreenOriginTimer;

        private static readonly ILogger Log;

        /// <summary>
        /// Set by Quit and cleared by Init, so a second StopTest does nothing until the next Init.
        /// </summary>
        private bool _isClosing;

        private Window _window;

        public event EventHandler<System.ComponentModel.CancelEventArgs> Closing;

        static TestHostControl()
        {
            Log = LogManager.GetLogger(typeof(TestHostControl));
        }

        public TestHostControl(IStartupInfo startupInfo)
        {
            InitializeComponent();

            _pageHandler = new PageHandler(startupInfo);

            _delayedResetBoundsAndScreenOriginTimer = new DispatcherTimer();
            _delayedResetBoundsAndScreenOriginTimer.Interval = TimeSpan.FromMilliseconds(250);
            _delayedResetBoundsAndScreenOriginTimer.Tick += Timer_tick;

            Name = "WindowOverride";

            LayoutUpdated += HmiView_LayoutUpdated;

            this.Loaded += TestHostControl_Loaded;
        }

        public ObservableCollection<Page> Pages => _pageHandler.Pages;

        private Window HostWindow
        {
            get { return _window; }
            // Moves the LocationChanged subscription from the old window to the new one, so moving
            // the window recomputes the screen origin; the equality check keeps the same window
            // from being subscribed twice.
            set
            {
                if (_window == value)
                    return;

                // Unregister our window events
                if (_window != null)
                    _window.LocationChanged -= Window_LayoutChanged;

                _window = value;

                if (_window != null)
                {
                    _window.LocationChanged += Window_LayoutChanged;
                }
            }
        }

        public void AddPage(Page page)
        {
            _pageHandler.Register(page);
            // Only View-mode pages go on the canvas; pages in other modes are only registered with
            // the handler.
            if (page.Mode == PageMode.View)
            {
                myCanvas.Children.Add(page);
            }
        }

        public void ClosePage(string pageName)
        {
            _pageHandler.DeactivatePage(pageName);
        }

        public virtual void Init()
        {
            _isClosing = false;

            // Runs before the loop because each page's translation reads DefaultHmiBounds.
            UIService.SetDefaultBounds();

            using (var iter = Pages.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var item = iter.Current;

                    // Hide anything that we may have displayed during run time
                    item.Visibility = Visibility.Hidden;

                    // Compensate for the translation offset
                    item.RenderTransform = new TranslateTransform(-((UICoordinateMapper)UIService.CoordinateMapper).DefaultHmiBounds.Left, - UIService.CoordinateMapper.DefaultHmiBounds.Top);

                    // Show all default pages
                    if (item.IsDefault)
                        _pageHandler.ActivatePage(item.PageName, double.NaN, double.NaN, false);
                }
            }

            // The canvas takes the size of the default bounds; with bounds whose Left and Top are
            // 100 and 50, the translation above moves page point (100, 50) to the canvas corner.
            myCanvas.Width = UIService.CoordinateMapper.DefaultHmiBounds.Width;
            myCanvas.Height = UIService.CoordinateMapper.DefaultHmiBounds.Height;

            _delayedResetBoundsAndScreenOriginTimer.Start();
        }

        public void ShowPage(string pageName)
        {
            _pageHandler.ActivatePage(pageName, double.NaN, double.NaN, false);
        }

        public void ShowPage(string pageName, double xOverride, double yOverride, bool isOverlay = false)
        {
            _pageHandler.ActivatePage(pageName, xOverride, yOverride, isOverlay);
        }

        public void StopTest()
        {
            if (_isClosing)
                return;

            _pageHandler.ClosePopups();

            using (var iter = Pages.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var item = iter.Current;
                    item.Disable(true);
                    item.Visibility = Visibility.Visible;
                    // Pages are taken off the canvas one by one while enumerating; the list itself
                    // is cleared only after the loop ends, so enumeration is not disturbed.
                    myCanvas.Children.Remove(item);

                    // Remove our render transform
                    item.RenderTransform = null;
                }
            }

            Pages.Clear();

            // Clearing the window also unsubscribes from its LocationChanged event.
            HostWindow = null;

            Quit();
        }

        public void UpdateHmiCoordinates(bool forceUpdate = false)
        {
            // A hidden control has no useful screen position, so the mapper is left untouched.
            if (!IsVisible)
                return;
            // Any exception here, such as from PointToScreen, is swallowed, so the layout and
            // timer handlers that call this never throw.
            try
            {
                // Find the container visual
                var containerVisual = VisualTreeHelper.GetChild(viewBox, 0) as ContainerVisual;
                // The viewbox's first visual child carries the scale it applies; without it or its
                // ScaleTransform, the method returns with nothing updated.
                if (containerVisual == null) return;

                // Check the scaling transforms
                var scaleTransform = containerVisual.Transform as ScaleTransform;
                if (scaleTransform == null) return;

                // Calculate the screen origin
                Point screenOrigin = containerVisual.PointToScreen(new Point(0, 0));

                // Update HMI coordinates
                UIService.CoordinateMapper.UpdateScreenOriginAndScale(screenOrigin, scaleTransform.ScaleX, scaleTransform.ScaleY, forceUpdate);
            }
            catch (Exception)
            {
            }
        }

        private void Quit()
        {
            // The flag is set before Closing is raised, so a handler that calls StopTest again
            // returns at once.
            _isClosing = true;
            var handler = Closing;
            if (handler == null) return;
            var eventArgs = new System.ComponentModel.CancelEventArgs();
            handler(this, eventArgs);
        }

        private void Window_LayoutChanged(object sender, EventArgs e)
        {
            UpdateHmiCoordinates();
        }

        private void HmiView_LayoutUpdated(object sender, EventArgs e)
        {
            UpdateHmiCoordinates();
        }

        private void Timer_tick(object sender, EventArgs e)
        {
            _delayedResetBoundsAndScreenOriginTimer.Stop();
            // This is the only caller here that passes forceUpdate as true.
            UpdateHmiCoordinates(true);
        }

        private void TestHostControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow can yield null when the control has no window; the HostWindow
            // setter accepts null.
            HostWindow = Window.GetWindow(this);

            UpdateHmiCoordinates();
        }
    }
}
