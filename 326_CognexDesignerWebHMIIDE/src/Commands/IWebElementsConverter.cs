/*
 * Defines the contracts used by the web HMI editor and a test-mode document that hosts a running
 * page. The interfaces cover z-order moves, hooks for added and removed elements, converters that
 * turn an arbitrary object into web elements at a page position, a callback for local tag changes,
 * the editor surface, and the browser adapter that runs script. WebTestHostDocument holds one
 * adapter. When the native view initializes, it exposes a runtime object whose page-switch event
 * rebuilds the header. Each header value is read by script, guarded by a readiness check.
 */
using System;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    /// <summary>
    /// Four stacking-order moves, listed from the most drastic move down to the most drastic move
    /// up.
    /// </summary>
    public enum ZOrderCommand
    {
        SendToBottom,
        SendBackward,
        BringForward,
        BringToTop
    }
}
namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    /// <summary>
    /// Callbacks an editor receives when a web element is added to or removed from the document.
    /// </summary>
    public interface IWebEditorHooks
    {
        void WebElementAdded(IWebElement webElement);
        void WebElementRemoved(IWebElement webElement);
    }
}
namespace Cognex.Designer.WebHMI.IDE.HMIConverters
{
    /// <summary>
    /// Try-pattern conversion: the result says whether elements were produced, and the elements
    /// come back through the out array.
    /// </summary>
    public interface IObjectToWebElementsConverter
    {
        bool TryConvert
        (
            object obj,
            Cognex.Designer.WebHMI.Controls.WebPage page,
            System.Windows.Point position,
            bool addCaption,
            out WebElement[] elements
        );
    }
}
namespace Cognex.Designer.WebHMI.IDE.HMIConverters
{
    /// <summary>
    /// Split form of conversion: callers test CanConvert first, then call Convert with the page,
    /// drop position and caption flag.
    /// </summary>
    public interface IWebElementsConverter
    {
        int Order { get; }
        bool CanConvert(object obj);

        WebElement[] Convert
        (
            object obj,
            Cognex.Designer.WebHMI.Controls.WebPage page,
            System.Windows.Point position,
            bool addCaption
        );
    }
}
namespace Cognex.Designer.WebHMI.IDE.Internal
{
    public interface ILocalTagsInEmbeddedBrowser
    {
        void LocalTagChangedInEmbeddedBrowser(string tagName, object newValue);
    }
}
namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    /// <summary>
    /// Editor surface keyed mostly by element guid strings: creation, loading, deletion, parenting,
    /// properties, selection, z-order, zoom and page properties.
    /// </summary>
    public interface IWebEditor : System.IDisposable
    {
        bool Enabled { set; }
        bool ShowGrid { get; set; }
        System.Uri Source { get; set; }
        Cognex.Designer.WebHMI.Controls.WebPage Page { get; set; }
        IWebEditorAdapter Adapter { get; }
        void CreateControl(IWebElement element, System.Windows.Point location, string parentGuid);
        void LoadControl(WebElement element);
        void LoadControls(IWebElement[] elements);
        /// <summary>
        /// These overloads take a point as well as the element and place the loaded controls by
        /// that offset.
        /// </summary>
        void LoadControl(WebElement element, System.Windows.Point offset);
        void LoadControls(IWebElement[] element, System.Windows.Point offset);
        void DeleteControl(IWebElement webElement);
        void DeleteControls(IWebElement[] guid);
        void RefreshEmbeddedPages();
        void RemoveEventHandlers(IWebElement webElement);
        void AddEventHandlers(IWebElement webElement);

        void ChangeControlParent(string guid, string newParentGuid);
        void SetControlProperty(string guid, string propertyName, object value);
        object GetControlProperty(string guid, System.Reflection.PropertyInfo prop);
        T GetControlProperty<T>(string guid, string propName);

        void SelectControl(string guid);
        void SelectControls(string[] guids);
        void DeselectControl(string guid);
        void ClearSelection();
        bool IsControlSelected(string guid);

        int GetZIndex(string guid);
        void SetZIndex(string guid, int index);
        void SetZIndices(string[] guids, int[] indices);
        void BringForward(string guid);
        void SendBackward(string guid);
        void BringToTop(string guid);
        void SendToBottom(string guid);

        void ZoomIn();
        void ZoomOut();
        void ZoomToFit();
        void ZoomTo100Percent();
        double GetZoomValue();
        void SetZoomIndex(int index);
        void OnZoomChanged(double level, int index);

        event EventHandler<WebElementRemovedEventArgs> WebElementRemoved;
        event EventHandler<WebElementAddedEventArgs> WebElementAdded;
        event EventHandler StartupCompleted;
        event EventHandler<ZoomChangedEventArgs> ZoomChanged;

        void SetPageProperty(string propertyName, object value);
        T GetPageProperty<T>(string propertyName);

        void GoToElement(string element);
        bool IsGroupInEditMode(string guid);
    }
}
namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    /// <summary>
    /// Wraps a browser control: runs script with or without a result, exposes .NET objects to
    /// script, and raises events coming from the native view.
    /// </summary>
    public interface IWebEditorAdapter : System.IDisposable
    {
        event EventHandler<JSMethodArgs> NativeViewInitialized;
        event EventHandler<JSMethodArgs> ConsoleMessage;
        event EventHandler<JSMethodArgs> PreviewKeyDown;
        event EventHandler<JSMethodArgs> PreviewKeyUp;

        Uri Source { get; set; }
        System.Windows.FrameworkElement Control { get; }

        void Execute(string code);
        object ExecuteWithResult(string code);
        void RaiseKeyDownEventToBrowser(System.Windows.Input.Key e);
        void ExposeObjectToJS(object interfaceToJS);
        void Focus();
        object ConvertToType(object value, Type typeName);
    }
    public delegate void JSMethodEventHandler(object sender, JSMethodArgs args);
}
namespace Cognex.Designer.WebHMI.IDE.TestMode
{
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.Diagnostics.Logging;

    public partial class WebTestHostDocument : DocumentEditor
    {
        /// <summary>
        /// Set once in the static constructor below and shared by all instances.
        /// </summary>
        private static readonly ILogger Log;

        /// <summary>
        /// The adapter that hosts the running page; it is reached through TestHost so that every
        /// change raises a property notification.
        /// </summary>
        private IWebEditorAdapter _testHost;
        private ISerializer _serializer;
        private string _testModeText;
        private string _targetText;
        private string _currentPageTitle;
        private string _resolutionText;
        private string _stateText;

        static WebTestHostDocument()
        {
            Log = LogManager.GetLogger(typeof(WebTestHostDocument));
        }

        /// <summary>
        /// The property is cleared before the adapter is disposed, so observers see null first; a
        /// second call finds null and returns early.
        /// </summary>
        public void Dispose()
        {
            IWebEditorAdapter temp = TestHost;
            TestHost = null;
            if (temp == null) return;
            temp.Dispose();
        }

        public IWebEditorAdapter TestHost
        {
            get { return _testHost; }
            private set
            {
                _testHost = value;
                RaisePropertyChanged(dg3ypDAonQcOidMs0w
               .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1256));
            }
        }

        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Base close logic runs before disposal, so if the base throws, Dispose is skipped. Either
        /// failure is logged and not rethrown.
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
                Log.ErrorException(dg3ypDAonQcOidMs0w
               .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1276), ex);
            }
        }

        /// <summary>
        /// Left empty: a change of environment mode has no effect on this document.
        /// </summary>
        protected override void OnDevEnvModeChanged
        (
            object sender,
            Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs args
        )
        {}

        /// <summary>
        /// Runs two scripts. The first checks readiness, and a null or false result returns
        /// default(T), for example false for bool. The second formats the name into a query whose
        /// JSON result is deserialized.
        /// </summary>
        private T GetRuntimeValue<T>(string name)
        {
            dynamic isReady = TestHost.ExecuteWithResult(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1324));

            if (isReady == null || isReady == false) return default(T);

            dynamic json = TestHost.ExecuteWithResult
            (string.Format(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1388), name));
            // Any deserialization failure also gives default(T), so callers cannot tell a failure
            // from a genuine default value.
            try
            {
                return (T)(_serializer.Deserialize<T>(json));
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Each initialization creates a fresh runtime interface, hooks its page-switch event, and
        /// exposes it to script before the header is first filled.
        /// </summary>
        private void OnNativeViewInitialized(object sender, JSMethodArgs args)
        {
            RuntimeToJSInterface runtimeInterface = new RuntimeToJSInterface();
            runtimeInterface.
            WebPageSwitched += OnWebPageSwitched;
            TestHost.ExposeObjectToJS(runtimeInterface);

            UpdateRunModeHeader();
        }

        private void UpdateRunModeHeader()
        {
            _currentPageTitle = GetRuntimeValue<string>(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1526));
            // The bool read picks one of two state labels; if the page is not ready it reads false
            // and takes the second label.
            _stateText = GetRuntimeValue<bool>(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1540))
            ? dg3ypDAonQcOidMs0w
               .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1586)
            : dg3ypDAonQcOidMs0w
               .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1566);
            // Two separate runtime reads are combined into one resolution string; either can be
            // null if the page is not ready.
            _resolutionText = String.Format(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1604),
            GetRuntimeValue<string>(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1628)),
            GetRuntimeValue<string>(dg3ypDAonQcOidMs0w
           .WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1642)));
            // The resource format takes five arguments in this order; _testModeText and
            // _targetText are used as they currently stand.
            lblRunModeHeader.Text = String.Format
            (Cognex.Designer.WebHMI.IDE.Properties.Resources
           .TestMode0On1CurrentPageTitle2Resolution, 
            _testModeText, _targetText, _currentPageTitle, _resolutionText, _stateText);
        }

        /// <summary>
        /// Each page switch repeats all the runtime reads, so the title, state and resolution
        /// follow the page currently shown.
        /// </summary>
        private void OnWebPageSwitched(object sender, string pageName)
        {
            UpdateRunModeHeader();
        }
    }
}
