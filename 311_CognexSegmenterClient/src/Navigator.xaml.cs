/*
 * Hosts the navigator page of the segmenter web app in a WebView2 control and registers it with
 * the shared ComponentManager under "#/navigator". The handler returned by that call does tool
 * assignment, tool lookup and disposal. Three boolean properties are synced through the bridge:
 * IsAccessible by its private key, and ForceUpdate and ShowTrainButton with the subjects their
 * change callbacks feed.
 */
using Cognex.WebToolEditControl.Core;
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Segmenter.Client
{
    /// <summary>
    /// Interaction logic for Navigator.xaml
    /// </summary>
    public partial class Navigator : UserControl, IWebComponent
    {
        public event EventHandler ContentInitialized = delegate { };
        private IWebComponentHandler componentHandler;

        /// <summary>
        /// Read-only, default false; writable only through the private key that the bridge
        /// receives.
        /// </summary>
        static readonly DependencyPropertyKey IsAccessiblePropertyKey
            = DependencyProperty.RegisterReadOnly("IsAccessible",
                                                  typeof(bool),
                                                  typeof(Navigator),
                                                  new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Default false; setting an equal value raises no callback and so emits nothing.
        /// </summary>
        public static readonly DependencyProperty ForceUpdateProperty = DependencyProperty.Register("ForceUpdate", typeof(bool), typeof(Navigator),
            new PropertyMetadata(OnForceUpdatePropertyChanged));

        private Subject<bool> forceUpdateSubject = new Subject<bool>();

        /// <summary>
        /// Unlike the other flags this defaults to true. Setting true on a fresh control is
        /// therefore no change and emits nothing; only a move to false, or back from it, reaches
        /// the subject.
        /// </summary>
        public static readonly DependencyProperty ShowTrainButtonProperty =
            DependencyProperty.Register("ShowTrainButton", typeof(bool), typeof(Navigator),
            new PropertyMetadata(true, OnShowTrainButtonPropertyChanged));

        /// <summary>
        /// Hot subject: a value pushed before the bridge subscribes is lost, and nothing is
        /// replayed.
        /// </summary>
        private Subject<bool> showTrainButtonSubject = new Subject<bool>();

        public Navigator()
        {
            InitializeComponent();

            // This comes after InitializeComponent, so property values set from XAML are not
            // forwarded, because componentHandler is still null then.
            this.componentHandler = ComponentManager.Instance.RegisterUserControl<Navigator>(this,
                SegmenterClient.ApplicationDirectory, "#/navigator", "NavigatorPage");
        }

        public bool IsAccessible
        {
            get { return (bool)GetValue(IsAccessiblePropertyKey.DependencyProperty); }
        }

        public bool ForceUpdate
        {
            get { return (bool)GetValue(ForceUpdateProperty); }
            set { SetValue(ForceUpdateProperty, value); }
        }

        private static void OnForceUpdatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var component = d as Navigator;
            if (component != null && component?.componentHandler != null)
            {
                component.forceUpdateSubject.OnNext(component.ForceUpdate);
            }
        }

        public bool ShowTrainButton
        {
            get { return (bool)GetValue(ShowTrainButtonProperty); }
            set { SetValue(ShowTrainButtonProperty, value); }
        }

        private static void OnShowTrainButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var component = d as Navigator;
            if (component != null && component?.componentHandler != null)
            {
                // Emits the current value, the same as e.NewValue, for example false when the
                // button is hidden.
                component.showTrainButtonSubject.OnNext(component.ShowTrainButton);
            }
        }

        /// <summary>
        /// The WebView2 element named webView in the XAML.
        /// </summary>
        public Microsoft.Web.WebView2.Wpf.WebView2 WebView => webView;

        public async Task AssignToolAsync(string toolId)
        {
            await componentHandler.AssignToolAsync(toolId);
        }

        public void Dispose()
        {
            componentHandler.Dispose();
            webView.Dispose();
        }

        public void OnContentInitialized()
        {
            ContentInitialized(this, EventArgs.Empty);
        }

        public async Task<string> GetToolId() => await componentHandler.GetToolId();

        public void RegisterAdditionalProperties(Cognex.WebCommunicationBridge.Wpf.WebCommunicationBridge<WebEditControlMessage> bridge)
        {
            bridge.AddDependencyPropertySync<bool>(this, IsAccessiblePropertyKey, "isAccessible");
            bridge.AddDependencyPropertySync(this, ForceUpdateProperty, "forceUpdate", forceUpdateSubject);
            bridge.AddDependencyPropertySync(this, ShowTrainButtonProperty, "showTrainButton", showTrainButtonSubject);
        }
    }
}
