/*
 * Manages a single WebHMI test host document for the IDE. Open builds a URL from the active
 * controller's HTTP root, adds the IDE's socket server port, the last login and a random window id
 * to its query, and hands a new WebTestHostDocument to the document manager. The instance stays in
 * a field until it is closed, either through Close or by the document's own Closed event. After
 * that, the next Open creates a fresh one. Being shared, every importer works with the same
 * document.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.IDE.Documents.Internal;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Remote.Editor;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Remote.Interfaces;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.WebHMI.IDE.TestMode;
    using Microsoft.VisualBasic.Devices;
    using System.Web;
    using System;
    using System.Composition;

    [ExportAttribute(typeof(ITestModeDocument))]
    [SharedAttribute]
    public class TestModeDocument : ITestModeDocument
    {
        private readonly IActiveController _sensor;

        private readonly IRemoteAuthentication _authenticationSerivce;

        private readonly IDocumentManager _documentManager;

        private readonly IDevEnvModeProvider _modeProvider;

        private readonly IDevEnvViewManager _viewManager;

        private readonly IProjectSource _project;

        private readonly ISerializer _serializer;

        private readonly ICogSocketServer _cogSocketServer;

        /// <summary>
        /// The field is null while no test host is open, and Open checks it to avoid opening a
        /// second document.
        /// </summary>
        private WebTestHostDocument _webTestHostDocument;

        [ImportingConstructorAttribute]
        public TestModeDocument(
            IActiveController controller,
            IRemoteAuthentication authentication,
            IDocumentManager documentManager,
            IDevEnvModeProvider modeProvider,
            IDevEnvViewManager viewManger,
            IProjectSource projectSource,
            ISerializer serializer,
            ICogSocketServer cogSocketServer)
        {
            this._sensor = controller;
            this._authenticationSerivce = authentication;
            this._documentManager = documentManager;
            this._modeProvider = modeProvider;
            this._viewManager = viewManger;
            this._project = projectSource;
            this._serializer = serializer;
            this._cogSocketServer = cogSocketServer;

        }

        public void Open()
        {
            if (this._webTestHostDocument == null)
            {
                var uri = new UriBuilder(this._sensor.Info.HttpRootUrl);
                // Existing query parameters of the root URL are kept, and the entries below are
                // added or overwrite ones with the same name.
                var httpGetParameters = HttpUtility.ParseQueryString(uri.Query);

                httpGetParameters[(string)"caller"] = (string)"ide";
                // For example, a socket server on port 5000 adds IDEServerPort=5000 to the query.
                httpGetParameters[(string)"IDEServerPort"] = this._cogSocketServer.Port.ToString();
                httpGetParameters[(string)"UserName"] = this._authenticationSerivce.LastUserName;
                httpGetParameters[(string)"password"] = this._authenticationSerivce.LastPassword;
                // Random.Next yields a non-negative int, which gives each opened window its own
                // id.
                httpGetParameters[(string)"UniqueWindowId"] = new Random().Next().ToString();

                uri.Query = httpGetParameters.ToString();

                // This is the local machine's name, taken from the Visual Basic Computer class. It
                // is passed as the first argument of the new test host document.
                string fullCamName = (string)new Computer().Name;

                this._webTestHostDocument = new WebTestHostDocument(fullCamName, uri.Uri, this._modeProvider, this._viewManager, this._project, this._serializer);
                // The handler clears the field when the document closes itself, so a later Open
                // builds a new one.
                this._webTestHostDocument.Closed += CloseWebTestHostDocument;

                this._documentManager.OpenDocument(this._webTestHostDocument);
            }
        }

        public void Close()
        {
            if (this._webTestHostDocument != null)
            {
                this._webTestHostDocument.Remove();
                this.DisposeWebTestHostDocument();
            }
        }

        public WebTestHostDocument WebTestHostDocument
        {
            get
            {
                return this._webTestHostDocument;
            }

            set
            {
                this._webTestHostDocument = value;
            }
        }

        private void CloseWebTestHostDocument(object sender, EventArgs e)
        {
            this.DisposeWebTestHostDocument();
        }

        private void DisposeWebTestHostDocument()
        {
            // The handler is unsubscribed before disposing so the old document no longer
            // references this object. Clearing the field afterwards lets Open create a new
            // document next time.
            this._webTestHostDocument.Closed -= CloseWebTestHostDocument;
            this._webTestHostDocument.Dispose();
            this._webTestHostDocument = null;
        }
    }
}
