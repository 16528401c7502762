/*
 * Points the property grid at the editor's new active subject whenever the subject changes, and
 * hides the grid's element name.
 */
using System.Windows.Controls;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Interaction logic for CommCardPropertyEditor.xaml
    /// </summary>
    public partial class CommCardPropertyEditor : EditorContent
    {
        /// <summary>
        /// Select the Object.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            properties.SelectedObject = ActiveSubject;
            // Collapsed removes the name area from the layout entirely, whereas Hidden would still
            // reserve its space.
            properties.ElementNameVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
