/*
 * Supplies the editor document for communication card components: a PrioEventEditorWindow titled
 * with the card's name. It pairs this with a CommCardPropertyEditor as the property panel and no
 * toolbox panel, and accepts only open requests that carry no path.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.Documents;
using System.Composition;
using Cognex.Designer.Editor.Modes;


namespace CommCardEditorDocuments
{
  [Shared]
  [Export(typeof(IDocumentProvider))]
  class CommCardDocumentProvider : DocumentProvider<ICommunicationCardComponent>
  {
    [ImportingConstructor]
    public CommCardDocumentProvider(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
    {
    }

    public override bool CanOpen(IApplicationComponent subject, string path)
    {
      // The base check must pass and the path must be null, empty or whitespace, so any request
      // naming a path is declined.
      return base.CanOpen(subject, path) && string.IsNullOrWhiteSpace(path);
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
      ICommunicationCard card = subject as ICommunicationCard;
      PrioEventEditorWindow editorWindow = new PrioEventEditorWindow(card, base.ModeProvider); editorWindow.Title = card.Handle.Name;
      return editorWindow;
    }

    protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit()
    {
      return new CommCardPropertyEditor(base.ModeProvider);
    }

    protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit()
    {
      // Null here means the document has no toolbox content.
      return null;
    }
  }
}
