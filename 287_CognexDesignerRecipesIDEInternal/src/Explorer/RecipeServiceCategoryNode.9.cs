/*
 * Provides the explorer category node under which recipe groups are listed and created. When
 * started, it takes the host register's "recipeRegister" component as its subject. That container
 * is where new groups are added and where child nodes come from. Adding a new item asks the user
 * for a name, which must pass both the name-format check and the duplicate check. The new
 * file-backed group is then added to the container and opened in the editor. Each child subject
 * must be a RecipeGroup and is wrapped in a RecipeGroupNode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Composition;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;
using RecipeProperties = Cognex.Designer.Recipes.IDE.Properties.Resources;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    /// <summary>
    /// With System.Composition, [Shared] makes every importer of IDevService receive the same
    /// instance of this node.
    /// </summary>
    [Shared]
    [Export(typeof(IDevService))]
    internal class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));

        #region Node Properties

        public override int Index
        {
            get
            {
                return 1;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return "/RobotGuidance/Properties.htm";
            }
        }
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(
                new Uri("Recipe/Images/RecipeGroup_16.png", UriKind.Relative));
            }
        }
        #endregion Node Properties

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // The group is built before the prompt appears; if the user cancels, it is simply
            // never added.
            RecipeGroup group = new FileRecipeGroup(Register, DialogService, CommandContext, (IRegister)Register, log);
            string name = RecipeProperties.New;

            // The validator returns null to accept a name and an error message to reject it. A
            // name that passes the format check but matches an existing group returns the
            // duplicate-check message.
            bool? result = Desktop.ShowSimpleInput(RecipeProperties.NewRecipeName, RecipeProperties.PleaseEnterANameForTheNewRecipe, ref name, (string s) =>
            {
                ValidationResult validation = RecipeGroup.ValidateGroupName(s);
                if (validation == ValidationResult.Success)
                {
                    validation = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
                    if (validation == ValidationResult.Success)
                    {
                        return null;
                    }
                }
                return validation.ErrorMessage;
            });

            // The result is nullable, so a null result from a closed dialog cancels the same way
            // as false does.
            if (result != true)
            {
                return;
            }

            group.Name = name;

            IProjectComponentContainer container = Subject as IProjectComponentContainer;
            // Adding and opening only happen when Subject is a container, which depends on OnStart
            // having run and found the register component.
            if (container != null)
            {
                container.AddChild(group);
                DocumentManager.OpenEditor(group, "");
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            RecipeGroup recipeGroup = subject as RecipeGroup;

            // A subject of any other type throws ArgumentException instead of producing a node.
            if (!(subject is RecipeGroup))
            {
                throw new ArgumentException("Subject is not IRecipeGroup", "subject");
            }

            return new RecipeGroupNode(recipeGroup, DocumentManager, ModeProvider, DialogService, CommandContext, base.Register, Desktop);
        }


        protected override void OnStart()
        {
            // The subject is looked up by key in the host register when the node starts, so the
            // earlier members rely on this having run.
            Subject = Cognex.Designer.Core.Internal.Host.Register.GetComponent("recipeRegister");
        }
    }
}
