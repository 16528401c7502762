/*
 * Code-behind for a settings View that only loads its XAML-defined layout and adds no logic of its
 * own.
 */
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.WebHMI.IDE
{
    /// <summary>
    /// Interaction logic for WebHMIEditorSettingsView.xaml
    /// </summary>
    public partial class WebHMIEditorSettingsView : View
    {
        #region Constructors

        public WebHMIEditorSettingsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
