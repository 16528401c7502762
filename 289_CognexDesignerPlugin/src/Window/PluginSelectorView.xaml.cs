/*
 * Turns a double-click in the plugin list into a call of the view model's
 * SelectedItemDoubleClickCommand, passing the plugin under the pointer.
 */
using System.Windows;
using Cognex.Designer.Plugin;
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for PluginSelectorView.xaml
    /// </summary>
    public partial class PluginSelectorView
    {
        public PluginSelectorView()
        {
            InitializeComponent();
        }

        private void MyList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var pluginSelectorViewModel = ViewModel as PluginSelectorViewModel;
            if (pluginSelectorViewModel == null)
                return;

            // The click source may be a text block or border inside a row, so the search climbs
            // the visual tree to the enclosing ListViewItem.
            DependencyObject visualObject = (DependencyObject)e.OriginalSource;

            // Stopping at MyList means clicks on the list's empty area or scrollbar find no item
            // and run nothing.
            while (visualObject != null && !object.Equals(visualObject, MyList))
            {
                ListViewItem myItem = visualObject as ListViewItem;
                if (myItem != null)
                {
                    var vm = myItem.DataContext as PluginViewModel;
                    if (vm != null)
                    {
                        if (pluginSelectorViewModel.SelectedItemDoubleClickCommand.CanExecute(vm))
                        {
                            pluginSelectorViewModel.SelectedItemDoubleClickCommand.Execute(vm);
                            e.Handled = true;
                        }
                        // Once a plugin item is found the search ends even if the command refuses
                        // it. The event is marked handled only when the command runs.
                        return;
                    }
                }
                visualObject = VisualTreeHelper.GetParent(visualObject);
            }
        }
    }
}
