using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Cognex.Designer.HMI.IDE.TestMode
{
    /// <summary>
    /// Interaction logic for TestHostDocument.xaml
    /// </summary>		
    public partial class TestHostDocument : DocumentEditor, IComponentConnector
    {
        private static readonly Cognex.Diagnostics.Logging.ILogger logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(TestHostDocument));
        private TestHostControl testHost;
        private bool _contentLoaded;

        public TestHostControl TestHost
        {
           get
           {
             return testHost;
           }
           set
           {
             if (testHost == value)
               return;
             if (testHost != null)
               testHost.Closing -= new EventHandler<CancelEventArgs>(OnTestHostClosing);
             testHost = value;
             if (testHost != null)
               testHost.Closing += new EventHandler<CancelEventArgs>(OnTestHostClosing);
             RaisePropertyChanged("TestHost");
           }
        }

        public void StopTest()
        {
            TestHost.StopTest();
            UIService.KeyboardListener.KeyDown -= new RawKeyEventHandler(this.OnKeyDown);
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
        }

        private T FindParent<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(dependencyObject);
            if (parent == null)
                return default(T);
            return parent is T obj ? obj : FindParent<T>(parent);
        }

        private void ToggleFullScreen()
        {
            LayoutDocumentControl parent1 = FindParent<LayoutDocumentControl>(this);
            if (parent1 == null)
                return;
            LayoutContent model = parent1.Model;
            if (!model.IsFloating && model.CanFloat)
            {
                model.FloatingWidth = SystemParameters.PrimaryScreenWidth;
                model.FloatingHeight = SystemParameters.PrimaryScreenHeight;
                model.FloatingLeft = 0.0;
                model.FloatingTop = 0.0;
                model.Float();
            }
            else if (model.Root != null)
            {
                model.DockAsDocument();
            }
            TestHost.UpdateHmiCoordinates(false);
        }

        private void OnKeyDown(object sender, RawKeyEventArgs e)
        {
            if (e.Key != System.Windows.Input.Key.F11)
                return;
            Dispatcher.BeginInvoke((Delegate)new Action(this.OnToggleFullScreenRequested), Array.Empty<object>());
        }

        private void OnTestHostClosing(object sender, CancelEventArgs e)
        {
            DocumentManager.CloseDocument((DocumentEditor)this);
        }

        private void OnToggleFullScreenRequested()
        {
            try
            {
                ToggleFullScreen();
            }
            catch (Exception ex)
            {
                logger.DebugException("Failed to toggle the full screen test view.", ex);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent((object)this, new Uri("/Cognex.Designer.HMI.IDE;component/testmode/testhostdocument.xaml", UriKind.Relative));
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }
    }
}
