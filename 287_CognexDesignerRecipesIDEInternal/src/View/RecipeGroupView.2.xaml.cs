/*
 * Code-behind for a user control whose content comes entirely from its markup.
 */
using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeGroupView : UserControl
    {
        public RecipeGroupView()
        {
            this.InitializeComponent();
        }
    }
}
