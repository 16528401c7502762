using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  /// <summary>
  /// Interaction logic for RecipePropertiesView.xaml
  /// </summary>
  public partial class RecipePropertiesView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RecipePropertiesView"/> class.
    /// </summary>
    public RecipePropertiesView()
    {
      // Builds the element tree from the markup; the control stays empty until this runs.
      InitializeComponent();
    }
  }
}
