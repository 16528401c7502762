/*
 * Supplies the IDE with a document editor and toolbox for recipe groups, and is exported as one
 * shared document provider. A subject can be opened only when the base check passes and the group
 * is registered. Opening builds a RecipeGroupEditor bound to the subject and path. The toolbox is
 * a RecipeToolbox, and no property editor is offered.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ViewModels;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Navigation
{
    [Shared, Export(typeof(IDocumentProvider))]
    internal partial class RecipeDocumentProvider : DocumentProvider<RecipeGroup>
    {
        public override bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // The cast to RecipeGroup runs only after the base check has passed, because &&
            // short-circuits.
            return base.CanOpen(subject, path) && ((RecipeGroup)subject).IsRegistered;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var editor = new RecipeGroupEditor(ModeProvider, IconLibrary, RecipeGridTemplateLibrary) { Path = path };
            // Subject is assigned after the initializer has set Path, and the editor's subject
            // handling navigates using Path.
            editor.Subject = subject;
            return editor;
        }

        protected override EditorContent? GetPropertyEdit()
        {
            // Returning null leaves this document without property-editing content.
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new RecipeToolbox(ModeProvider, RecipeGridTemplateLibrary, IconLibrary);
        }
    }
}
