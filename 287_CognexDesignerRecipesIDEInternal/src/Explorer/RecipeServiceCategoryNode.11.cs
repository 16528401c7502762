/*
 * Provides the explorer category node for recipe groups: it lets the user create a new file-backed
 * recipe group and builds a child node for each recipe group it holds. OnStart must run first,
 * because it fetches the node's Subject from the host register. AddNewItemToParent then asks for a
 * name, checks it, and adds the new group to that Subject before opening it in an editor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Composition;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    [Shared, Export(typeof(IDevService))]
    internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        static RecipeServiceCategoryNode()
        {
            Log = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));
        }

        public override int Index => 1;

        public override string HelpTopic => @"Recipes.chm::/rcp_recipes.htm";

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(@"Cognex.Designer.Recipes.IDE;component/images/ico_recipe16.png", UriKind.Relative));

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            string messageBoxInstructions = Resources.PleaseEnterANameForTheNewRecipe;
            // The group is built before the prompt, so a cancelled prompt simply drops it.
            RecipeGroup recipeGroup = (RecipeGroup)new FileRecipeGroup(this.messageSystem, this.fileService, this.pathProvider, this.Register, this.changeTracker);
            string str = "NewRecipe";
            // The ref argument supplies the default name and receives the text the user typed. The
            // check returns null for a valid name, or else the first error message, testing format
            // before duplicates.
            bool? newRecipeName = this.dialogService.ShowSimpleInput(Resources.NewRecipeName, messageBoxInstructions, ref str, (Func<string, string>)(s =>
            {
                ValidationResult validationResult = RecipeGroup.ValidateGroupName(s);
                if (validationResult != ValidationResult.Success)
                    return validationResult.ErrorMessage;
                validationResult = RecipeGroup.CheckForDuplicateRecipeGroupName(s, (RecipeGroup)null);
                if (validationResult != ValidationResult.Success)
                    return validationResult.ErrorMessage;
                return null;
            }));
            // Both false and null, such as a dialog that was closed, leave without adding
            // anything.
            if (newRecipeName != true)
                return;
            recipeGroup.Name = str;
            // If the Subject is not a container, the named group is never added and no editor
            // opens.
            if (this.Subject is IProjectComponentContainer subject)
            {
                subject.AddChild((IProjectComponent)recipeGroup);
                this.documentManager.OpenEditor((IApplicationComponent)recipeGroup, "");
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            // Any subject that is not a RecipeGroup is rejected instead of getting a node.
            if (!(subject is RecipeGroup recipeGroup2))
                throw new ArgumentException("Passed in subject is not a a ApplicationRecipeGroup", "subject");
            return (IBaseNode)new RecipeGroupNode(recipeGroup2, this.documentManager, this.ModeProvider, this.dialogService, this.commandManager, this.Register, this.messageSystem);
        }

        protected override void OnStart() => this.Subject = Host.Register.GetComponent("Cognex.Designer.Recipes.Applications");
    }
}
