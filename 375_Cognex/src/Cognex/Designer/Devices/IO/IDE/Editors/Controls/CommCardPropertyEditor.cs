/*
 * Shows the editor's active subject in a property grid. Whenever the subject changes, it points
 * the grid at the new subject and hides the grid's element-name display.
 */
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Interaction logic for CommCardPropertyEditor.xaml
    /// </summary>
    public partial class CommCardPropertyEditor : EditorContent
    {
        public CommCardPropertyEditor(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // The base class runs first, so ActiveSubject already holds the new subject when it is
            // passed to the grid.
            properties.SelectedObject = ActiveSubject;
            properties.ElementNameVisibility = Visibility.Collapsed;
        }
    }
}
