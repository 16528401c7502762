/*
 * Hosts the main page of the segmenter web app in a WebView2 control and registers it with the
 * shared ComponentManager under the "#/mainpage" route. Tool assignment, tool lookup and disposal
 * go through the handler that registration returns. ShowSkipButton and ForceUpdate each have a
 * change callback feeding a Subject, and both subjects go to the bridge in
 * RegisterAdditionalProperties. Unlike the other pages, this one has no IsAccessible property to
 * sync.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Cognex.WebToolEditControl.Core;

namespace Cognex.Segmenter.Client
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : UserControl, IWebComponent
    {
        public event EventHandler ContentInitialized = delegate { };
        private IWebComponentHandler componentHandler;
        /// <summary>
        /// Defaults to false. The callback fires only on a real change, and only once
        /// componentHandler is set.
        /// </summary>
        public static readonly DependencyProperty ShowSkipButtonProperty = DependencyProperty.Register("ShowSkipButton", typeof(bool), typeof(MainPage),
            new PropertyMetadata(OnShowSkipButtonPropertyChanged));

        /// <summary>
        /// Carries each ShowSkipButton change to the bridge; values emitted before anything
        /// subscribes are not replayed.
        /// </summary>
        private Subject<bool> showSkipButtonSubject = new Subject<bool>();

        public static readonly DependencyProperty ForceUpdateProperty = DependencyProperty.Register("ForceUpdate", typeof(bool), typeof(MainPage),
            new PropertyMetadata(OnForceUpdatePropertyChanged));

        /// <summary>
        /// Same pattern as showSkipButtonSubject, fed by OnForceUpdatePropertyChanged.
        /// </summary>
        private Subject<bool> forceUpdateSubject = new Subject<bool>();
        
        public MainPage()
        {
            InitializeComponent();
            // This follows InitializeComponent, so values applied by the XAML arrive while
            // componentHandler is still null and are not forwarded.
            this.componentHandler = ComponentManager.Instance.RegisterUserControl<MainPage>(this,
                SegmenterClient.ApplicationDirectory, "#/mainpage", "MainPage");
        }

        public bool ShowSkipButton
        {
            get { return (bool)GetValue(ShowSkipButtonProperty); }
            set { SetValue(ShowSkipButtonProperty, value); }
        }

        private static void OnShowSkipButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var component = d as MainPage;
            if (component != null && component?.componentHandler != null)
            {
                component.showSkipButtonSubject.OnNext(component.ShowSkipButton);
            }
        }

        public Microsoft.Web.WebView2.Wpf.WebView2 WebView => webView;

        public bool ForceUpdate
        {
            get { return (bool)GetValue(ForceUpdateProperty); }
            set { SetValue(ForceUpdateProperty, value); }
        }

        /// <summary>
        /// Sends component.ForceUpdate, which equals e.NewValue here; for example, toggling false
        /// to true emits true.
        /// </summary>
        private static void OnForceUpdatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var component = d as MainPage;
            if (component != null && component?.componentHandler != null)
            {
                component.forceUpdateSubject.OnNext(component.ForceUpdate);
            }
        }

        public async Task AssignToolAsync(string toolId)
        {
            await componentHandler.AssignToolAsync(toolId);
        }

        public void OnContentInitialized()
        {
            ContentInitialized(this, EventArgs.Empty);
        }
        public async Task<string> GetToolId() => await componentHandler.GetToolId();

        public void RegisterAdditionalProperties(Cognex.WebCommunicationBridge.Wpf.WebCommunicationBridge<WebEditControlMessage> bridge)
        {
            bridge.AddDependencyPropertySync(this, ShowSkipButtonProperty, "showSkipButton", showSkipButtonSubject);
            bridge.AddDependencyPropertySync(this, ForceUpdateProperty, "forceUpdate", forceUpdateSubject);
        }

        public void Dispose()
        {
            componentHandler.Dispose();
            webView.Dispose();
        }
    }
}
