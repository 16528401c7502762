/*
 * Shows a property grid in an editor pane and points it at the pane's current subject each time
 * that subject changes, with the grid's element-name row kept hidden.
 */
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    public partial class CommCardPropertyEditor : EditorContent
    {
        public CommCardPropertyEditor(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            this.InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // This runs after the base handler, so ActiveSubject already holds the new subject
            // when the grid is rebound.
            properties.SelectedObject = ActiveSubject;
            // The row is collapsed again on every subject change, not once at construction.
            properties.ElementNameVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
