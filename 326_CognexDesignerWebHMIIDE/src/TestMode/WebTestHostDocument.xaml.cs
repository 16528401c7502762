/*
 * Hosts a web editor adapter as a test-mode document and shows a header built from values read out
 * of the hosted page. When the page raises the event handled by AddJSObject, a
 * RuntimeToJSInterface object is exposed to JavaScript and its page-switch event is wired to
 * refresh the header. The header is rebuilt on each page switch. Closing the document disposes the
 * host.
 */
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Diagnostics.Logging;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.TestMode
{
    public partial class WebTestHostDocument : DocumentEditor
    {
        private static readonly ILogger logger;

        private IWebEditorAdapter testHost;
        private ISerializer serializer;

        private string targetName;
        private string projectPath;
        private string currentPageTitle;
        private string resolutionString;
        private string runmode;

        public IWebEditorAdapter TestHost
        {
            get { return testHost; }
            // Raising the change notification lets bindings see when the host is replaced or
            // cleared.
            private set
            {
                testHost = value;
                RaisePropertyChanged(nameof(TestHost));
            }
        }

        /// <summary>
        /// Clearing TestHost before disposing means a second call finds null and returns without
        /// disposing again.
        /// </summary>
        public void Dispose()
        {
            var host = TestHost;
            TestHost = null;
            if (host == null) return;
            host.Dispose();
        }

        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Errors from the base close or from disposal are logged rather than thrown.
        /// </summary>
        protected override void OnClosed()
       {
            try
            {
                base.OnClosed();
                this.Dispose();
            }
            catch(Exception exception)
            {
                logger.ErrorException(nameof (OnClosed), exception);
            }
        }

        protected override void OnDevEnvModeChanged(object sender, Editor.Modes.DevEnvModeChangedEventArgs args)
        {
        }

        static WebTestHostDocument()
        {
            logger = LogManager.GetLogger(typeof(WebTestHostDocument));
        }

        public WebTestHostDocument()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns default(T) when the page has no GlobalDeviceConnectionInfo or when the returned
        /// JSON cannot be parsed. The expression is inserted verbatim into the script text.
        /// </summary>
        private T TestHostEval<T>(string expression)
        {
            dynamic dyn = this.TestHost.ExecuteWithResult("GlobalDeviceConnectionInfo");
            if (dyn == null || dyn == false)
            {
                return default(T);
            }
            dynamic sessionInfoString = this.TestHost.ExecuteWithResult(string.Format("GlobalDeviceConnectionInfo.DeserializeObject(Baysic.JsonString.FromJsonFormat({0}))", expression));
            try
            {
                return (T)serializer.FromJson<T>(sessionInfoString);
            }
            catch
            {
                return default(T);
            }
        }

        private void AddJSObject(object sender, JSMethodArgs e)
        {
            // create & publish the JS API object in JS space
            var jsInterface = new RuntimeToJSInterface();
            jsInterface.WebPageSwitched += OnPageSwitched;
            this.TestHost.ExposeObjectToJS(jsInterface);
            UpdateHeader();
        }

        void UpdateHeader()
        {
            currentPageTitle = TestHostEval<string>("MachineModel.CurrentPage.Title");
            // If the flag cannot be read, it defaults to false, so the design header is shown.
            runmode = (string)(TestHostEval<bool>("IsUpdateMode") ? Properties.Resources.RuntimeHeader : Properties.Resources.DesignHeader);
            // Page values "1024" and "768" give "1024x768px".
            resolutionString = $"{TestHostEval<string>("DevicePropertyList.ScreenWidth")}x{TestHostEval<string>("DevicePropertyList.ScreenHeight")}px";

            lblRunModeHeader.Text = string.Format(Properties.Resources.TestMode0On1CurrentPageTitle2Resolution, targetName, projectPath, currentPageTitle, resolutionString, runmode);
        }

        /// <summary>
        /// A page switch changes the title, so the whole header is rebuilt.
        /// </summary>
        private void OnPageSwitched(object sender, string e)
        {
            UpdateHeader();
        }
    }
}
