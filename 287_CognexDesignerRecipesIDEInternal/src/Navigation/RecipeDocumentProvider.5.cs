/*
 * Supplies the IDE with documents for recipe groups. A subject can be opened only when the base
 * check passes and the group is registered. Opening builds a RecipeGroupEditor wired to the mode
 * provider and document explorer. The document gets a recipe toolbox but no property editor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.Internal;
using System.Composition;

namespace Cognex.Designer.Recipes.IDE.Internal.Navigation
{

    [Shared, Export(typeof(IDocumentProvider))]
    partial class RecipeDocumentProvider : DocumentProvider<RecipeGroup>
    {
        #region Public Methods

        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // The cast is evaluated only when the base check has returned true, because &&
            // short-circuits.
            return base.CanOpen(subject, path) && ((RecipeGroup)subject).IsRegistered;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var editor = new RecipeGroupEditor(ModeProvider, _documentExplorer);
            // Path is set before Subject because the editor's OnSubjectChanged passes Path to the
            // navigation service.
            editor.Path = path;
            editor.Subject = subject;
            return editor;
        }
        #endregion

        #region Private Methods
        protected override EditorContent GetPropertyEdit()
        {
            // Returning null means no property editor is offered for recipe groups.
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new RecipeToolbox(ModeProvider);
        }
        #endregion
    }
}
