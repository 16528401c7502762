/*
 * Exported through MEF as a single shared IDocumentProvider, this provider opens a
 * ViDiDocumentEditor for a ViDi cell workspace configuration. The editor is built from the
 * provider's mode, workspace-management, control and editor providers. It supplies no property or
 * toolbox editor content.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using ViDi2.Training;
using Cognex.Designer.Spreadsheet.ViDi;

using Cognex.Designer.Utils;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public partial class ViDiWorkspaceDocumentProvider : DocumentProvider<ViDiCellWorkspaceConfiguration>
    {
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The subject must be a ViDiCellWorkspaceConfiguration, or the cast throws
            // InvalidCastException; the path argument is not used.
            return new ViDiDocumentEditor(ModeProvider, iViDiWorkspaceManagementProvider, (ViDiCellWorkspaceConfiguration)subject, spreadsheetViDiControlProvider.ViDiControl, viDiEditorProvider);
        }

        protected override EditorContent GetPropertyEdit()
        {
            // Null means this document supplies no property editor content.
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Null means this document supplies no toolbox content.
            return null;
        }
    }
}
