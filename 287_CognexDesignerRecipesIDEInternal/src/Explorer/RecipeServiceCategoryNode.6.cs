using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Editor.Modes;
using System.ComponentModel.DataAnnotations;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    /// <summary>
    /// Implements behavior of first class citizen in explorer tree.
    /// </summary>
    /// <seealso cref="Cognex.Designer.IDE.Explorer.Nodes.Internal.ServiceCategoryNode" />
    [Export(typeof(IDevService))]
    [Shared]
    partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public override int Index
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public override string HelpTopic
        {
            get { return @"UsingTheRecipeManager.html"; }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon image.
        /// </value>
        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("Internal/Explorer/Resources/manage_recipe.png", UriKind.Relative)); }
        }

        /// <summary>
        /// Adds a new recipe group.
        /// </summary>
        /// <param name="pathToFolder">The optional path to folder in which group should be stored on add.</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // The group is created before the dialog, so a cancelled dialog simply drops it
            // without adding anything to the project.
            var recipeGroup = new FileRecipeGroup(MessageManager, ProjectManager, FileService, ModelManager);

            string newName = Resources.NewRecipeName;
            // The validator returns null when the name is valid, or the text to show otherwise.
            // Format rules are checked first, so a badly formed name never reaches the duplicate
            // check.
            bool? result = DialogManager.ShowSimpleInput(Resources.NewRecipeName, Resources.PleaseEnterANameForTheNewRecipe, ref newName, (s) =>
            {
                ValidationResult isValid = RecipeGroup.ValidateGroupName(s);
                if (isValid != ValidationResult.Success)
                {
                    return isValid.ErrorMessage;
                }

                // Passing null compares the name against every existing group, because there is no
                // group yet to exclude.
                isValid = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
                return isValid != ValidationResult.Success ? isValid.ErrorMessage : null;
            });

            // Both cancel (false) and a closed dialog with no answer (null) count as not
            // confirmed.
            if (result != true)
            {
                return;
            }

            // Set the recipe's name.
            recipeGroup.Name = newName;

            // If the subject is not a container, the group is named but never added and no editor
            // opens.
            var container = Subject as IProjectComponentContainer;
            if (container == null)
            {
                return;
            }

            container.AddChild(recipeGroup);

            // Open the editor to force the default recipe to be initialized.
            DocumentManager.OpenEditor(recipeGroup, "");
        }

        /// <summary>
        /// Creates a node for given recipe group.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns>Newly created RecipeNode.</returns>
        /// <exception cref="System.ArgumentException">Invalid subject. </exception>
        protected override IBaseNode CreateNode(object subject)
        {
            var rGroup = subject as RecipeGroup;

            // A null or wrong-typed subject is rejected here, so rGroup is never null when it
            // reaches the constructor.
            if (!(subject is RecipeGroup))
            {
                throw new ArgumentException(Resources.SubjectIsNotRecipeGroup, nameof(subject));
            }

            return new RecipeGroupNode(rGroup, DocumentManager, ModeProvider, DialogManager, Register, MessageManager); 
        }

        /// <summary>
        /// The service starts.
        /// </summary>
        protected override void OnStart()
        {            
            // The subject is looked up by component name at start, so the add and create calls act
            // on whatever the register returns at that point.
            Subject = Host.Register.GetComponent(@"RecipeManager");
        }
    }
}
