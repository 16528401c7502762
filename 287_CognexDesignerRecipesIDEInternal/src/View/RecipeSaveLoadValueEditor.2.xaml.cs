/*
 * Code-behind for a user control that only loads its markup-defined content and adds nothing else.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeSaveLoadValueEditor : UserControl
    {
        public RecipeSaveLoadValueEditor()
        {
            this.InitializeComponent();
        }
    }
}
