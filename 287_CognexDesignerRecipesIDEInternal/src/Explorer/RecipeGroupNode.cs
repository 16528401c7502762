/*
 * Represents one recipe group as a node in the project explorer. The node keeps the group as its
 * model and holds the services needed to open its editor and show dialogs. The default action
 * opens the editor, but only when the group is registered; otherwise it shows an error. Renaming
 * has two steps. First the typed name is checked with RecipeGroup.ValidateGroupName, and the
 * message is exposed through RenameErrorMessage. Then, when renaming ends, the name is applied
 * through a short-lived RecipeGroupViewModel's ApplyCommand. Any exception from that step is
 * logged and reported in an error dialog rather than rethrown.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Editors;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.TransferService.Contracts;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Remote;
using System.Windows.Media;
using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;
using IDialogService = Cognex.Designer.Recipes.IDE.Internal.Utils.IDialogService;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using System.CodeDom;
using System.ComponentModel.DataAnnotations;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.View;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    internal partial class RecipeGroupNode : ProjectComponentNode
    {
        private readonly RecipeGroup m_recipeGroup;
        private readonly IDocumentManager m_documentManager;
        private readonly IDialogService m_dialogService;
        private readonly IDeploymentService m_deploymentService;
        private readonly ISystemInformation m_systemInformation;

        public RecipeGroupNode(RecipeGroup component, IDocumentManager documentManager, IDevEnvModeProvider modeProvider, 
            IDialogService dialogService, IDeploymentService deploymentService,
            Cognex.Designer.Core.Internal.IRegister register,
            Cognex.Designer.Core.ISystemInformation systemInformation) : base(modeProvider, register)
        {
            // A null group is rejected before SetModel runs, so Model and m_recipeGroup always
            // refer to the same non-null group.
            if (component == null)
            {
                throw new ArgumentNullException(Resources.ComponentMayNotBeNull);
            }
            SetModel(component);
            m_recipeGroup = component;
            m_documentManager = documentManager; 
            m_dialogService = dialogService;
            m_deploymentService = deploymentService;
            m_systemInformation = systemInformation;
        }
        /// <summary>
        /// Renaming is blocked while the global BusyHive reports work in progress, and for
        /// unregistered groups, which could not be edited either.
        /// </summary>
        public override bool CanRename => !BusyHive.Current.IsBusy && m_recipeGroup.IsRegistered;

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(Constants.Recipe16Icon));

        public override string DefaultActionName => Resources.Edit;

        public override string HelpTopic => HelpTopics.WorkingWithRecipes;

        public override void ExecuteDefaultAction()
        {
            Edit();
        }

        public void Edit()
        {
            // Unregistered groups get an error dialog instead of an editor, matching the CanRename
            // rule.
            if (!m_recipeGroup.IsRegistered)
            {
                m_dialogService.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
                return;
            }
            // Subject is cast with 'as', so a subject that is not an IApplicationComponent reaches
            // OpenEditor as null.
            m_documentManager.OpenEditor(this.Subject as IApplicationComponent, "");
        }

        /// <summary>
        /// Validation of the name given by the user.
        /// </summary>
        protected override bool GetIsRenameValid()
        {
            // Base rules run first; if they fail, RenameErrorMessage is left as the base set it.
            if (!base.GetIsRenameValid())
            {
                return false;
            }
            // ValidationResult.Success is null. A valid name therefore clears RenameErrorMessage
            // and returns true, while a rejected name stores its message and returns false.
            var validationResult = RecipeGroup.ValidateGroupName(this.RenameTempText);
            this.RenameErrorMessage = validationResult != ValidationResult.Success ? validationResult.ErrorMessage : null;

            return validationResult == ValidationResult.Success;
        }

        /// <summary>
        /// This callback is invoked when the renaming of a node is ended. At this point,
        /// the validation of the user provided name should be complete and the name is valid (if it was not,
        /// this callback would not have been triggered. Therefore,
        /// the name change can be applied. 
        /// </summary>
        public override void OnEndRename()
        {
            // Validity is checked again here, so an invalid pending name makes this a no-op rather
            // than applying it.
            if (!this.IsRenameValid)
            {
                return;
            }

            var group = Model as RecipeGroup;
            if (group == null)
            {
                return;
            }

            // The view model is built only to reuse its apply logic; setting Name before running
            // ApplyCommand is what makes the command apply the new name.
            var viewModel = new RecipeGroupViewModel(group, new NullNavigationService(), m_dialogService, m_deploymentService, m_systemInformation);
            viewModel.Name = this.RenameTempText;

            // Triggers the actual rename logic.
            try
            {
                viewModel.ApplyCommand.Execute(null);
            }
            catch (Exception ex)
            {
                //log before modifying the exception message
                m_logger.WarnException($"Failed to rename the recipe '{this.RenameTempText}.{Environment.NewLine}{ex.Message}", ex);

                // The dialog text is the resource prefix followed by the attempted name, a period,
                // a line break and the exception message.
                string message = Resources.FailedToRenameTheRecipeTo + this.RenameTempText + "."
                     + Environment.NewLine + ex.Message;
                m_dialogService.ShowError(Resources.RenameFailed, message);
            }
        }

        /// <summary>
        /// A static logger is shared by every RecipeGroupNode instance.
        /// </summary>
        private static readonly ILogger m_logger = LogManager.GetLogger(typeof(RecipeGroupNode));
    }
}
