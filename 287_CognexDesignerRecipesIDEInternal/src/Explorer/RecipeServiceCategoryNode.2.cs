/*
 * Explorer category node for recipes, exported as a shared dev service. OnStart sets its subject
 * from the register by recipes node name. CreateNode wraps each RecipeGroup child in a
 * RecipeGroupNode. AddNewItemToParent prompts for a name, validates it, adds a new file-backed
 * group to the subject container and opens its editor.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using System;
using System.ComponentModel.DataAnnotations;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
  [Export(typeof (IDevService))]
  [Shared]
  internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof (RecipeServiceCategoryNode));

    public override int Index => 1;

    public override string HelpTopic => "23468";

    public override ImageSource Icon => (ImageSource) AssemblyResourceLoader.GetImage(new Uri(Images.Recipe));

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      // The group is built before the prompt, so it is simply discarded if the user cancels.
      RecipeGroup fileRecipeGroup = new FileRecipeGroup(m_fileService, m_projectService, m_diagnostics, Register, m_deviceModeProvider);
      // This seeds the input box, and after confirmation it holds the name the user entered.
      string defaultName = "Recipe";
      bool? nullable = m_messageDisplay.ShowSimpleInput(Resources.NewRecipeName, Resources.PleaseEnterANameForTheNewRecipe, ref defaultName, name =>
      {
        // The validator returns null for an acceptable name and otherwise the first error. The
        // format is checked first and duplicates second, so a well-formed name that already exists
        // fails only at the second step.
        ValidationResult result = RecipeGroup.ValidateGroupName(name);
        if (result == ValidationResult.Success)
          result = RecipeGroup.CheckForDuplicateRecipeGroupName(name, null);
        return result != ValidationResult.Success ? result.ErrorMessage : null;
      });
      // A null result, such as a dismissed dialog, counts as a cancel just like false.
      if (!nullable.GetValueOrDefault())
        return;
      fileRecipeGroup.Name = defaultName;
      IProjectComponentContainer projectComponentContainer = this.Subject as IProjectComponentContainer;
      // If the subject is not a container, nothing is added and no editor opens.
      if (projectComponentContainer == null)
        return;
      projectComponentContainer.AddChild((IProjectComponent) fileRecipeGroup);
      m_editorService.OpenEditor((IApplicationComponent) fileRecipeGroup, "");
    }

    protected override IBaseNode CreateNode(object subject)
    {
      RecipeGroup recipeGroup = subject as RecipeGroup;
      // Any other subject type is rejected rather than given a node.
      if (!(subject is RecipeGroup))
        throw new ArgumentException("subject is not a RecipeGroup", nameof (subject));
      return (IBaseNode) new RecipeGroupNode(recipeGroup, m_editorService, ModeProvider, m_messageDisplay, m_fileLoadManager, (IRegister) Register);
    }

    /// <summary>
    /// This subject is the container that AddNewItemToParent adds to, so new groups cannot be added
    /// until it is set.
    /// </summary>
    protected override void OnStart() => this.Subject = Host.Register.GetComponent(m_recipesNodeName);
  }
}
