using System.Windows.Media;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
  /// <summary>
  /// Provides information about an <see cref="Cognex.Designer.Recipes.Internal.IRecipeContent"/> instance for use when building explorer views.
  /// </summary>
  internal class RecipeContentInfoProvider : Cognex.Designer.IDE.Controls.ViewModel.ComponentNodeInfoProvider<Cognex.Designer.Recipes.Internal.IRecipeContent>
  {
    private static readonly ImageSource _icon;

    /// <summary>
    /// Initializes a new instance of the <see cref="RecipeContentInfoProvider"/> class.
    /// </summary>
    /// <param name="recipeContent">The recipe-content this is a provider for.</param>
    /// <param name="name">The display name of the tag.</param>
    public RecipeContentInfoProvider(Cognex.Designer.Recipes.Internal.IRecipeContent recipeContent, string name = null)
      : base(recipeContent, name, isRenamingSupported: true)
    {
      // All recipe-content nodes share this one image instance.
      base.Icon = RecipeContentInfoProvider._icon;
      // The node's type comes from the content's data type, not from the provider.
      base.Type = recipeContent.DataType;
    }

    /// <summary>
    /// Runs once per AppDomain. If loading fails, every later construction throws
    /// TypeInitializationException.
    /// </summary>
    static RecipeContentInfoProvider()
    {
      _icon = Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new System.Uri("Designer.IDE.Controlware;component/Views/Images/ingredient.png", System.UriKind.Relative));
    }
  }
}
