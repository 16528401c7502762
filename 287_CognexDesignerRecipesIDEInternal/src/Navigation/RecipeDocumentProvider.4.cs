/*
 * Supplies recipe-group document editors and a recipe toolbox to the IDE as one shared document
 * provider. A group opens only if the base checks pass and it is registered.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.Internal;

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
            var editor = new RecipeGroupEditor(ModeProvider, _services);
            // Path is assigned before Subject, since the editor's OnSubjectChanged reads Path when
            // navigating to the subject.
            editor.Path = path;
            editor.Subject = subject;
            return editor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            // Recipe groups get no property panel content.
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new RecipeToolbox(ModeProvider);
        }
	} // RecipeDocumentProvider
} // Cognex.Designer.Recipes.IDE.Internal.Navigation
