/*
 * Top-level "Recipes" category node in the project explorer, exported as a shared IDevService.
 * OnStart sets Subject to the component registered under the Recipes resource name. CreateNode
 * wraps each RecipeGroup subject in a RecipeGroupNode. AddNewItemToParent builds a FileRecipeGroup
 * and asks the user for a name checked for format and duplicates. If a name is accepted, it adds
 * the group to Subject and opens its editor. OnStart must have run, and Subject must be a
 * container, for new groups to be added.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.Design;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Recipes.Internal;
    using Cognex.Designer.Recipes.IDE.Internal.Utils;
    using Cognex.Designer.Recipes.IDE.Properties;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Associated with the top-level "Recipes" node in the Project Explorer.
    /// </summary>
    [Shared]
    [Export(typeof(IDevService))]
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This class needs to bring together many Services in order to function correctly.")]
    internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));

        /// <inheritdoc />
        public override int Index
        {
            get { return 1; }
        }

        /// <inheritdoc />
        public override string HelpTopic
        {
            get { return "!!OansterLicenseManager-Recipes"; }
        }

        /// <inheritdoc />
        public override ImageSource Icon
        {
            // Component-style URI pointing into the named assembly's resources, passed as a
            // relative URI.
            get { return AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.Recipes.IDE;component/Resources/RecipeControllerServiceIcon.png", UriKind.Relative)); }
        }

        /// <inheritdoc />
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // The group is built before the prompt, so if the user cancels, it is simply dropped
            // without being added anywhere.
            RecipeGroup recipe = new FileRecipeGroup(
                this.dialogService,
                this.navigationService,
                this.inheritedResourceManagerService);

            #region enter the name
            // The default name seeds the input box, and ref lets the dialog write back the text
            // the user accepted.
            string inputText = Resources.NewRecipeName;
            bool? renamed = this.DialogService.ShowSimpleInput(
                               Resources.NewRecipeName,
                               Resources.PleaseEnterANameForTheNewRecipe,
                               ref inputText,
                               s =>
                               {
                                   // The validator returns an error message to show, or null to
                                   // accept. The duplicate check runs only after the name format
                                   // passes.
                                   ValidationResult newRecipeValidationResult = RecipeGroup.ValidateGroupName(s);
                                   if (newRecipeValidationResult != ValidationResult.Success)
                                   {
                                       return newRecipeValidationResult.ErrorMessage;
                                   }

                                   // The second argument is null here, since a new group has no
                                   // existing name to exclude.
                                   newRecipeValidationResult = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
                                   if (newRecipeValidationResult != ValidationResult.Success)
                                   {
                                       return newRecipeValidationResult.ErrorMessage;
                                   }

                                   return null;
                               });

            // Don't create the new Recipe if the user didn't assign a name.
            const bool acceptedName = true;
            // ShowSimpleInput returns bool?, and only true continues. False or null, for example a
            // cancelled dialog, returns without creating anything.
            if (renamed.HasValue && (renamed.Value == acceptedName))
            {
                recipe.Name = inputText;
            }
            else
            {
                return;
            }
            #endregion

            var recipeNode = this.Subject as IProjectComponentContainer;
            // If Subject isn't an IProjectComponentContainer, the named group is discarded and no
            // editor opens.
            if (recipeNode != null)
            {
                recipeNode.AddChild(recipe);
                // The editor is opened only after the group has been added to the container.
                this.DocumentManager.OpenEditor(recipe, string.Empty);
            }
        }

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object subject)
        {
            var recipeSubject = subject as RecipeGroup;
            // Any subject that isn't a RecipeGroup, including null, throws ArgumentException with
            // parameter name "subject".
            if (recipeSubject == null)
            {
                throw new ArgumentException(
                    Resources.TheNodeCouldNotBeCreatedNoValidSubject,
                    "subject");
            }

            // The child node receives this node's document manager, mode provider, dialog service
            // and Register.
            return new RecipeGroupNode(recipeSubject, this.DocumentManager, this.ModeProvider, this.DialogService, this.Register);
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            // Subject comes from a lookup by the Recipes resource string, and AddNewItemToParent
            // relies on the result being a container.
            this.Subject = Host.Register.GetComponent(Resources.Recipes);
        }
    }
}
