/*
 * Hosts the WebHMI page in a browser control inside a test-mode document tab, and acts as the
 * filmstrip playback target for the project's Task. The constructor creates a
 * DotNetBrowserAdapter, subscribes to its native-view initialization and points it at the given
 * URI. When the native view is ready, the socket server is fetched from the service locator and a
 * runtime-to-JS interface is created so that page switches refresh the header. A header refresh
 * queries the page's title, fit-to-screen flag and size over the socket server, then writes the
 * label on its dispatcher. Playback is available only in Program or Run mode, and closing the
 * document disposes the adapter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebHMI.IDE.WebEditors.UIAutomation;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.TestMode
{
	/// <summary>
	/// Interaction logic for WebTestHostDocument.xaml
	/// </summary>
    public partial class WebTestHostDocument : DocumentEditor, ITaskFilmstripTarget
	{
        /// <summary>
        /// Display path of the project, shown in the header text.
        /// </summary>
        private readonly string _projectPath;
        private readonly ISerializer _serializer;
        private readonly string _serverName;
        /// <summary>
        /// These three header values are overwritten on every page switch and only feed the label
        /// text.
        /// </summary>
        private string _currentFitToScreenEnabled;
        private string _currentPageTitle;
        private string _currentResolution;
        private IWebEditorAdapter _testHost;
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(WebTestHostDocument));
        /// <summary>
        /// Stays null until the native view has initialized. Calls made before then throw inside
        /// UpdateLocalTag and GetPageProperty, where the exception is caught and logged.
        /// </summary>
        private ICogSocketServer _server;
        /// <summary>
        /// Set only when the adapter's control is a CustomAutomationUIElement; otherwise it stays
        /// null and gets no adapter or server.
        /// </summary>
        private CustomAutomationUIElement _automationUIElement;
        private UIElement _control;
        /// <summary>
        /// Null until the native view initializes, and replaced with a new instance each time it
        /// does.
        /// </summary>
        public IDesignerToJs RuntimeToJsInterface { get; private set; }

		public WebTestHostDocument(string serverName, Uri uri, IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, IProjectSource projectSource,
            ISerializer serializer) : base(modeProvider, viewManager)
		{
            _serverName = serverName;
            _serializer = serializer;
            InitializeComponent();

		    Title = Properties.Resources.WebHMI;
		    Name = "TestMode";
			ContentId = "TestMode";

            // Assigning through the property raises a TestHost change notification.
            TestHost = new DotNetBrowserAdapter();
		    _control = TestHost.Control;

		    if (_control is CustomAutomationUIElement custom2)
		    {
		        _automationUIElement = custom2;
		        _automationUIElement.Adapter = TestHost;
		    }

		    // Keep this subscription ahead of the Source assignment so the server and JS interface
		    // get wired however soon the view initializes.
		    TestHost.NativeViewInitialized += TestHost_NativeViewInitialized;
		    TestHost.Source = uri;

            IconSource = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/dialog_32xLG.png"));
            _projectPath = projectSource.ProjectDisplayPath;

            // In DeviceOnly mode, there is no editor for the Task, so we must look it up directly.
            var register = Locator.Current.GetInstance<IRegister>();
            // DefaultIfEmpty().First() yields null when no Task is registered, and the
            // null-conditional yields null when no IRegister is available.
            _task = register?.FindComponents<Task>().DefaultIfEmpty().First();

            // _canPlayback starts false, so CanPlaybackChanged fires here only if the current mode
            // is Program or Run.
            UpdateCanPlayback();
        }

	    /// <summary>
	    /// The adapter is captured before TestHost is cleared, so bindings see null before
	    /// disposal; a second call finds null and disposes nothing.
	    /// </summary>
	    public void Dispose()
	    {
	        var adapter = _testHost;
            TestHost = null;
	        adapter?.Dispose();
	    }

		public IWebEditorAdapter TestHost
		{
			get { return _testHost; }
			private set
			{
				_testHost = value;
				RaisePropertyChanged("TestHost");
			}
		}

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
            UpdateCanPlayback();
		}

        /// <summary>
        /// Determine the state of playback controls.
        /// </summary>
        private void UpdateCanPlayback()
        {
            // Every mode other than Program or Run turns playback off.
            CanPlayback = DevEnvModeProvider.Mode == DevEnvMode.Program
			        || DevEnvModeProvider.Mode == DevEnvMode.Run;
        }

        #region ITaskFilmstripTarget

        public event EventHandler CanPlaybackChanged;

        private readonly Task _task;
        public Task Task
        {
            get
            {
                return _task;
            }
        }

        private bool _canPlayback = false;
        public bool CanPlayback
        {
            get { return _canPlayback; }
            set
            {
                // The equality guard means CanPlaybackChanged fires only on a real change, not on
                // every mode notification.
                if (value == _canPlayback)
                    return;
                _canPlayback = value;
                CanPlaybackChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Sends the tag name and its serialized value to the page's SetTagValueJSON handler. Any
        /// failure, including a server that is not set yet, is logged at Info level and swallowed.
        /// </summary>
        public void UpdateLocalTag(string tagName, string serializedValue)
        {
            try
            {
                _server.Post("SetTagValueJSON", new object[] { tagName, serializedValue });
            }
            catch (Exception)
            {
                Logger.Info("Unable to update local tag value in WebHMI test mode page.");
            }
        }

		protected override bool GetIsVisibleInTestMode()
		{
			return true;
		}

        /// <summary>
        /// If base.OnClosed throws, Dispose is skipped; either failure is logged and not rethrown.
        /// </summary>
        protected override void OnClosed()
        {
            try
            {
                base.OnClosed();
                Dispose();
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error stopping project", e);
            }
        }

        protected override void OnActiveSet()
        {
            base.OnActiveSet();
            // The browser control is attached on first activation and left in place on later
            // activations.
            if (testBrowserContainer.Content != _control)
            {
                testBrowserContainer.Content = _control;
            }
        }

        /// <summary>
        /// Executes GetPagePropertyJSON on the device and returns the result as a deserialized version of T.
        /// </summary>
        /// <typeparam name="T">Property type.</typeparam>
        /// <param name="propertyName">Page property name.</param>
        /// <returns>Property value as a deserialized version of T.</returns>
        private T GetPageProperty<T>(string propertyName)
        {
            try
            {
                // Takes the first element of the Post result, turns it into a string and
                // deserializes it as T. Any failure returns default(T), so a failed FitToScreen
                // query shows as "Disabled" and a failed title as null.
                var serializedResult = Convert.ToString((_server.Post("GetPagePropertyJSON", new object[] { propertyName })).Result[0]);
                return _serializer.Deserialize<T>(serializedResult);
            }
            catch
            {
                Logger.Info("Unable to query grid visibility in WebHMI editor.");
                return default(T);
            }
        }

        private void TestHost_NativeViewInitialized(object sender, JSMethodArgs e)
        {
            // The server is looked up here rather than in the constructor, so it is resolved only
            // once the page can talk back.
            _server = Locator.Current.GetInstance<ICogSocketServer>();

            // Execution continues with a null server; later posts then fall into their catch
            // blocks.
            if (_server == null)
            {
                Logger.Error("CogSocket server not available for WebHMI <-> GUI communication (runtime).");
            }

            if (_automationUIElement != null)
            {
                _automationUIElement.Server = _server;
            }

            // Page switches reported by the JS side are routed to UpdateHeader.
            var runtimeToJsInterface = new RuntimeToJSInterface();
            runtimeToJsInterface.WebPageSwitched += WebPageSwitched;
            RuntimeToJsInterface = runtimeToJsInterface;
        }

        private void UpdateHeader()
        {
            _currentPageTitle = GetPageProperty<string>(nameof(WebPage.Title));
            _currentFitToScreenEnabled = GetPageProperty<bool>(nameof(WebPage.FitToScreen)) ? "Enabled" : "Disabled";
            // Example: Width "800" and Height "600" give "800x600 px"; if both queries fail the
            // text becomes "x px".
            _currentResolution =  $"{GetPageProperty<string>(nameof(WebPage.Width))}x{GetPageProperty<string>(nameof(WebPage.Height))} px";

            // Invoke runs the update synchronously on the label's dispatcher thread, so
            // UpdateHeader can be called from any thread.
            lblRunModeHeader.Dispatcher.Invoke(() =>
            {
                // Format arguments in order: project path, server name, page title, resolution,
                // fit-to-screen state.
                lblRunModeHeader.Text = string.Format(Properties.Resources.TestMode0On1CurrentPageTitle2Resolution, _projectPath, _serverName,  _currentPageTitle, _currentResolution, _currentFitToScreenEnabled);
            });
        }

        /// <summary>
        /// The string argument is ignored; the header always re-queries the current page.
        /// </summary>
        private void WebPageSwitched(object sender, string e)
        {
            UpdateHeader();
        }
	}
}
