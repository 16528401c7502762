/*
 * Code-behind for a user control that only loads the content defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeValueEditor : UserControl
    {
        public RecipeValueEditor() => InitializeComponent();
    }
}
