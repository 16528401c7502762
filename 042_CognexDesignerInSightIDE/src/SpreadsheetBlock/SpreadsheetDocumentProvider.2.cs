/*
 * Supplies the editors for InSightToolBlock documents and is exported for composition as an
 * IDocumentProvider; the property pane, toolbox pane and document editor are each built around the
 * inherited ModeProvider.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    [Export(typeof(IDocumentProvider))]
    public partial class SpreadsheetDocumentProvider : DocumentProvider<InSightToolBlock>
    {
        protected override EditorContent GetPropertyEdit()
        {
            return new SpreadsheetBlockProperties(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new ToolboxEdit(ModeProvider);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            DocumentEditor editor = new SpreadsheetEditor(ModeProvider, path);
            // The editor's constructor takes only the mode provider and path, so the component is
            // bound here after construction.
            editor.Subject = subject;
            return editor;
        }
    }
}
