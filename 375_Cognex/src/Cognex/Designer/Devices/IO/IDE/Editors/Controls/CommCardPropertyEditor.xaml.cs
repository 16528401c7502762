/*
 * Whenever the editor's subject changes, the property grid is pointed at the active subject and
 * its element-name field is hidden.
 */
using Cognex.Designer.IDE.ToolWindows;
using System.Windows;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
	public partial class CommCardPropertyEditor : EditorContent
	{
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			properties.SelectedObject = base.ActiveSubject;
			properties.ElementNameVisibility = Visibility.Collapsed;
		}
	}
}
