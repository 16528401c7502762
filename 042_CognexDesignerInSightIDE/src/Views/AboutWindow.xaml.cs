using Cognex.Designer.UI.Utils;
using System.Windows;

namespace Cognex.Designer.InSight.IDE.Views
{
    /// <summary>
    /// Interaction logic about the InSight Designer About dialog
    /// </summary>
    internal partial class AboutWindow
    {
        public AboutWindow()
        {
            InitializeComponent();

            // The grid's bindings resolve against the window itself.
            PluginList.DataContext = this;

            // Brought to the foreground only once loaded, when the window exists on screen.
            Loaded += (o, args) => { WindowHelper.SetWindowToForeground(this); };
        }
    }
}
