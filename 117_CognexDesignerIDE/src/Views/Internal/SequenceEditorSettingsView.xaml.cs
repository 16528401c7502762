/*
 * Code-behind for the sequence editor settings page; it only builds the XAML content, and the
 * attribute takes its heading from a resource key.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Views.Internal
{
    /// <summary>
    /// Interaction logic for SequenceEditorSettingsView.xaml
    /// </summary>
    [DisplayName(typeof(IDE.Properties.Resources), "TaskEditorSettingsHeading")]
    public partial class SequenceEditorSettingsView : View
    {
        public SequenceEditorSettingsView()
        {
            InitializeComponent();
        }
    }
}
