/*
 * Registers a TextBox as the editor for string values, editing through its Text property.
 */
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
	[ExportTypeEditor("string", typeof(string))]
	internal class StringEditor : TypeEditor<System.Windows.Controls.TextBox>
	{
		protected override void SetValueDependencyProperty() => ValueProperty = TextBox.TextProperty;
	}
}
