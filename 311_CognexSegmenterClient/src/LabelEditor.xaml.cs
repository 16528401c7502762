/*
 * Hosts the label editor page of the segmenter web app in a WebView2 control and registers it with
 * the shared ComponentManager under the "#/editlabel" route. The returned handler does the tool
 * assignment, tool lookup and disposal. Two boolean properties are synced through the bridge:
 * read-only IsAccessible by its key, and ForceUpdate together with the subject its change callback
 * feeds.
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
    /// Interaction logic for LabelEditor.xaml
    /// </summary>
    public partial class LabelEditor : UserControl, IWebComponent
    {
        public event EventHandler ContentInitialized = delegate { };
        private IWebComponentHandler componentHandler;

        /// <summary>
        /// Only code holding this private key can set the value; here the key is passed only to the
        /// bridge.
        /// </summary>
        static readonly DependencyPropertyKey IsAccessiblePropertyKey
            = DependencyProperty.RegisterReadOnly("IsAccessible",
                                                  typeof(bool),
                                                  typeof(LabelEditor),
                                                  new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Bool default false. An assignment that leaves the value unchanged raises no callback, so
        /// repeating true sends nothing new.
        /// </summary>
        public static readonly DependencyProperty ForceUpdateProperty = DependencyProperty.Register("ForceUpdate", typeof(bool), typeof(LabelEditor),
            new PropertyMetadata(OnForceUpdatePropertyChanged));

        private Subject<bool> forceUpdateSubject = new Subject<bool>();

        public LabelEditor()
        {
            InitializeComponent();

            // Property changes made before this assignment, during XAML loading, are skipped by
            // the change callback.
            this.componentHandler = ComponentManager.Instance.RegisterUserControl<LabelEditor>(this,
                SegmenterClient.ApplicationDirectory, "#/editlabel", "LabelEditorPage");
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
            var component = d as LabelEditor;
            if (component != null && component?.componentHandler != null)
            {
                component.forceUpdateSubject.OnNext(component.ForceUpdate);
            }
        }

        /// <summary>
        /// Exposes the XAML-declared WebView2 that shows the page.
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
