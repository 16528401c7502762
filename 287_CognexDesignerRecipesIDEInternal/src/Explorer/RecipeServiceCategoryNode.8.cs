/*
 * Explorer category node for recipe services, exported through System.Composition as one shared
 * IDevService. OnStart sets Subject to the component registered under the schema provider's name.
 * CreateNode wraps each RecipeGroup subject in a RecipeGroupNode that shares this node's services.
 * AddNewItemToParent asks for a name and validates it, then adds a new FileRecipeGroup to Subject
 * and opens its editor, so Subject must already be set by OnStart.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core;
using System.Diagnostics.CodeAnalysis;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Services;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using System.Composition;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    [Export(typeof(IDevService))]
    [Shared]
    internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
    {
        public override int Index
        {
            get { return 1; }
        }

        public override string HelpTopic
        {
            get { return "/RecipeProcessing/TasksAndConcepts/recipething_putComponentNameHere.html"; }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Images/Controller_Wizard_32x32.png"));
            }
        }

        public override void AddNewItemToParent([SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Overriding base class functionality")] string pathToFolder = null)
        {            
            // The group is created before the dialog; on cancel it is simply dropped and never
            // added anywhere.
            var model = new FileRecipeGroup(Dialogs, LoadReporter, SchemaProvider);
            //assign a unique name
            string name = Resources.NewRecipeName;
            bool? dialogResult;
            // Returns null for an acceptable name, otherwise the first error found. Format is
            // checked before duplicates, so a well-formed name already used by another group fails
            // only the second check.
            Func<string, string> validateCallBack = s =>
            {
                ValidationResult validationResult = RecipeGroup.ValidateGroupName(s);
                if (validationResult != ValidationResult.Success)
                {
                    return validationResult.ErrorMessage;
                }
                validationResult = RecipeGroup.CheckForDuplicateRecipeGroupName(s, null);
                if (validationResult != ValidationResult.Success)
                {
                    return validationResult.ErrorMessage;
                }
                else
                {
                    return null;
                }

            };
            dialogResult = DialogService.ShowSimpleInput(Resources.NewRecipeName, Resources.PleaseEnterANameForTheNewRecipe, ref name, validateCallBack);
            // Both false and null count as cancel.
            if (dialogResult != true)
            {
                return;    // if the user clicked cancel then don't create the new recipe
            }
            model.Name = name;

            var parent = Subject as IProjectComponentContainer;
            // If Subject is not a container, the named group is neither added nor opened.
            if (parent == null) return;

            parent.AddChild(model);

            DocumentManager.OpenEditor(model, "");
        }

        protected override IBaseNode CreateNode(object subject)
        {
            var definition = subject as RecipeGroup;
            // A non-RecipeGroup subject throws instead of yielding a null node.
            if (definition == null) throw new ArgumentException(Resources.InvalidArgument, Resources.ParamDefinition);

            return new RecipeGroupNode(definition, DocumentManager, ModeProvider, DialogService, Register);
        }

        protected override void OnStart()
        {
            // The lookup result becomes the container that AddNewItemToParent adds new groups to.
            Subject = Host.Register.GetComponent(Register.SchemaProviderName);
        }

        static private readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));
    }
}
