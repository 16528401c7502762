/*
 * Supplies the IDE with editors for WebPage components through MEF. A single shared instance is
 * exported as an IDocumentProvider and receives its services and every IWebEditorHooks export by
 * constructor injection. It hands these to each WebUIDocumentEditor it creates. It also builds the
 * property grid and a toolbox of IWebElement components, whose dropped items become a JSON element
 * description.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Annotations;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebServices.Remote;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
  [Export(typeof(IDocumentProvider))]
  [Shared]
  [UsedImplicitly]
  public class WebUIDocumentProvider : DocumentProvider<WebPage>
  {
    /// <summary>
    /// Services stored from the constructor. All but the component locator go to each new
    /// WebUIDocumentEditor, while the locator feeds the toolbox list.
    /// </summary>
    readonly ICogSocketServer _cogSocketServer;
    private readonly IComponentLocator _componentLocator;
    readonly IDocumentManager _documentManager;
    readonly IEnumerable<IWebEditorHooks> _hooks;
    readonly IIdeResourceHttpServer _resourceHttpServer;
    private readonly IHostApplication _application;
    private readonly IDevEnvViewManager _viewManager;

    [ImportingConstructor]
    public WebUIDocumentProvider(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager,
      IComponentLocator componentLocator, [ImportMany] IEnumerable<IWebEditorHooks> hooks,
      IDocumentManager documentManager, ICogSocketServer cogSocketServer,
      IIdeResourceHttpServer resourceHttpServer, IHostApplication application) : base(modeProvider, false)
    {
      _viewManager = viewManager;
      _componentLocator = componentLocator;
      _hooks = hooks;
      _documentManager = documentManager;
      _cogSocketServer = cogSocketServer;
      _resourceHttpServer = resourceHttpServer;
      _application = application;
    }

    public override bool CanOpen(IApplicationComponent subject, string path = "")
    {
      // Accepts only when the base check passes and no sub-path is given, so a page opens as a
      // whole document; WebPageNode.ExecuteDefaultAction passes an empty path to match.
      return base.CanOpen(subject, path) && string.IsNullOrWhiteSpace(path);
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
      // A fresh editor is built on every call, and Path and Subject are set through the
      // initializer after construction.
      return new WebUIDocumentEditor(ModeProvider, _viewManager, _hooks, _documentManager, _cogSocketServer,
        _resourceHttpServer, _application) {Path = path, Subject = subject};
    }

    protected override EditorContent GetPropertyEdit()
    {
      return new WebUIPropertyGrid(ModeProvider);
    }

    protected override EditorContent GetToolboxEdit()
    {
      return new ToolBoxControl(ModeProvider, _componentLocator.FindComponents(typeof(IWebElement)),
        false, _documentManager)
      {
        // For a ComponentMetadata item, produces a one-element JSON array naming the element type
        // by its assembly-qualified name; any other item yields null.
        ConvertDroppedItem = item =>
        {
          var elementMeta = item as ComponentMetadata;

          if (elementMeta != null)
          {
            var type = elementMeta.Type;
            //wrap JSON
            return "[{ \"$type\": \"WebElement\", \"Type\": \"" + type.AssemblyQualifiedName + "\"}]";
          }

          return null;
        }
      };
    }


  }
}
