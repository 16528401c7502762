/*
 * Hosts a test host control inside an IDE document for run mode, with the run-mode title, content
 * ID and icon. The TestHost setter keeps the document subscribed to the current host's Closing
 * event, so closing the host also closes the document. While OnKeyDown is attached to the global
 * keyboard listener, F11 queues a toggle that floats the document full screen on the primary
 * screen or docks it back. StopTest stops the host and detaches that key handler.
 */
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Windows;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Cognex.Designer.HMI.IDE.TestMode
{
    /// <summary>
    /// Interaction logic for TestHostDocument.xaml
    /// </summary>
    public partial class TestHostDocument : DocumentEditor
    {
        private TestHostControl testHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostDocument"/> class.
        /// </summary>
        public TestHostDocument()
        {
            this.InitializeComponent();
            this.Title = Resources.RunMode;
            this.ContentId = Resources.RunModeID;
            this.IconSource = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/TestRunIcon.png"));
        }

        /// <summary>
        /// The test host control that is part of this document.
        /// </summary>
        public TestHostControl TestHost
        {
            get
            {
                return testHost;
            }
            set
            {
                // Assigning the same instance returns early, which avoids a duplicate Closing
                // subscription and a needless property-change notification.
                if (testHost == value)
                    return;
                // The old host is unsubscribed first so that closing a replaced host no longer
                // closes this document.
                if (testHost != null)
                    testHost.Closing -= new EventHandler<System.ComponentModel.CancelEventArgs>(OnTestHostClosing);
                testHost = value;
                if (testHost != null)
                    testHost.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(OnTestHostClosing);
                this.RaisePropertyChanged(nameof(TestHost));
            }
        }

        /// <summary>
        /// Stops the current test run.
        /// </summary>
        public void StopTest()
        {
            this.TestHost.StopTest();
            // The key handler is removed after the host stops, so F11 stops toggling full screen
            // once the run ends.
            UIService.KeyboardListener.KeyDown -= new RawKeyEventHandler(OnKeyDown);
        }

        /// <summary>
        /// Handle the change of the designer mode.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The mode change args of the event.</param>
        protected override void OnDevEnvModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs args)
        {
        }

        /// <summary>
        /// Walks up the visual tree one parent at a time and returns the nearest ancestor of type
        /// T, or null at the tree root; the starting object itself is never tested.
        /// </summary>
        private T FindParent<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(dependencyObject);
            if (parent == null)
                return default (T);
            return parent as T ?? this.FindParent<T>(parent);
        }

        private void ToggleFullScreen()
        {
            LayoutDocumentControl layoutDocumentControl = this.FindParent<LayoutDocumentControl>(this);
            // A document that is not hosted in an AvalonDock document control has nothing to float
            // or dock, so the toggle does nothing.
            if (layoutDocumentControl == null)
                return;
            // A docked document that can float becomes a window at the top-left corner sized to
            // the primary screen, for example 1920 by 1080. Otherwise it is docked back, but only
            // while it is still attached to a layout root.
            if (!layoutDocumentControl.Model.IsFloating & layoutDocumentControl.Model.CanFloat)
            {
                layoutDocumentControl.Model.FloatingLeft = 0.0;
                layoutDocumentControl.Model.FloatingTop = 0.0;
                layoutDocumentControl.Model.FloatingWidth = SystemParameters.PrimaryScreenWidth;
                layoutDocumentControl.Model.FloatingHeight = SystemParameters.PrimaryScreenHeight;
                layoutDocumentControl.Model.Float();
            }
            else if (((LayoutElement) layoutDocumentControl.Model).Root != null)
            {
                layoutDocumentControl.Model.DockAsDocument();
            }
            // The host recomputes its HMI coordinates after the document's position and size have
            // changed.
            this.TestHost.UpdateHmiCoordinates(false);
        }

        private void OnKeyDown(object sender, RawKeyEventArgs e)
        {
            if (e.Key != System.Windows.Input.Key.F11)
                return;
            // The toggle is queued on the document's dispatcher instead of running inside the key
            // callback.
            this.Dispatcher.BeginInvoke(new Action(TryToggleFullScreen));
        }

        private void OnTestHostClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The host's cancel arguments are left untouched; the host closing only triggers
            // closing this document.
            Vg8GCqlo5.CloseDocument((DocumentEditor)this);
        }

        private void TryToggleFullScreen()
        {
            try
            {
                this.ToggleFullScreen();
            }
            catch (Exception ex)
            {
                nqvHrcQCj.DebugException("Failed to toggle the hmi run mode.", ex);
            }
        }
    }
}
