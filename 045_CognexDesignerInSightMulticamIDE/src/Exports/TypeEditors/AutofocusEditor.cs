/*
 * A button edits the Autofocus type: clicking it increments an integer stored in Tag, which is
 * mapped as the editor's value property.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.IDE.TypeEditors;

    using Cognex.Designer.InSight.Multicam.IDE.Properties;

    /// <summary>
    /// This is the type editor for Autofocus.
    /// </summary>
    [ExportTypeEditor("Autofocus")]
    internal class AutofocusEditor : TypeEditor<Button>
    {
        public AutofocusEditor()
        {
            this.Editor.Content = Resources.FocusButtonText;
            // Tag must already contain a boxed int before the first click, or the cast throws.
            this.Editor.Click += (c, d) => this.Editor.Tag = (int)this.Editor.Tag + 1;
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = FrameworkElement.TagProperty;
        }
    }
}
