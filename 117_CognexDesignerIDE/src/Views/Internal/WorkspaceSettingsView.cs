/*
 * Settings page titled by the ViewLayoutSettingsHeading resource; its constructor only loads the
 * markup and adds no logic.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Views.Internal
{
    [DisplayName(typeof(Resources), "ViewLayoutSettingsHeading")]
    public partial class WorkspaceSettingsView : View
    {
        public WorkspaceSettingsView()
        {
            InitializeComponent();
        }
    }
}
