/*
 * Runs the selector view model's double-click command for the plugin whose list row was
 * double-clicked. It finds that row by walking up the visual tree from the clicked element to its
 * ListViewItem.
 */
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for PluginSelectorView.xaml
    /// </summary>
    public partial class PluginSelectorView : View
    {
        #region --- ctor

        /// <summary>Constructor of PluginSelectorView</summary>
        public PluginSelectorView ()
        {
            InitializeComponent ();
        }

        #endregion

        #region --- methods ----

        /// <summary>Executes the double click command for the plugin of the clicked list item.</summary>
        private void myList_MouseDoubleClick ( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            if ( !( ViewModel is PluginSelectorViewModel selectorViewModel ) )
                return;

            var originalSource = ( System.Windows.DependencyObject ) e.OriginalSource;
            while ( originalSource != null )
            {
                // Reaching the list itself means the click landed outside any row, such as on
                // empty space, so no command runs.
                if ( Equals ( originalSource, MyList ) )
                    return;

                if ( originalSource is System.Windows.Controls.ListViewItem listViewItem
                    && listViewItem.DataContext is PluginViewModel plugin )
                {
                    // The event is marked handled only when the command actually runs; a command
                    // that cannot execute leaves the event to other handlers.
                    if ( selectorViewModel.SelectedItemDoubleClickCommand.CanExecute ( plugin ) )
                    {
                        selectorViewModel.SelectedItemDoubleClickCommand.Execute ( plugin );
                        e.Handled = true;
                    }
                    return;
                }
                originalSource = System.Windows.Media.VisualTreeHelper.GetParent ( originalSource );
            }
        }

        #endregion
    }
}
