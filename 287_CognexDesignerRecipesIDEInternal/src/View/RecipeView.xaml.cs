/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML markup.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
	/// <summary>
	/// Interaction logic for RecipeView.xaml
	/// </summary>
	internal partial class RecipeView : UserControl, IComponentConnector
	{
		public RecipeView()
		{
			// Builds the control tree from the XAML, so named elements stay null until this call
			// runs.
			InitializeComponent();
		}
	}
}
