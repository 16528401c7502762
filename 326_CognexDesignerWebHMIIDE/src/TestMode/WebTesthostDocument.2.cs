using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Reactive.Concurrency;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.WebHMI.IDE.TestMode
{
    using System;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Remote;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Represents the Visualization TestHost
    /// </summary>
    public partial class WebTestHostDocument : DocumentEditor
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(WebTestHostDocument));

        private IWebEditorAdapter testHost;

        /// <summary>
        /// Gets the visualization document editor's internal editor.
        /// </summary>
        /// <value>
        /// The test host.
        /// </value>
        public IWebEditorAdapter TestHost
        {
            get
            {
                return this.testHost;
            }

            private set
            {
                this.testHost = value;
                // Raised so bindings on TestHost pick up both a new host and the null set during
                // Dispose.
                this.RaisePropertyChanged(nameof(TestHost));
            }
        }

        /// <summary>
        /// Exposes the runtime interface to the test host's JavaScript.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="args">The event arguments</param>
        private void SetupWebTestHost(object sender, JSMethodArgs args)
        {
            RuntimeToJSInterface testHostJsInterface = new RuntimeToJSInterface();
            // The header is rebuilt whenever the page reports a page switch, so title and
            // resolution follow navigation.
            testHostJsInterface.WebPageSwitched += WebPageSwitched;

            // This object is what the page's JavaScript can reach; the WebPageSwitched
            // subscription only fires through it.
            this.TestHost.ExposeObjectToJS(testHostJsInterface);
        }

        private void WebPageSwitched(object sender, string e)
        {
            UpdateHeaderText();
        }

        /// <summary>
        /// Called when the development environment mode is changed
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="args">The event arguments</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this WebDocument is visible when the DevEnv current mode is TestMode.
        /// </summary>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Uninitializes the editor.
        /// </summary>
        protected override void OnClosed()
        {
            // Failures in base cleanup are logged and swallowed so closing the document always
            // completes.
            try
            {
                base.OnClosed();
            }
            catch (Exception ex)
            {
                Log.ErrorException("An error occurred unsubscribing to a model event.", ex);
            }
        }

        /// <summary>
        /// Releases the test host.
        /// </summary>
        public void Dispose()
        {
            // Keep a local reference so the property can be cleared, notifying bindings, before
            // the host itself is disposed.
            var testHost = this.TestHost;

            // ReSharper disable once AssignNullToNotNullAttribute
            this.TestHost = null;
            testHost.Dispose();
        }

        private void UpdateHeaderText()
        {
            this.currentPageTitle = this.EvaluateScript<string>("");
            this.testModeState = this.EvaluateScript<bool>("") ? "" : "";
            this.currentResolution = string.Format("", this.EvaluateScript<string>(""), this.EvaluateScript<string>(""));

            // Argument order must match the placeholders in the resource format string: project,
            // unit name, page title, resolution, run state.
            this.lblRunModeHeader.Text = string.Format(
                Resources.TestMode0On1CurrentPageTitle2Resolution,
                this.projectName,
                this.remoteHost.Name,
                this.currentPageTitle,
                this.currentResolution,
                this.testModeState);
        }

        private T EvaluateScript<T>(string script)
        {
            // Evaluate only once the page has defined its editor JS interface. Before that, every
            // lookup returns default(T), which is null for string and false for bool.
            dynamic evaluateCheck = this.TestHost.ExecuteWithResult("typeof Cognex.WebVis.CompactWebEditorJSInterface");
            if (evaluateCheck == null || "undefined".Equals(evaluateCheck))
            {
                return default(T);
            }

            // Wrapping the expression in JSON.stringify returns JSON text, which the serializer
            // can turn into T.
            dynamic result = this.TestHost.ExecuteWithResult(string.Format("JSON.stringify({0})", script));
            try
            {
                T resultValue = (T)this.serializer.Deserialize<T>(result);
                return resultValue;
            }
            catch
            {
                // Any deserialization failure also yields default(T), so a page that is still
                // loading leaves header fields blank instead of throwing.
                return default(T);
            }
        }
    }
}
