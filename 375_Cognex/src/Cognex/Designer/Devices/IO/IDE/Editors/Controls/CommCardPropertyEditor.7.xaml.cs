/*
 * Whenever the editor's subject changes, this points the property grid at the active subject and
 * hides the grid's element-name field.
 */
using System.Windows;
using Cognex.Designer.IDE.ToolWindows;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    public partial class CommCardPropertyEditor : EditorContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            properties.SelectedObject = ActiveSubject;
            // This is reapplied on every subject change, so the name field stays hidden whatever
            // object is shown.
            properties.ElementNameVisibility = Visibility.Collapsed;
        }
    }
}
