/*
 * Exported through MEF as a single shared instance, this provider creates StandaloneSheet editors
 * that get their services from the base provider and supplies no property or toolbox content.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class StandaloneSheetDocumentProvider : DocumentProvider<StandaloneSheet>
    {
        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // Each call returns a new editor; the subject and path are set by the object
            // initializer after the constructor runs.
            return new StandaloneSheetEditor(ModeProvider, Logger, Serializer, FileSystem, DebugConsole, DesignerApplication, VisionSolutionProvider, RemoteServerConnection)
            {
                Subject = subject,
                Path = path
            };
        }
    }
}
