/*
 * Hosts a web page in an embedded web editor for design-time editing. The constructor starts the
 * resource HTTP server if it is not listening, then the socket server. GetPreviewUrl uses the
 * socket server's port to build the address loaded when the subject is set, or when it is renamed
 * before loading. When the designer starts up, the document is marked loaded, and later renames
 * push the page name into the live page instead of reloading it. Editor add and remove events go
 * to the injected hooks, toolbox additions create elements at the page centre, and Remove detaches
 * handlers and disposes the editor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebServices.Remote;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
	internal partial class WebUIDocumentEditor : DocumentEditor
	{
		private readonly ICogSocketServer _cogSocketServer;

		private readonly IEnumerable<IWebEditorHooks> _hooks;

		private readonly IDocumentManager _documentManager;

		private DevEnvMode _devEnvMode;

		public event EventHandler DocumentLoaded;

		public static bool ShowGrid { get; set; }

		public WebElementSelector WebElementSelector { get; private set; }

		public IWebEditor WebEditor => webEditor;

		public bool IsDocumentLoaded { get; private set; }

		public WebUIDocumentEditor(IDevEnvModeProvider modeProvider, IEnumerable<IWebEditorHooks> hooks, IDocumentManager documentManager, ICogSocketServer cogSocketServer, IIdeResourceHttpServer resourceHttpServer)
			: base(modeProvider)
		{
			if (!resourceHttpServer.IsListening)
			{
				resourceHttpServer.Start();
			}
			_cogSocketServer = cogSocketServer;
			// GetPreviewUrl reads this server's Port to build every preview address.
			_cogSocketServer.Start();
			_documentManager = documentManager;
			_hooks = hooks;
			InitializeComponent();
			WebElementSelector = new WebElementSelector(this);
			base.IconSource = AssemblyResourceLoader.GetImage(WebHMIResources.WebUiIcon);
			// This handler stays attached for the editor's lifetime and is detached only in
			// Remove.
			webEditor.StartupCompleted += OnStartupCompleted;
		}

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			_devEnvMode = args.Mode;
			// Only Runtime disables editing; every other mode enables it.
			bool isEnabled = args.Mode != DevEnvMode.Runtime;
			base.IsEnabled = isEnabled;
			// webEditor is null after Remove, so a later mode change must not touch it.
			if (webEditor != null)
			{
				webEditor.Enabled = isEnabled;
			}
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// Each handler is removed before it is added, so repeated subject changes never attach
			// it twice.
			_documentManager.CurrentDocumentChanged -= OnPageSelected;
			if (base.Subject != null)
			{
				webEditor.StartupCompleted -= DesignerStartup;
				webEditor.ZoomChanged -= ZoomChanged;
				webEditor.WebElementAdded -= OnWebElementAdded;
				webEditor.WebElementRemoved -= OnWebEleInstanceRemoved;
				webEditor.StartupCompleted += DesignerStartup;
				webEditor.ZoomChanged += ZoomChanged;
				webEditor.WebElementAdded += OnWebElementAdded;
				webEditor.WebElementRemoved += OnWebEleInstanceRemoved;
				// The subject must be a WebPage, or this cast throws InvalidCastException.
				WebPage webPage = (WebPage)base.Subject;
				webEditor.Source = GetPreviewUrl(webPage);
				webEditor.Page = webPage;
				_documentManager.CurrentDocumentChanged += OnPageSelected;
			}
		}

		protected override void ComponentHandleNameChanged(object sender, EventArgs e)
		{
			base.ComponentHandleNameChanged(sender, e);
			// Before loading, the preview URL embeds the container name, so the source is rebuilt
			// instead.
			if (IsDocumentLoaded)
			{
				string value = base.Subject?.Handle?.ShortName;
				// A null or empty short name is not sent to the page.
				if (!string.IsNullOrEmpty(value))
				{
					webEditor.SetPageProperty(Resources.WebUiPropertyPageName, base.Subject?.Handle?.ShortName);
				}
			}
			else
			{
				WebPage webPage = (WebPage)base.Subject;
				webEditor.Source = GetPreviewUrl(webPage);
				webEditor.Page = webPage;
			}
		}

		public override void Remove()
		{
			webEditor.StartupCompleted -= OnStartupCompleted;
			ToolBoxControl toolBoxControl = (ToolBoxControl)base.Provider?.GetOrCreateToolboxEdit();
			if (toolBoxControl != null)
			{
				toolBoxControl.ComponentAdded -= OnToolboxComponentAdded;
			}
			WebElementSelector.Dispose();
			webEditor.ZoomChanged -= ZoomChanged;
			webEditor.Page = null;
			webEditor.Dispose();
			// Nulling the field lets the null checks in OnDevEnvModeChanged and OnSliderUpdated
			// skip the disposed editor.
			webEditor = null;
			_documentManager.CurrentDocumentChanged -= OnPageSelected;
			base.Remove();
		}

		private void OnStartupCompleted(object sender, EventArgs e)
		{
			// Removing a handler during a raise does not stop it in that raise, because the
			// delegate list is already captured. It only keeps later StartupCompleted raises from
			// reaching DesignerStartup until OnSubjectChanged attaches it again.
			webEditor.StartupCompleted -= DesignerStartup;
			ToolBoxControl toolBoxControl = (ToolBoxControl)base.Provider?.GetOrCreateToolboxEdit();
			if (toolBoxControl != null)
			{
				toolBoxControl.ComponentAdded += OnToolboxComponentAdded;
			}
		}

		private void DesignerStartup(object sender, EventArgs e)
		{
			base.IsEnabled = true;
			OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(_devEnvMode, DevEnvMode.Build));
			webEditor.ShowGrid = ShowGrid;
			IsDocumentLoaded = true;
			this.DocumentLoaded?.Invoke(this, e);
		}

		private void OnToolboxComponentAdded(object sender, ToolBoxComponentAddedEventArgs args)
		{
			if (args.Component is DragDropItem dragDropItem)
			{
				// For a page of width 800 and height 600, the element is created at (400, 300).
				Point creationPosition = new Point((double)webEditor.Page.Width / 2.0, (double)webEditor.Page.Height / 2.0);
				WebHMIActions.CreateNewWebElement(webEditor, dragDropItem.DesignerType.AssemblyQualifiedName, creationPosition);
			}
		}

		private void OnPageSelected(object sender, EventArgs e)
		{
			// Only the editor whose ContentId matches the current document refreshes, and only
			// after loading.
			if (IsDocumentLoaded && base.ContentId == _documentManager.CurrentDocument.ContentId)
			{
				WebEditor.RefreshEmbeddedPages();
			}
		}

		private void OnWebEleInstanceRemoved(object sender, WebElementRemovedEventArgs e)
		{
			EnumerableHelpers.ForEach(_hooks, delegate(IWebEditorHooks h)
			{
				h.WebElementRemoved(e.RemovedWebElement);
			});
		}

		private void OnWebElementAdded(object sender, WebElementAddedEventArgs e)
		{
			EnumerableHelpers.ForEach(_hooks, delegate(IWebEditorHooks h)
			{
				h.WebElementAdded(e.AddedWebElement);
			});
		}

		private void ZoomChanged(object sender, ZoomChangedEventArgs e)
		{
			// Level is a fraction: a Level of 1.5 is formatted as 150.
			lblZoom.Content = string.Format(Resources.ZoomPercentageFormatString, e.Level * 100.0);
			// Setting the slider raises OnSliderUpdated, which sends the same index back through
			// SetZoomIndex.
			zoom.Value = e.Index;
		}

		private void ZoomOut(object sender, System.Windows.RoutedEventArgs e)
		{
			WebEditor.ZoomOut();
		}

		private void ZoomIn(object sender, System.Windows.RoutedEventArgs e)
		{
			WebEditor.ZoomIn();
		}

		private void ZoomTo100Percent(object sender, System.Windows.RoutedEventArgs e)
		{
			WebEditor.ZoomTo100Percent();
		}

		private void OnSliderUpdated(object sender, RoutedPropertyChangedEventArgs<double> args)
		{
			// The cast truncates, so a slider value of 2.7 selects zoom index 2.
			WebEditor?.SetZoomIndex((int)args.NewValue);
		}

		private void ZoomToFit(object sender, RoutedEventArgs e)
		{
			WebEditor.ZoomToFit();
		}

		private Uri GetPreviewUrl(WebPage pageContainer)
		{
			string directoryName = Path.GetDirectoryName(AssemblyReference.Get.Location);
			return new Uri("http://localhost:" + _cogSocketServer.Port + "/" + ((ProjectComponentContainer)pageContainer).Name + "/WebPreview/Preview.html#/" + directoryName);
		}
	}
}
