/*
 * Code-behind for the recipe configuration dialog, which uses the given RecipeConfigurationManager
 * as its data context and keeps the selected list entry scrolled into view.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.InSight.IDE.ViewModels;
using Cognex.InSight.Controls.Wpf;

namespace Cognex.Designer.InSight.IDE.Views
{
    /// <summary>
    /// Interaction logic for RecipeConfigurationEditorDialog.xaml
    /// </summary>
    public partial class RecipeConfigurationEditorDialog : DialogBase
    {
        public RecipeConfigurationEditorDialog(RecipeConfigurationManager recipeConfigurationManager)
        {
            // Set before InitializeComponent so bindings created while loading the markup resolve
            // against the manager immediately.
            DataContext = recipeConfigurationManager;
            InitializeComponent();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only ListView senders are handled; any other sender is ignored.
            if (sender is ListView listView)
            {
                listView.ScrollIntoView(listView.SelectedItem);
            }
        }
    }
}
