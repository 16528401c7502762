/*
 * Code-behind for a user control that only builds its content from its markup.
 */
using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipePropertiesView : UserControl
    {
        public RecipePropertiesView()
        {
            this.InitializeComponent();
        }
    }
}
