/*
 * Provides the explorer's recipe-group category node, exported as a shared IDevService. OnStart
 * sets the node's Subject to the registered recipe groups component. CreateNode wraps each
 * RecipeGroup child in a RecipeGroupNode that shares this node's document manager, mode provider,
 * dialog service and register. AddNewItemToParent asks the user for a validated name, adds a new
 * FileRecipeGroup to the Subject and opens it in an editor. It adds nothing unless OnStart has
 * first set a Subject that is an IProjectComponentContainer.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Explorer;
    using Cognex.Designer.IDE.Internal.Utils;
    using Cognex.Designer.IDE.Utils;
    using Cognex.Designer.Recipes.Execution.Internal.CompatibilityHandling;
    using Cognex.Designer.Recipes.Internal;
    using Cognex.Diagnostics.Logging;

    [Export(typeof(IDevService))]
    [Shared]
    [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes", Justification = "IDevService extension")]
    internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        static RecipeServiceCategoryNode()
        {
            // The logger is fetched once for the type, before any instance member runs.
            Log = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));
        }

        public override int Index => 1;

        public override string HelpTopic => "Managing_Recipes.htm";

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/resources/images/folder_tables_small.png"));

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // The group is built before the dialog opens, and it is dropped if the user cancels or
            // if Subject is not a container.
            var recipeGroup = new FileRecipeGroup(this.FileService, this.CompatibilityHandler, this.Serializer);
            string newRecipeName = null;
            bool? result = this.DialogService.ShowSimpleInput(Properties.Resources.NewRecipeName, Properties.Resources.PleaseEnterANameForTheNewRecipe, ref newRecipeName, s =>
            {
                // The validator returns the first failing check's error message, or null when the
                // name passes. The duplicate check runs only after the name itself is valid.
                ValidationResult valResult = RecipeGroup.ValidateGroupName(s);
                if (valResult == ValidationResult.Success)
                {
                    valResult = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
                }

                if (valResult != ValidationResult.Success)
                {
                    return valResult.ErrorMessage;
                }

                return null;
            });
            // A null or false dialog result ends the method here, so nothing is named or added.
            if (result == null || result == false)
            {
                return;
            }

            recipeGroup.Name = newRecipeName;
            if (!(this.Subject is IProjectComponentContainer parent))
            {
                return;
            }

            parent.AddChild(recipeGroup);
            this.DocumentManager.OpenEditor(recipeGroup, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IBaseNode CreateNode(object subject)
        {
            if (!(subject is RecipeGroup recipeGroup))
            {
                // Only RecipeGroup subjects get nodes; any other subject, including null, throws
                // ArgumentException.
                throw new ArgumentException(Properties.Internal.Resources.ValueMustBeOfThisType, nameof(subject));
            }

            return new RecipeGroupNode(recipeGroup, this.DocumentManager, this.ModeProvider, this.DialogService, this.Register);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStart()
        {
            this.Subject = Host.Register.GetComponent(RecipeGroupsComponentName);
        }
    }
}
