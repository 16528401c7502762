/*
 * Each time the subject changes, this rebinds the property grid to the editor's active subject and
 * hides the element-name row.
 */
using System.Windows;


namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    public partial class CommCardPropertyEditor : Cognex.Designer.IDE.ToolWindows.EditorContent
    {
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            this.properties.SelectedObject = base.ActiveSubject;
            this.properties.ElementNameVisibility = Visibility.Collapsed;
        }
    }
}
