/*
 * Lets the IDE open recipe groups as documents through a shared MEF export. It accepts a subject
 * only when the base provider accepts it and the group is registered. It then builds a
 * RecipeGroupEditor, supplies a RecipeToolbox as the toolbox content and provides no property-edit
 * content.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.Internal;
using System.Composition;

namespace Cognex.Designer.Recipes.IDE.Internal.Navigation
{
    [Export(typeof(IDocumentProvider)), Shared]
    internal partial class RecipeDocumentProvider : DocumentProvider<RecipeGroup>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // The cast runs only after base.CanOpen returns true, because && short-circuits.
            return base.CanOpen(subject, path)
                && ((RecipeGroup)subject).IsRegistered;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // Path is set in the initializer before Subject is assigned, because the editor's
            // OnSubjectChanged navigates using Path.
            var editor = new RecipeGroupEditor(ModeProvider, _undoRedoManager, _logger) { Path = path };
            editor.Subject = subject;
            return editor;
        }

        protected override EditorContent GetPropertyEdit() => null;

        protected override EditorContent GetToolboxEdit()
        {
            return new RecipeToolbox(ModeProvider);
        }
    }
}
