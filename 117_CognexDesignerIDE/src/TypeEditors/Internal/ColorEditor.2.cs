/*
 * Edits Color properties through a ColorPicker whose SelectedColor is the bound value, with the
 * color's name shown beside its swatch.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("color", typeof(System.Windows.Media.Color))]
    public class ColorEditor : TypeEditor<Xceed.Wpf.Toolkit.ColorPicker>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.DisplayColorAndName = true;
        }
    }
}
