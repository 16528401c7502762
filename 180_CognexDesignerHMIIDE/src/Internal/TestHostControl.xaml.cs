/*
 * Hosts HMI test pages on a canvas inside a scaled view box within an AvalonDock document,
 * registering pages with a PageHandler, showing the default ones on Init and tearing all of them
 * down on StopTest. The HMI coordinate mapper is kept in step with where the scaled content sits
 * on screen: it is refreshed on layout updates, when the parent window moves, and once by a timer
 * shortly after Init. A global F11 key press toggles the hosting document between full-screen
 * floating and docked. After StopTest raises Closing, further StopTest calls do nothing until Init
 * runs again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.RunTime;
using Cognex.Designer.HMI.Internal.RunTime.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE;

using System.Windows.Threading;

using NLog;
using Cognex.Designer.Core;

using Page = Cognex.Designer.HMI.Controls.Internal.Page;

namespace Cognex.Designer.HMI.IDE.Internal
{
    /// <summary>
    /// Interaction logic for TestHostControl.xaml
    /// </summary>
    internal partial class TestHostControl : UserControl, IPageNavigator
    {
        #region Private members

        /// <summary>
        /// Owns page registration and activation; Pages returns this handler's own collection, so
        /// clearing Pages empties the handler's list too.
        /// </summary>
        private readonly PageHandler m_pageHandler;
        /// <summary>
        /// Guards RegisterEventHandlers so Loaded and LayoutUpdated are subscribed at most once.
        /// </summary>
        private bool m_initialized = false;
        /// <summary>
        /// Set by NotifyClosing and reset by Init, which turns repeated StopTest calls into no-ops.
        /// </summary>
        private bool m_isClosed = false;

        /// <summary>
        /// Written only through ParentWindow so the LocationChanged subscription always follows the
        /// current window.
        /// </summary>
        private Window m_parentWindow;

        /// <summary>
        /// Started in Init and stopped on its first tick, so it forces one mapper refresh about 250
        /// ms after Init.
        /// </summary>
        private DispatcherTimer positionUpdateTimer;

        private static readonly Logger m_logger = SystemLog.GetCurrentClassLogger();
        #endregion

        #region Construct / Operations / Event Handlers

        public TestHostControl()
        {
            this.InitializeComponent();

            m_pageHandler = new PageHandler();

            this.positionUpdateTimer = new DispatcherTimer();
            this.positionUpdateTimer.Interval = TimeSpan.FromMilliseconds( 250 );
            this.positionUpdateTimer.Tick += this.PositionUpdateTimer_Tick;

            ((KeyboardListener)UIService.KeyboardListener).KeyDown += this.KeyboardListener_KeyDown;

            this.Name = TestHostUtils.TestHostControlName;

            this.RegisterEventHandlers();
        }


        public event EventHandler<CancelEventArgs> Closing;


        public ObservableCollection<Page> Pages
        {
            get { return m_pageHandler.Pages; }
        }


        private Window ParentWindow
        {
            get { return m_parentWindow; }
            set
            {
                // Returning on the same window avoids subscribing LocationChanged twice.
                if ( m_parentWindow == value )
                    return;

                if ( m_parentWindow != null )
                    m_parentWindow.LocationChanged -= this.ParentWindow_LocationChanged;

                m_parentWindow = value;

                if ( m_parentWindow != null )
                    m_parentWindow.LocationChanged += this.ParentWindow_LocationChanged;
            }
        }


        /// <summary>
        /// Every page is registered, but only Internal-mode pages become children of the canvas.
        /// </summary>
        public void AddPage( Page page )
        {
            m_pageHandler.Register( page );
            if (PageMode.Internal == page.Mode)
                myCanvas.Children.Add( page );
        }


        /// <summary>
        /// Only deactivates the page; it stays registered and on the canvas until StopTest.
        /// </summary>
        public void ClosePage( string pageName )
        {
            m_pageHandler.DeactivatePage( pageName );
        }


        /// <summary>
        /// Removing the KeyDown handler before adding it leaves exactly one subscription, even
        /// though the constructor already added one or Init runs repeatedly.
        /// </summary>
        public void Init()
        {
            m_isClosed = false;
            ((KeyboardListener)UIService.KeyboardListener).KeyDown -= this.KeyboardListener_KeyDown;
            ((KeyboardListener)UIService.KeyboardListener).KeyDown += this.KeyboardListener_KeyDown;
            // Bounds are reset before DefaultHmiBounds is read below for the page offsets and
            // canvas size.
            UIService.SetDefaultBounds();

            ObservableCollection<Page> pages = Pages;
            foreach ( Page page in pages )
            {
                page.Visibility = Visibility.Hidden;
                Rect bounds = UIService.CoordinateMapper.DefaultHmiBounds;
                // Shifts each page by the negated bounds origin; with bounds at (100, 50) the page
                // moves by (-100, -50), so the point (100, 50) lands at the canvas origin.
                page.RenderTransform = new TranslateTransform( -bounds.Left, -bounds.Top );

                // Passes NaN for both coordinates, the same values the one-argument ShowPage uses,
                // instead of explicit positions.
                if ( page.IsDefault )
                    m_pageHandler.ActivatePage( page.PageName, double.NaN, double.NaN );
            }

            myCanvas.Width = UIService.CoordinateMapper.DefaultHmiBounds.Width;
            myCanvas.Height = UIService.CoordinateMapper.DefaultHmiBounds.Height;

            this.positionUpdateTimer.Start();
        }


        public void ShowPage( string pageName )
        {
            m_pageHandler.ActivatePage( pageName, double.NaN, double.NaN );
        }


        public void ShowPage( string pageName, double xOverride, double yOverride )
        {
            m_pageHandler.ActivatePage(pageName, xOverride, yOverride);
        }


        public void StopTest()
        {
            if ( m_isClosed )
                return;

            // deactivate all non-default ( popup etc) pages
            m_pageHandler.ClosePopups();

            // Undoes what Init and AddPage set up: pages are made visible, taken off the canvas
            // and lose their offset transform.
            foreach (var page in this.Pages)
            {
                page.Disable( true );
                page.Visibility = System.Windows.Visibility.Visible;
                this.myCanvas.Children.Remove(page);
                page.RenderTransform = null;
            }

            // Cleared only after the loop, since changing the collection while enumerating it
            // would throw.
            this.Pages.Clear();

            // Raised last, once the pages are gone; this also unsubscribes F11 and marks the host
            // closed.
            this.NotifyClosing();
        }

        void KeyboardListener_KeyDown(object sender, RawKeyEventArgs e)
        {
            if ( e.Key == Key.F11 )
            {
                // Queued to the dispatcher rather than run inside the listener callback, and
                // routed through the wrapper that swallows exceptions from the layout change.
                this.Dispatcher.BeginInvoke( new Action( this.ToggleFloatingSafe ), new object[0] );
            }
        }

        private void NotifyClosing()
        {
            ((KeyboardListener)UIService.KeyboardListener).KeyDown -= this.KeyboardListener_KeyDown;
            m_isClosed = true;

            CancelEventArgs cancelEventArgs = new CancelEventArgs();

            // A fresh CancelEventArgs is passed, and its Cancel value is not read afterwards.
            if ( Closing != null )
                Closing( this, cancelEventArgs );
        }

        private void ToggleFloatingSafe()
        {
            try
            {
                this.ToggleFloating();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Floats the hosting document over the whole primary screen, or docks it back as a document when it is already floating.
        /// </summary>
        private void ToggleFloating()
        {
            LayoutDocumentControl documentControl = this.FindParentOfType<LayoutDocumentControl>( this );
            if ( documentControl == null )
                return;

            // On a 1920 by 1080 primary screen the document floats as a 1920 by 1080 window at (0,
            // 0); if it is already floating or cannot float, it is docked back only while its
            // model is still attached to a layout root.
            if ( !documentControl.Model.IsFloating && documentControl.Model.CanFloat )
            {
                documentControl.Model.FloatingWidth = SystemParameters.PrimaryScreenWidth;
                documentControl.Model.FloatingHeight = SystemParameters.PrimaryScreenHeight;
                documentControl.Model.FloatingLeft = 0;
                documentControl.Model.FloatingTop = 0;
                documentControl.Model.Float();
            }
            else if ( ((LayoutElement)documentControl.Model).Root != null )
            {
                documentControl.Model.DockAsDocument();
            }

            // The mapper is refreshed right after the toggle; later layout passes refresh it again
            // through LayoutUpdated.
            this.SetHmiPopupLocation( false );
        }

        /// <summary>
        /// Updates the screen origin and scale of the HMI coordinate mapper from the scaled view box.
        /// </summary>
        private void SetHmiPopupLocation( bool forceUpdate = false )
        {
            // A hidden control has no useful screen position, and WPF's PointToScreen throws when
            // the visual is not connected to a presentation source.
            if ( !this.IsVisible )
                return;

            try
            {
                // Expects the view box's first visual child to be a ContainerVisual carrying a
                // ScaleTransform; if either is missing, the mapper is left unchanged.
                ContainerVisual visual = VisualTreeHelper.GetChild( this.viewBox, 0 ) as ContainerVisual;
                if ( visual == null )
                    return;

                ScaleTransform sourceScale = visual.Transform as ScaleTransform;
                if ( sourceScale == null )
                    return;

                // The screen position of the scaled content's top-left corner and its X and Y
                // scale become the mapper's origin and scale; forceUpdate is true only from the
                // timer tick.
                Point designerPoint = visual.PointToScreen(new Point(0, 0));
                UIService.CoordinateMapper.UpdateScreenOriginAndScale( designerPoint, sourceScale.ScaleX,
                    sourceScale.ScaleY, forceUpdate );
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update the HMI screen coordinates when the layout of this control changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestHostControl_LayoutUpdated(object sender, EventArgs e)
        {
          // LayoutUpdated fires often, so this path never forces the update.
          SetHmiPopupLocation( false );
        }

        private void OnLoaded( object sender, RoutedEventArgs e )
        {
            // Find the parent window. Note that, for floating windows, it can be one or more levels up.
            this.ParentWindow = Window.GetWindow( this );

            // A floating window whose root document is a TestHostDocument replaces the window
            // found above; if several match, the last one wins.
            DocumentManager documentManager = DocumentManager.Instance;

            foreach (LayoutFloatingWindowControl w in documentManager.FloatingWindows)
            {
                LayoutDocumentFloatingWindow test = w.Model as LayoutDocumentFloatingWindow;

                if (test == null)
                    continue;
                if (test.RootDocument == null)
                    continue;
                if (test.RootDocument.Content is TestHostDocument)
                {
                    this.ParentWindow = w;
                }
            }

            // Runs once the parent window is known so the first mapping uses the final window.
            this.SetHmiPopupLocation(false);
        }

        private void RegisterEventHandlers()
        {
            if ( m_initialized )
                return;

            m_initialized = true;
            // Together these cover resizing and re-layout; window moves are covered separately
            // through ParentWindow.
            this.LayoutUpdated += this.TestHostControl_LayoutUpdated;
            this.Loaded += this.OnLoaded;
        }

        private void PositionUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Stopping before the refresh makes the timer fire once per Init.
            this.positionUpdateTimer.Stop ();
            this.SetHmiPopupLocation(true);
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            // A window move leaves the layout unchanged, so LayoutUpdated would not fire; this
            // keeps the mapper's screen origin current.
            this.SetHmiPopupLocation(false); 
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the nearest ancestor of the requested
        /// type, or null once the root is passed.
        /// </summary>
        private TParent FindParentOfType<TParent>(DependencyObject child) where TParent : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null)
            { return null; }

            //check if the parent matches the type we're looking for
            TParent parent = parentObject as TParent;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return FindParentOfType<TParent>(parentObject);
            }
        }
        #endregion
    }
}
