using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
	/// <summary>
	/// Interaction logic for RecipeView.xaml
	/// </summary>
	internal partial class RecipeView : UserControl
	{
		/// <summary>
		/// Loads the XAML that declares the DockPanel named myGrid, so it must run first.
		/// </summary>
		public RecipeView()
		{
			InitializeComponent();
		}
	}
}
