/*
 * Hosts the recipe toolbox editor content and, once the control has loaded, asks its tag browser
 * to take keyboard focus in its text box.
 */
using System.Windows;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.Recipes.IDE {
    public partial class RecipeToolbox : EditorContent {
        public RecipeToolbox()
        {
            InitializeComponent();
            // Focusing waits for Loaded because the control is not yet shown while the constructor
            // runs.
            Loaded += TBrowserToolbox_Loaded;
        }

        private void TBrowserToolbox_Loaded(object o, RoutedEventArgs r)
        {
            tagBrowser.SetTextboxToFocus();
        }
    }
}
