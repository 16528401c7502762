/*
 * When the edited subject changes, this points the property grid at the now-active subject and
 * hides the grid's element-name field.
 */
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    public partial class CommCardPropertyEditor : EditorContent
    {
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            properties.SelectedObject = ActiveSubject;
            properties.ElementNameVisibility = Visibility.Collapsed;
        }
    }
}
