using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeGroupPropertiesView.xaml
    /// </summary>
    public partial class RecipeGroupPropertiesView 
    {
    }
}
