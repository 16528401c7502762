using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  /// <summary>
  /// Editor for Recipe Values.
  /// </summary>
  public partial class RecipeValueEditor : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RecipeValueEditor"/> class.
    /// </summary>
    public RecipeValueEditor()
    {
      // Assigns the valueEditor field from the markup; it stays null until then.
      InitializeComponent();
    }
  }
}
