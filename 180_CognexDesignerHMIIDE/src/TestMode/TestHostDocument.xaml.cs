/*
 * Runs a test inside a docked document and switches it between docked and full-screen floating
 * when F11 is pressed. The TestHost setter moves the Closing subscription to each new host, so
 * closing the host closes this document. The F11 handler queues the layout change on the
 * dispatcher. AssignFloatingPosition then walks up the visual tree to the LayoutDocumentControl
 * and either floats or docks its model. StopTest stops the host and detaches the keyboard handler.
 */
using Cognex.Designer.IDE.Documents;
using System;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using System.Windows;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal;
using System.Windows.Media;
using Cognex.Designer.Editor.Modes;
using System.ComponentModel;

namespace Cognex.Designer.HMI.IDE.TestMode
{
    /// <summary>
    /// Interaction logic for TestHostDocument.xaml.
    /// </summary>
    public partial class TestHostDocument : DocumentEditor
    {
        private TestHostControl _testHost;

        public TestHostControl TestHost
        {
            get
            {
                return _testHost;
            }

            set
            {
                // Skipping equal values avoids raising PropertyChanged and attaching the same
                // Closing handler a second time.
                if (_testHost != value)
                {
                    // Detaching from the previous host keeps a replaced host from closing this
                    // document later.
                    if (_testHost != null)
                    {
                        _testHost.Closing -= new EventHandler<System.ComponentModel.CancelEventArgs>(Test_Host_Closing);
                    }

                    _testHost = value;

                    if (_testHost != null)
                    {
                        _testHost.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(Test_Host_Closing);
                    }

                    RaisePropertyChanged(nameof(TestHost));
                }
            }
        }

        public void StopTest()
        {
            // No null check comes first, so this throws if TestHost has not been set.
            TestHost.StopTest();
            UIService.KeyboardListener.KeyDown -= UIService_KeyboardListener_KeyDown;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
        }

        /// <summary>
        /// The search starts at the parent, so current itself is never returned even if it is a T.
        /// It returns null when the root is reached without a match.
        /// </summary>
        private T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(current);

            // Didn't find layoutcontrol, then return null.
            if (parent == null)
            {
                return null;
            }

            if (parent is T)
            {
                return parent as T;
            }

            return FindAncestor<T>(parent);
        }

        private void AssignFloatingPosition()
        {
            LayoutDocumentControl control = FindAncestor<LayoutDocumentControl>(this);

            if (control == null)
            {
                return;
            }

            // Docked content that can float becomes a window covering the primary screen from its
            // top-left corner. In any other case, content with a root is docked as a document, so
            // repeated F11 presses alternate between the two.
            if (!((LayoutContent)control.Model).IsFloating && ((LayoutContent)control.Model).CanFloat)
            {
                ((LayoutContent)control.Model).FloatingWidth = SystemParameters.PrimaryScreenWidth;
                ((LayoutContent)control.Model).FloatingHeight = SystemParameters.PrimaryScreenHeight;
                ((LayoutContent)control.Model).FloatingLeft = 0;
                ((LayoutContent)control.Model).FloatingTop = 0;
                ((LayoutContent)control.Model).Float();
            }
            else if (((LayoutContent)control.Model).Root != null)
            {
                ((LayoutContent)control.Model).DockAsDocument();
            }

            // This runs after whichever branch was taken, so HMI coordinates are refreshed for the
            // new placement. It also runs when neither branch applied.
            TestHost.UpdateHmiCoordinates(false);
        }

        private void TryAssignFloatingPosition()
        {
            try
            {
                AssignFloatingPosition();
            }
            catch (Exception)
            {
            }
        }

        private void UIService_KeyboardListener_KeyDown(object sender, RawKeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F11)
            {
                // BeginInvoke queues the layout change on the UI thread rather than running it
                // inside the key event.
                this.Dispatcher.BeginInvoke(new Action(TryAssignFloatingPosition));
            }
        }

        private void Test_Host_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Instance.CloseDocument(this);
        }
    }
}
