/*
 * Hosts the evaluation page of the segmenter web app in a WebView2 control and keeps three boolean
 * dependency properties in step with it. The constructor registers the control with the shared
 * ComponentManager. That call returns the handler used later for tool assignment, tool lookup and
 * disposal. Changing ShowSkipButton or ForceUpdate pushes the new value into that property's
 * Subject. RegisterAdditionalProperties hands each property, its web-side name and its subject to
 * the bridge; IsAccessible goes to the bridge by its key, with no subject.
 */
using Cognex.Segmenter.Client.Tool.Interfaces;
using Cognex.WebToolEditControl.Core;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Segmenter.Client
{
    /// <summary>
    /// Interaction logic for Evaluation.xaml
    /// </summary>
    public partial class Evaluation : UserControl, IWebComponent
    {
        /// <summary>
        /// The empty delegate lets OnContentInitialized raise the event without a null check, even
        /// with no subscribers.
        /// </summary>
        public event EventHandler ContentInitialized = delegate { };
        private IWebComponentHandler componentHandler;

        /// <summary>
        /// Read-only with a default of false. The key is private, so in this class only the bridge,
        /// which receives it in RegisterAdditionalProperties, can write the value.
        /// </summary>
        static readonly DependencyPropertyKey IsAccessiblePropertyKey
            = DependencyProperty.RegisterReadOnly("IsAccessible",
                                                  typeof(bool),
                                                  typeof(Evaluation),
                                                  new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to false. WPF runs the change callback only when the value actually changes, so
        /// setting true twice sends one notification; to send another, set false and then true.
        /// </summary>
        public static readonly DependencyProperty ForceUpdateProperty = DependencyProperty.Register("ForceUpdate", typeof(bool), typeof(Evaluation),
            new PropertyMetadata(OnForceUpdatePropertyChanged));

        /// <summary>
        /// A plain Subject keeps no value, so each change reaches only the observers subscribed at
        /// that moment.
        /// </summary>
        private Subject<bool> forceUpdateSubject = new Subject<bool>();

        public static readonly DependencyProperty ShowSkipButtonProperty =
            DependencyProperty.Register("ShowSkipButton", typeof(bool), typeof(Evaluation),
            new PropertyMetadata(OnShowSkipButtonPropertyChanged));

        private Subject<bool> showSkipButtonSubject = new Subject<bool>();

        public Evaluation()
        {
            InitializeComponent();

            // This runs after InitializeComponent, so values set while the XAML loads find
            // componentHandler null and are not pushed to the subjects.
            this.componentHandler = ComponentManager.Instance.RegisterUserControl<Evaluation>(this,
                SegmenterClient.ApplicationDirectory, "#/evaluation", "EvaluationPage");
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
            var component = d as Evaluation;
            if (component != null && component?.componentHandler != null)
            {
                component.forceUpdateSubject.OnNext(component.ForceUpdate);
            }
        }

        public bool ShowSkipButton
        {
            get { return (bool)GetValue(ShowSkipButtonProperty); }
            set { SetValue(ShowSkipButtonProperty, value); }
        }

        private static void OnShowSkipButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var component = d as Evaluation;
            if (component != null && component.componentHandler != null)
            {
                component.showSkipButtonSubject.OnNext(component.ShowSkipButton);
            }
        }

        /// <summary>
        /// webView is the WebView2 element declared in the XAML.
        /// </summary>
        public Microsoft.Web.WebView2.Wpf.WebView2 WebView => webView;

        public async Task AssignToolAsync(string toolId)
        {
            await componentHandler.AssignToolAsync(toolId);
        }

        public async Task<string> GetToolId() => await componentHandler.GetToolId();

        public void Dispose()
        {
            componentHandler.Dispose();
            webView.Dispose();
        }

        public void OnContentInitialized()
        {
            ContentInitialized(this, EventArgs.Empty);
        }

        public void RegisterAdditionalProperties(Cognex.WebCommunicationBridge.Wpf.WebCommunicationBridge<WebEditControlMessage> bridge)
        {
            bridge.AddDependencyPropertySync<bool>(this, IsAccessiblePropertyKey, "isAccessible");
            bridge.AddDependencyPropertySync(this, ShowSkipButtonProperty, "showSkipButton", showSkipButtonSubject);
            bridge.AddDependencyPropertySync(this, ForceUpdateProperty, "forceUpdate", forceUpdateSubject);
        }
    }
}
