/*
 * Shows the editor's active subject in a property grid and re-points the grid each time the
 * subject changes.
 */
using Cognex.Designer.Editor.Modes;
using System.Windows.Controls;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.IDE.Controls
{
    public partial class PropertyGridToolbox : EditorContent
    {
        public PropertyGridToolbox(IDevEnvModeProvider provider) : base(provider)
        {
            InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Assigned after the base handler, so the grid gets whatever ActiveSubject holds once
            // base processing has finished.
            PropertyGrid.SelectedObject = ActiveSubject;
        }
    }
}
