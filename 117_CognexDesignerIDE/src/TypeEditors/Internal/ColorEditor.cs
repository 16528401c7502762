/*
 * Edits a Color through a ColorPicker bound by SelectedColor, set after the base setup to show
 * both the color swatch and its name.
 */
using System.Windows.Media;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
	[ExportTypeEditor("color", typeof(Color))]
	public class ColorEditor : TypeEditor<ColorPicker>
	{
		protected override void SetValueDependencyProperty()
		{
			ValueProperty = ColorPicker.SelectedColorProperty;
		}

		protected override void SetControlProperties()
		{
			base.SetControlProperties();

			Editor.DisplayColorAndName = true;
		}
	}
}
