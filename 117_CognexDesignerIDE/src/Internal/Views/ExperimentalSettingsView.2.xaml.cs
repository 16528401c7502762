/*
 * Code-behind for the experimental settings view; the constructor only loads its XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Internal.Views
{

    /// <summary>
    /// Interaction logic for ExperimentalSettingsView.
    /// </summary>
    public partial class ExperimentalSettingsView : View
    {
        public ExperimentalSettingsView()
        {
            InitializeComponent();
        }
    }
}
