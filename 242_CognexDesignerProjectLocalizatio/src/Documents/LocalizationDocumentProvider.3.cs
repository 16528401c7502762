/*
 * Supplies the editor for localization documents. It is exported once, as a shared document
 * provider, and builds a LocalizationEditor from the base provider's mode, command, undo,
 * completion and validation managers. It gives that editor its subject and path, and provides no
 * property-panel or toolbox content.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.ProjectLocalization.IDE.View;

namespace Cognex.Designer.ProjectLocalization.IDE.Documents
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class LocalizationDocumentProvider : DocumentProvider<IProjectLocalizationService>
    {
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var view = new LocalizationEditor(ModeProvider, Container, CommandManager, UndoManager, CompletionManager, ContextContainer, ValidationManager);
            // The subject and path are set after construction, before the caller gets the editor
            // back.
            view.Subject = subject;
            view.Path = path;
            return view;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
