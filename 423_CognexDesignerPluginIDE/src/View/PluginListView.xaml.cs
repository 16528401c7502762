/*
 * Code-behind for the plugin list view; it only loads its XAML-defined components.
 */
using Cognex.Designer.UI.Utils;
using System.Windows.Controls;

namespace Cognex.Designer.Plugin.IDE.View
{
    public partial class PluginListView : Cognex.Designer.UI.Utils.View
    {
        public PluginListView()
        {
            InitializeComponent();
        }
    }
}
