/*
 * Edits int arrays through IntegerArrayEditControl, whose own Value dependency property is bound
 * as the edited value.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using Cognex.Designer.IDE.Controls.Internal;

    [ExportTypeEditor("", typeof(int[]))]
    internal class IntegerArrayEditor : TypeEditor<IntegerArrayEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = IntegerArrayEditControl.ValueProperty;
        }
    }
}
