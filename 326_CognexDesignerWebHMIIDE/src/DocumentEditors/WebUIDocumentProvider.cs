/*
 * Supplies the editors and side panes for WebPage subjects. It is exported to MEF as a shared
 * document provider, and its injected services are passed into every WebUIDocumentEditor it
 * creates. It also supplies a web-specific property grid and a toolbox. The toolbox lists the
 * located components that implement IWebElement and turns each dropped component into a
 * DragDropItem that carries both the designer type and its JavaScript type name.
 */
using System;
using System.Collections.Generic;
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Database;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebServices.Remote;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors {
  [Export(typeof(IDocumentProvider))]
  [Shared]
  public class WebUIDocumentProvider : DocumentProvider<WebPage> {
    /// <summary>
    /// These injected services are kept only so they can be handed on to editors and to the
    /// toolbox; this provider does not use them itself.
    /// </summary>
    private readonly ICogSocketServer _cogSocketServer;
    private readonly IComponentLocator _componentLocator;
    private readonly IDocumentManager _documentManager;
    private readonly IEnumerable<IWebEditorHooks> _hooks;
    private readonly IIdeResourceHttpServer _resourceHttpServer;

    [ImportingConstructor]
    public WebUIDocumentProvider(IDevEnvModeProvider modeProvider, IComponentLocator componentLocator,
      [ImportMany] IEnumerable<IWebEditorHooks> hooks, IDocumentManager documentManager,
      ICogSocketServer cogSocketServer, IIdeResourceHttpServer resourceHttpServer)
      : base(modeProvider, false) {
      _componentLocator = componentLocator;
      _hooks = hooks;
      _documentManager = documentManager;
      _cogSocketServer = cogSocketServer;
      _resourceHttpServer = resourceHttpServer;
    }

    public override bool CanOpen(IApplicationComponent subject, string path = "") {
      // Only path-less requests are accepted. A non-blank path is refused even when the base
      // provider would accept the subject.
      return base.CanOpen(subject, path) && String.IsNullOrWhiteSpace(path);
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path) {
      // Each call builds a new editor, but every editor receives the same hook list and the same
      // socket and resource server instances.
      var doc = new WebUIDocumentEditor(ModeProvider, _hooks, _documentManager, _cogSocketServer, _resourceHttpServer) {
        Path = path,
        Subject = subject
      };
      return doc;
    }

    protected override EditorContent GetPropertyEdit() {
      return new WebUIPropertyGrid(ModeProvider);
    }

    protected override EditorContent GetToolboxEdit() {
      var res = new Cognex.Designer.IDE.Controls.Internal.ToolBoxControl(ModeProvider,
        _componentLocator.FindComponents(typeof(IWebElement)), false) {
        // Turns a dropped toolbox item into something the web editor can place. Only
        // ComponentMetadata is converted; any other item yields null.
        ConvertDroppedItem = item => {
          if (item is ComponentMetadata data) {
            var t = data.Type;
            // The JavaScript type name comes from the TypeNameAttribute on the component type,
            // searching inherited attributes as well.
            var js = AttributeManager.GetAttribute<TypeNameAttribute>(t, true).TypeName;
            return new DragDropItem {DesignerType = t, JSType = js};
          }

          return null;
        }
      };
      return res;
    }
  }
}
