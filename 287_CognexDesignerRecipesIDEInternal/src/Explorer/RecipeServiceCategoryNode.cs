/*
 * Provides the explorer category node under which recipe groups appear. It is exported as an
 * IDevService and shared, so one instance serves the IDE. OnStart sets Subject to the recipe
 * component container fetched from the host register. AddNewItemToParent and CreateNode both work
 * against that container. Adding a group creates a FileRecipeGroup, then asks the user for a name
 * that must pass format and duplicate checks. If the user confirms, the group goes into the
 * container and its editor opens. CreateNode turns each recipe group into a RecipeGroupNode and
 * hands it this node's services.
 */
using System;
using System.Composition;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Internal.X;
using Cognex.Designer.Core.Interfaces;
using Cognex.Designer.Editor.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.TransferService.Contracts;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Remote;
using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;

using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Core.Internal.Host;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    [Shared]
    [Export(typeof(IDevService))]
    internal class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        private readonly IDocumentManager m_documentManager;
        private readonly IDialogService m_dialogService;
        private readonly IDeploymentService m_deploymentService;
        private readonly ISystemInformation m_systemInformation;
        private readonly IProjectLocalStorage m_projectLocalStorage;
        private readonly ISerializer m_serializer;
        private readonly ITemporaryPathProvider m_temporaryPathProvider;

        private static readonly ILogger m_logger = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));

        public override int Index { get { return 1; } }
        public override string HelpTopic { get { return HelpTopics.WorkingWithRecipes; } }

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(Constants.Recipe16Plus));


        /// <summary>
        /// The group is created before the prompt, so a cancelled prompt simply drops an unnamed
        /// object that was never added anywhere.
        /// </summary>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
			// Create recipe group
            RecipeGroup c = new FileRecipeGroup(m_systemInformation, m_projectLocalStorage, m_serializer, Register, m_temporaryPathProvider);

			//Ask the user for a recipe name
            Func<string, string> validationCallback = (s) =>
            {
                // The callback returns null for an acceptable name and an error message otherwise.
                // Format is checked before duplicates, so a badly formed name reports only the
                // format error.
                ValidationResult validationResult = RecipeGroup.ValidateGroupName(s);
                if (validationResult != ValidationResult.Success)
                    return validationResult.ErrorMessage;

                // A well-formed name that is already in use still fails here, with the duplicate
                // message.
                validationResult = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
                return validationResult != ValidationResult.Success ? validationResult.ErrorMessage : null;
            };

            string recipeName;
            bool? result = m_dialogService.ShowSimpleInput(Resources.NewRecipeName, Resources.PleaseEnterANameForTheNewRecipe, out recipeName, validationCallback);

            // ShowSimpleInput returns bool?, so both false and null count as cancellation.
            if (result != true)
                return;

            // The name is assigned only after the user confirms, and it has already passed the
            // callback's checks.
            c.Name = recipeName;

            // If Subject is not a component container, for example before OnStart has set it, the
            // named group is neither added nor opened.
            if (Subject is IProjectComponentContainer projectComponents)
            {
                // The group is added to the container before its editor is opened.
                projectComponents.AddChild(c);
                m_documentManager.OpenEditor(c, "");
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            var recipeGroup = subject as RecipeGroup;
            // The 'is' test is false for null as well, so a null subject also throws here.
            if (!(subject is RecipeGroup))
            {
                throw new ArgumentException("Can only create nodes for recipe group types.","subject");
            }
            return new RecipeGroupNode(recipeGroup,
                                            m_documentManager,
                                            ModeProvider,
                                            m_dialogService,
                                            m_deploymentService,
                                            Register,
                                            m_systemInformation);
        }

        protected override void OnStart()
        {
            // Subject is resolved from the host register by the recipe component constant. Adding
            // new groups relies on this lookup having run first.
            this.Subject = Cognex.Designer.Core.Internal.Host.Register.GetComponent(CompConstants.Recipe);
        }
    }
}
