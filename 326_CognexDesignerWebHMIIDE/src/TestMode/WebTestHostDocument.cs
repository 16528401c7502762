/*
 * Hosts a web test adapter as an IDE document and shows a run-mode header describing the running
 * web page. When the host registers, an object is exposed to JavaScript; its page-switch event
 * refreshes the header. Each refresh reads the page's global runtime object by executing script
 * and deserializing the JSON it returns. Closing the document runs the base closing logic and then
 * disposes the host, logging any exception.
 */
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Diagnostics.Logging;
using System;
using System.Reflection.Emit;

namespace Cognex.Designer.WebHMI.IDE.TestMode
{
    /// <summary>
    /// Interaction logic for WebTestHostDocument.xaml
    /// </summary>
    public partial class WebTestHostDocument : DocumentEditor
    {
        /// <summary>
        /// Shared by all instances and created once in the static constructor.
        /// </summary>
        private static readonly ILogger Logger;

        private IWebEditorAdapter _testHost;
        private ISerializer _serializer;

        private string _projectName;
        private string _projectLocation;
        private string _currentPageTitle;
        private string _resolution;
        private string _testModeState;

        static WebTestHostDocument()
        {
            Logger = LogManager.GetLogger(typeof(WebTestHostDocument));
        }
        public WebTestHostDocument()
        {
            InitializeComponent();
            Title = Properties.Resources.RunMode;
            IconSource = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/EventTables_16x16.png",
                                                            UriKind.RelativeOrAbsolute));
        }        

        public void Dispose()
        {
            // The field is copied to a local before the property is cleared, so PropertyChanged
            // fires with null before the adapter is disposed; a second call sees null and returns
            // early.
            IWebEditorAdapter testHost = _testHost;
            TestHost = null;
            if (testHost == null)
            {
                return;
            }
            ((IDisposable)testHost).Dispose();
        }

        public IWebEditorAdapter TestHost
        {
            get => _testHost;
            private set
            {
                _testHost = value;
                RaisePropertyChanged(nameof(TestHost));
            }
        }

        protected override bool GetIsVisibleInTestMode()
        {
            // Make sure that this document is visible while in test mode
            // 
            return true;
        }

        /// <summary>
        /// Exceptions from base closing or from disposing are logged here rather than propagated.
        /// </summary>
        protected override void OnClosed()
        {
            try
            {
                base.OnClosed();
                Dispose();
            }
            catch (Exception ex)
            {
               Logger.ErrorException("WebTestHostDocument.OnClosed",ex);
            }
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // this window is also shown while in Run mode
        }

        /// <summary>
        /// Returns default(T) when the runtime global is undefined, when the check yields null or
        /// false, or when deserialization throws. With name "screenWidth" the script is
        /// JSON.stringify(runtime['screenWidth']); the name goes between single quotes as given, so
        /// it must be a plain property name.
        /// </summary>
        private T GetRuntimeProperty<T>(string name)
        {
            dynamic ready = TestHost.ExecuteWithResult("typeof runtime !== 'undefined'");
            if (ready == null || ready == false)
            {
                return default(T);
            }

            dynamic json = TestHost.ExecuteWithResult(string.Format("JSON.stringify(runtime['{0}'])", name));
            try
            {
                return (T)_serializer.Deserialize<T>(json);
            }
            catch
            {
                return default(T);
            }
        }

        private void OnTestHostRegistered(object sender, JSMethodArgs e)
        {
            // A new interface object is created for each registration, and its handler is attached
            // before it is exposed to the page.
            RuntimeToJSInterface runtimeToJSInterface = new RuntimeToJSInterface();

            // hook-up the event to update the runmode header
            runtimeToJSInterface.WebPageSwitched += this.WebPageSwitched;
            TestHost.ExposeObjectToJS(runtimeToJSInterface);

            // Fills the header at once instead of waiting for the first page switch.
            this.UpdateRunModeHeader();
        }

        private void UpdateRunModeHeader()
        {
            _currentPageTitle = this.GetRuntimeProperty<string>("currentPageTitle");
            // A missing runtime yields false here, so the state reads "Off".
            _testModeState = this.GetRuntimeProperty<bool>("isTestModeOn") ? "On" : "Off";
            // Width "1920" and height "1080" give "1920x1080"; values that come back null format
            // as empty, giving "x".
            _resolution = String.Format("{0}x{1}",
                                        this.GetRuntimeProperty<string>("screenWidth"),
                                        this.GetRuntimeProperty<string>("screenHeight"));

            // Arguments are passed in the order project name, location, page title, resolution and
            // test-mode state.
            lblRunModeHeader.Text = String.Format(Cognex.Designer.WebHMI.IDE.Properties.Resources.TestMode0On1CurrentPageTitle2Resolution,
                                                _projectName,
                                                _projectLocation,
                                                _currentPageTitle,
                                                _resolution,
                                                _testModeState);
        }

        private void WebPageSwitched(object sender, string newUrl)
        {
            // The new URL is ignored; every field of the header is read again from the runtime.
            UpdateRunModeHeader();
        }
    }
}
