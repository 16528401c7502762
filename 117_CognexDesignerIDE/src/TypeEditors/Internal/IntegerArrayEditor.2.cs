using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    /// <summary>
    /// Provides an editor for the integer[] type.
    /// </summary>
    [ExportTypeEditor("",typeof(int[]))]
    internal class IntegerArrayEditor : TypeEditor<IntegerArrayEditControl>
    {
        /// <summary>
        /// Sets the <see cref="TypeEditor{TEditControl}.ValueProperty"/> to the 
        /// <see cref="IntegerArrayEditControl.ValueProperty"/> 
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            // The edit control's value property carries the whole int[] as a single bound value.
            ValueProperty = IntegerArrayEditControl.ValueProperty;
        }

    }
}
