/*
 * Code-behind for the workspace layout settings page; it only builds the XAML content, and the
 * attribute takes its heading from a resource key.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Views.Internal
{
    /// <summary>
    /// Interaction logic for WorkspaceSettingsView.xaml
    /// </summary>
    [DisplayName(typeof(IDE.Properties.Resources), "IDELayoutSettingsHeading")]
    public partial class WorkspaceSettingsView : View
    {
        public WorkspaceSettingsView()
        {
            InitializeComponent();
        }
    }
}
