/*
 * Serves as the shared, exported document provider for RecipeGroup subjects. It refuses to open
 * groups that are not registered. It builds a RecipeGroupEditor wired to the provider's mode
 * provider, serializer and image service, and it supplies a recipe toolbox but no property editor
 * content.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.Recipes.IDE.Internal.Navigation
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    internal partial class RecipeDocumentProvider : DocumentProvider<RecipeGroup>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // The cast runs only after the base check succeeds, because && short-circuits.
            return base.CanOpen(subject, path) && ((RecipeGroup)subject).IsRegistered;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var document = new RecipeGroupEditor(ModeProvider, Serializer, ImageService);
            // Path is set before Subject because the editor's OnSubjectChanged passes Path to
            // NavigateTo when a recipe group is assigned.
            document.Path = path;
            document.Subject = subject;
            return document;
        }

        protected override EditorContent GetPropertyEdit() => null;

        protected override EditorContent GetToolboxEdit() => new RecipeToolbox(ModeProvider);
    }
}
