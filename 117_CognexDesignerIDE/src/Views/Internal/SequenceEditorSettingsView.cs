/*
 * Settings page titled by the TaskEditorSettingsHeading resource, with no logic of its own beyond
 * loading its markup.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.Views.Internal.ViewModels;
using Cognex.Designer.UI.Utils;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Views.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    [DisplayName(typeof(Resources), "TaskEditorSettingsHeading")]
    public partial class SequenceEditorSettingsView : View
    {
        public SequenceEditorSettingsView()
        {
            // Builds the controls declared in the partial markup; it must run before any of them
            // is touched.
            InitializeComponent();
        }
    }
}
