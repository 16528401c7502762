/*
 * A push button edits the AutoWhiteBalance type: each click raises an integer counter kept in the
 * button's Tag, and Tag is registered as the editor's value property.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.IDE.TypeEditors;

    using Cognex.Designer.InSight.Multicam.IDE.Properties;

    /// <summary>
    /// This is the type editor for AutoWhiteBalance.
    /// </summary>
    [ExportTypeEditor("AutoWhiteBalance")]
    internal class AutoWhiteBalanceEditor : TypeEditor<Button>
    {
        public AutoWhiteBalanceEditor()
        {
            this.Editor.Content = Resources.WhiteBalanceButtonText;
            // Unboxing assumes Tag already holds an int, so a null or non-int Tag makes the click
            // throw.
            this.Editor.Click += (c, d) => this.Editor.Tag = (int)this.Editor.Tag + 1;
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = FrameworkElement.TagProperty;
        }
    }
}
