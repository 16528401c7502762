/*
 * Supplies recipe-group document editors to the IDE. CanOpen admits a subject only when the base
 * check passes and the recipe group is registered. CreateDocument builds a RecipeGroupEditor bound
 * to the given path and subject. The toolbox slot is filled by a RecipeToolbox, and no property
 * panel is offered. Services injected in the constructor are stored once and passed to every
 * editor and toolbox this provider creates.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Navigation {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.Recipes.IDE.Internal;
    using Cognex.Designer.Recipes.IDE.Internal.Utils;
    using Cognex.Designer.Recipes.IDE.Internal.View;
    using Cognex.Designer.Recipes.Internal;
    using System.Composition;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Remote;

    /// <summary>
    /// Shared makes the composition container hand out one provider instance, so all editors it
    /// creates reuse the same injected services.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class RecipeDocumentProvider : DocumentProvider<RecipeGroup>
    {
        private readonly IRegister _register;
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly IDevEnvViewManager _viewManager;
        private readonly IDialogService _dialogService;
        private readonly IDeploymentService _deploymentService;

        /// <summary>
        /// The deployment import allows a default, so _deploymentService can be null when no
        /// IDeploymentService is exported, and that null is passed on to each editor.
        /// </summary>
        [ImportingConstructor]
        public RecipeDocumentProvider(IRegister register, IBackgroundWaiter backgroundWaiter, IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, IDialogService dialogService, [Import(AllowDefault = true)] IDeploymentService deploymentService) : base(modeProvider, false)
        {
            this._register = register;
            this._backgroundWaiter = backgroundWaiter;
            this._viewManager = viewManager;
            this._dialogService = dialogService;
            this._deploymentService = deploymentService;
        }

        public override bool CanOpen(IApplicationComponent subject, string path = "")
        {
            if (base.CanOpen(subject, path))
            {
                // Reached only after the base check passes; the cast throws InvalidCastException
                // if the subject is not a RecipeGroup, and unregistered groups are refused.
                return ((RecipeGroup)subject).IsRegistered;
            }

            return false;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            RecipeGroupEditor recipeGroupEditor = new RecipeGroupEditor(base.ModeProvider, this._viewManager, this._dialogService, this._deploymentService);
            // Path and Subject are set right after construction, before the editor is returned to
            // the caller.
            recipeGroupEditor.Path = path;
            recipeGroupEditor.Subject = (RecipeGroup)subject;
            return recipeGroupEditor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            // Null means this provider contributes no property editor content.
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new RecipeToolbox(base.ModeProvider, this._register, this._backgroundWaiter);
        }
    }
}
