/*
 * Hosts the browser-based page editor for a WebPage document and connects it to the IDE. The
 * constructor ensures the resource HTTP server is listening and subscribes to application
 * shutdown. When a subject is set, the editor's events are rewired, it is pointed at a local
 * editor.html with the page name and socket port in the query, and it is given the page. Once the
 * editor reports startup complete, the document is marked loaded, the grid and enabled state are
 * applied and DocumentLoaded is raised. Remove or shutdown disposes the editor and sets it to
 * null, which later null checks guard against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Commands;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebServices.Remote;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    internal partial class WebUIDocumentEditor : DocumentEditor
    {
        private readonly ICogSocketServer _cogSocketServer;
        private readonly IEnumerable<IWebEditorHooks> _hooks;
        private readonly IDocumentManager _documentManager;
        private readonly IHostApplication _application;

        private DevEnvMode _lastDevEnvMode;

        public WebUIDocumentEditor(
            IDevEnvModeProvider modeProvider,
            IDevEnvViewManager viewManager,
            IEnumerable<IWebEditorHooks> hooks,
            IDocumentManager documentManager,
            ICogSocketServer cogSocketServer,
            IIdeResourceHttpServer resourceHttpServer,
            IHostApplication application)
            : base(modeProvider, viewManager)
        {
            // The server is started only when it is not already listening, so several editors can
            // share it.
            if (!resourceHttpServer.IsListening)
            {
                resourceHttpServer.Start();
            }

            _cogSocketServer = cogSocketServer;
            _documentManager = documentManager;
            _hooks = hooks;
            InitializeComponent();
            WebElementSelector = new WebElementSelector(this);

            IconSource = AssemblyResourceLoader.GetImage("pack://application:,,,/Cognex.Designer.Themes;component/Images/dialog_32xLG.png");

            _application = application;
            // The shutdown handler tears down the web editor even when Remove is not reached;
            // RemoveWebEditor tolerates being called twice.
            _application.ApplicationShuttingDown += HostApplicationShuttingDown;
            // This handler hooks up toolbox additions once the editor has started.
            webEditor.StartupCompleted += WebEditor_StartupCompleted;
        }

        public event EventHandler DocumentLoaded;

        /// <summary>
        /// Static, so one grid setting is shared by every editor instance; each applies it when its
        /// own startup completes.
        /// </summary>
        public static bool ShowGrid { get; set; }

        public WebElementSelector WebElementSelector { get; private set; }

        public IWebEditor WebEditor { get { return webEditor; } }

        /// <summary>
        /// Becomes true only in WebEditorOnStartupCompleted; it decides how renames are applied and
        /// whether embedded pages are refreshed.
        /// </summary>
        public bool IsDocumentLoaded { get; private set; }

        public override void Remove()
        {
            // Provider may be null; unhooking the toolbox stops further toolbox additions from
            // reaching this editor.
            var toolBox = Provider?.GetOrCreateToolboxEdit() as ToolBoxControl;
            if (toolBox != null)
            {
                toolBox.ComponentAdded -= ToolBoxControlWebHMIControlAdded;
            }
            WebElementSelector.Dispose();
            RemoveWebEditor();
            _documentManager.CurrentDocumentChanged -= DocumentManagerOnCurrentDocumentChanged;
            _application.ApplicationShuttingDown -= HostApplicationShuttingDown;
            base.Remove();
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            _lastDevEnvMode = args.Mode;
            // The editor is disabled only in Running mode and enabled in every other mode; the
            // mode is kept so that startup completion can replay it.
            bool enabled = args.Mode != DevEnvMode.Running;
            IsEnabled = enabled;
            // webEditor is null after RemoveWebEditor has run.
            if (webEditor != null)
                webEditor.Enabled = enabled;
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // Detached unconditionally and reattached only for a non-null subject, so this handler
            // is attached at most once.
            _documentManager.CurrentDocumentChanged -= DocumentManagerOnCurrentDocumentChanged;

            if (Subject != null)
            {
                // Removing each handler before adding it keeps it attached once across repeated
                // subject changes.
                webEditor.StartupCompleted -= WebEditorOnStartupCompleted;
                webEditor.ZoomChanged -= WebEditorOnZoomChanged;
                webEditor.WebElementAdded -= WebEditorOnWebElementAdded;
                webEditor.WebElementRemoved -= WebEditorOnWebElementRemoved;
                webEditor.StartupCompleted += WebEditorOnStartupCompleted;
                webEditor.ZoomChanged += WebEditorOnZoomChanged;
                webEditor.WebElementAdded += WebEditorOnWebElementAdded;
                webEditor.WebElementRemoved += WebEditorOnWebElementRemoved;
                // Subject must be a WebPage; the cast throws otherwise.
                WebPage webPage = (WebPage)Subject;
                webEditor.Source = GetPageUri(webPage);
                webEditor.Page = webPage;
                _documentManager.CurrentDocumentChanged += DocumentManagerOnCurrentDocumentChanged;
            }
        }

        protected override void ComponentHandleNameChanged(object sender, EventArgs e)
        {
            base.ComponentHandleNameChanged(sender, e);
            // Before loading, the page name is part of the editor URI, so a rename rebuilds the
            // URI; after loading, the new short name is pushed into the running page, and an empty
            // name is skipped.
            if (!IsDocumentLoaded)
            {
                WebPage webPage = (WebPage)Subject;
                webEditor.Source = GetPageUri(webPage);
                webEditor.Page = webPage;
            }
            else if (!string.IsNullOrEmpty(Subject?.Handle?.ShortName)) {
                webEditor.SetPageProperty("Name", Subject?.Handle?.ShortName);
            }
        }

        protected override void OnActiveSet()
        {
            base.OnActiveSet();
            if (WebEditor != null)
            {
                webEditor.SetContent();
                WebEditor.Adapter.Focus();
            }
        }

        private void WebEditor_StartupCompleted(object sender, EventArgs e)
        {
            // Detaches WebEditorOnStartupCompleted, which OnSubjectChanged attaches again, then
            // subscribes to toolbox additions.
            webEditor.StartupCompleted -= WebEditorOnStartupCompleted;
            var toolBox = Provider?.GetOrCreateToolboxEdit() as ToolBoxControl;
            if (toolBox != null)
            {
                toolBox.ComponentAdded += ToolBoxControlWebHMIControlAdded;
            }
        }

        private void ToolBoxControlWebHMIControlAdded(object sender, ToolBoxComponentAddedEventArgs e)
        {
            if (e.Component is DragDropItem dadi)
            {
                // New toolbox items are placed at the page centre, e.g. (400, 300) for an 800×600
                // page, and identified by their assembly-qualified type name.
                Point pos = new Point(webEditor.Page.Width / 2.0, webEditor.Page.Height / 2.0);
                WebHMIActions.CreateNewWebElement(webEditor, dadi.DesignerType.AssemblyQualifiedName, pos);
            }
        }

        private void DocumentManagerOnCurrentDocumentChanged(object sender, EventArgs eventArgs)
        {
            // Embedded pages are refreshed only when this editor's document has loaded and has
            // just become the current document.
            if (IsDocumentLoaded && ContentId == _documentManager.CurrentDocument.ContentId)
            {
                WebEditor?.RefreshEmbeddedPages();
            }
        }

        private void WebEditorOnStartupCompleted(object sender, EventArgs eventArgs)
        {
            IsEnabled = true;
            // Replays the last recorded mode together with Editing through OnDevEnvModeChanged, so
            // the enabled state matches the IDE mode once loading ends.
            OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(_lastDevEnvMode, DevEnvMode.Editing));
            webEditor.ShowGrid = ShowGrid;
            IsDocumentLoaded = true;
            DocumentLoaded?.Invoke(this, eventArgs);
        }

        private void WebEditorOnWebElementRemoved(object sender, WebElementRemovedEventArgs e)
        {
            // Every registered hook is told about each added or removed element.
            _hooks.ForEach((IWebEditorHooks h) => h.WebElementRemoved(e.RemovedWebElement));
        }

        private void WebEditorOnWebElementAdded(object sender, WebElementAddedEventArgs e)
        {
            _hooks.ForEach((IWebEditorHooks h) => h.WebElementAdded(e.AddedWebElement));
        }

        private void WebEditorOnZoomChanged(object sender, ZoomChangedEventArgs eventArgs)
        {
            // The zoom controls are updated through the control's dispatcher, since WPF elements
            // may only be changed on their own thread; a Level of 1.25 passes 125.0 to the format
            // string.
            Dispatcher.Invoke(() =>
            {
                lblZoom.Content = string.Format(Resources.ZoomPercentageFormatString, eventArgs.Level * 100.0);
                // The slider follows the editor's zoom index, not the zoom level.
                zoom.Value = eventArgs.Index;
            });
        }

        private void BtnDecreaseZoomClick(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomOut();
        }

        private void BtnIncreaseZoomClick(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomIn();
        }

        private void Btn100PercentClick(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomTo100Percent();
        }

        private void ZoomValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is truncated to an index, e.g. 3.7 becomes 3; nothing happens once
            // the editor has been removed.
            WebEditor?.SetZoomIndex((int)e.NewValue);
        }

        private void BtnFitZoomClick(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomToFit();
        }

        private void HostApplicationShuttingDown(object sender, EventArgs e)
        {
            RemoveWebEditor();
        }

        private void RemoveWebEditor()
        {
            // Returns at once after the first call, so Remove and shutdown can both call this.
            if (webEditor == null)
                return;
            webEditor.StartupCompleted -= WebEditor_StartupCompleted;
            webEditor.StartupCompleted -= WebEditorOnStartupCompleted;
            webEditor.ZoomChanged -= WebEditorOnZoomChanged;
            // The page is detached before the editor is disposed, and the field is then set to
            // null for the null checks elsewhere.
            webEditor.Page = null;
            webEditor.Dispose();
            webEditor = null;
        }

        private Uri GetPageUri(WebPage page)
        {
            var assemblyPath = Path.GetDirectoryName(AssemblyReference.Get.Location);
            // The query carries the page name and the same socket port twice, e.g. page "Main" on
            // port 8080 gives
            // ?designerPresent=1&Editor=1&page=Main&cogsocketPort=8080&designerCogSocketPort=8080.
            return new Uri("file:///" + assemblyPath + "/HMI/editor.html?" +
                           "designerPresent=1" +
                           "&Editor=1" +
                           "&page=" + page.Name +
                           "&cogsocketPort=" + _cogSocketServer.Port +
                           "&designerCogSocketPort=" + _cogSocketServer.Port);
        }
    }
}
