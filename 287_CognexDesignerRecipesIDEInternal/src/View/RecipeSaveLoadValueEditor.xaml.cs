using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  /// <summary>
  /// Recipe Value Editor with buttons to pull and push the value.
  /// </summary>
  public partial class RecipeSaveLoadValueEditor : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RecipeSaveLoadValueEditor"/> class.
    /// </summary>
    public RecipeSaveLoadValueEditor()
    {
      // Must run first; it assigns EditorAlternative, PullValueButton and PushValueButton from the
      // markup.
      InitializeComponent();
    }
  }
}
