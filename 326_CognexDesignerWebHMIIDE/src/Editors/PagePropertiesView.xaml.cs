/*
 * Code-behind for a view that only loads its XAML-defined layout in the constructor and holds no
 * state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.Editors
{
    /// <summary>
    /// Interaction logic for WebHMIEditorSettingsView.xaml
    /// </summary>
    public partial class WebHMIEditorSettingsView : Cognex.Designer.UI.Utils.View
    {
        public WebHMIEditorSettingsView()
        {
            InitializeComponent();
        }
    }
}
