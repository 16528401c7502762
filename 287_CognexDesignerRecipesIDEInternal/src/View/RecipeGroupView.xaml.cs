using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  /// <summary>
  /// UI for displaying a recipe group.
  /// </summary>
  public partial class RecipeGroupView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RecipeGroupView"/> class.
    /// </summary>
    public RecipeGroupView()
    {
      // Builds the element tree from the markup; the control is empty before this.
      InitializeComponent();
    }
  }
}
