using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  /// <summary>
  /// Interaction logic for RecipeTileView.xaml
  /// </summary>
  public partial class RecipeTileView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RecipeTileView"/> class.
    /// </summary>
    public RecipeTileView()
    {
      // Builds the element tree from the markup; the control is empty before this.
      InitializeComponent();
    }
  }
}
