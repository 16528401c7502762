/*
 * Hosts the sample list page of the segmenter web app in a WebView2 control and registers it with
 * the shared ComponentManager under "#/samplelist". The handler returned by that registration does
 * the tool assignment, tool lookup and disposal. RegisterAdditionalProperties syncs read-only
 * IsAccessible through its key and ForceUpdate through the subject fed by its change callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Segmenter.Client.Tool.Interfaces;
using Cognex.WebToolEditControl.Core;
using System.Threading.Tasks;
using System.Reactive.Subjects;

namespace Cognex.Segmenter.Client
{
    /// <summary>
    /// Interaction logic for SampleList.xaml
    /// </summary>
    public partial class SampleList : UserControl, IWebComponent
    {
        public event EventHandler ContentInitialized = delegate { };
        private IWebComponentHandler componentHandler;

        /// <summary>
        /// False until written through this private key, which only the bridge receives.
        /// </summary>
        static readonly DependencyPropertyKey IsAccessiblePropertyKey
            = DependencyProperty.RegisterReadOnly("IsAccessible",
                                                  typeof(bool),
                                                  typeof(SampleList),
                                                  new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Default false. A change callback runs only when the value differs, so to signal again
        /// you must toggle it.
        /// </summary>
        public static readonly DependencyProperty ForceUpdateProperty = DependencyProperty.Register("ForceUpdate", typeof(bool), typeof(SampleList),
            new PropertyMetadata(OnForceUpdatePropertyChanged));

        /// <summary>
        /// Receives each ForceUpdate change; a Subject holds no value for late subscribers.
        /// </summary>
        private Subject<bool> forceUpdateSubject = new Subject<bool>();

        public SampleList()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so changes during XAML loading are ignored by
            // the callback.
            this.componentHandler = ComponentManager.Instance.RegisterUserControl<SampleList>(this,
                SegmenterClient.ApplicationDirectory, "#/samplelist", "SampleListPage");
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
            var component = d as SampleList;
            if (component != null && component?.componentHandler != null)
            {
                component.forceUpdateSubject.OnNext(component.ForceUpdate);
            }
        }

        /// <summary>
        /// Returns the WebView2 declared in the XAML.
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
        }
    }
}
