/*
 * Provides the explorer category node for recipe groups, exported as an IDevService. OnStart sets
 * Subject to the component registered for IRecipeNodeProvider. CreateNode wraps a RecipeGroup in a
 * RecipeGroupNode. AddNewItemToParent asks for a validated name, creates a FileRecipeGroup, adds
 * it to Subject and opens it in an editor. It adds the group only when Subject is an
 * IProjectComponentContainer, so OnStart has to run first. Index, help topic and an icon from this
 * assembly's resources describe the node to the IDE.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Composition;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Type;
using Cognex.Designer.IDE.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    [Export(typeof(IDevService))]
    [Shared]
    partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        /// <summary>
        /// The static constructor creates one logger for the class the first time the type is used.
        /// </summary>
        static RecipeServiceCategoryNode()
        {
            log = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));
        }

        public override int Index => 1;

        public override string HelpTopic => "cognex.recipes.index.html";

        /// <summary>
        /// The pack URI embeds assembly name, version and module id so the icon resolves to this
        /// exact loaded assembly; any of ? ; : / * # &amp; ^ in the assembly name becomes an
        /// underscore.
        /// </summary>
        public override ImageSource Icon => Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri("pack://application:,,," +
                                                                                  "/" + Regex.Replace(Assembly.GetExecutingAssembly().GetName().Name, @"[?;:/*#&^]", "_") + ";" +
                                                                                  $"V{Assembly.GetExecutingAssembly().GetName().Version};" +
                                                                                  $"P{this.GetType().Assembly.ManifestModule.ModuleVersionId.ToString().Replace("-", string.Empty).ToLower()}" +
                                                                                  "/Resources/IconNodeRecipe.ico"));

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // The group is built before the prompt, so it is discarded if the user cancels or
            // Subject is not a container.
            var group = new FileRecipeGroup(this.projectService, this.fileService, this.serializationService, this.Register, this.tagService);
            // This default name is shown in the input box, and ShowSimpleInput writes the accepted
            // text back through the ref argument.
            string name = "RecipeGroup1";

            // The validator returns null to accept a name and an error message to reject it. It
            // checks the name format first and then uniqueness, so a malformed name reports the
            // format error, not a duplicate.
            var result = this.dialogService.ShowSimpleInput(Resources.NewRecipeName, Resources.PleaseEnterANameForTheNewRecipe, ref name,
                                                  recipeName =>
                                                  {
                                                      var validation = RecipeGroup.ValidateGroupName(recipeName);
                                                      if (validation == ValidationResult.Success)
                                                      {
                                                          validation = RecipeGroup.CheckForDuplicateRecipeGroupName(recipeName, null);
                                                          if (validation == ValidationResult.Success)
                                                          {
                                                              return null;
                                                          }
                                                      }

                                                      return validation.ErrorMessage;
                                                  });

            // Any result other than true ends the method without adding anything.
            if (result != true)
            {
                return;
            }

            group.Name = name;

            // Subject is set in OnStart. If OnStart has not run, or the registered component is
            // not a container, the new group is dropped without notice.
            var container = this.Subject as IProjectComponentContainer;
            if (container == null)
            {
                return;
            }

            container.AddChild(group);

            this.documentManager.OpenEditor(group, "");
        }

        protected override IBaseNode CreateNode(object subject)
        {
            var recipeGroup = subject as RecipeGroup;

            if (recipeGroup == null)
            {
                // The as-cast yields null for both a null subject and any other type, so both end
                // in this ArgumentException.
                throw new ArgumentException("The specified component is not a recipe group.", nameof(subject));
            }

            return new RecipeGroupNode(recipeGroup, this.documentManager, this.ModeProvider, this.dialogService, this.recipeRepository, this.Register);
        }

        protected override void OnStart()
        {
            // The component is looked up by IRecipeNodeProvider's full type name. It becomes the
            // container that AddNewItemToParent adds new groups to.
            this.Subject = Host.Register.GetComponent(typeof(IRecipeNodeProvider).FullName);
        }
    }
}
