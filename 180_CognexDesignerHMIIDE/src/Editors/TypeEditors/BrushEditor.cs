/*
 * Registers a "brush" type editor for BrushBase values, hosting BrushEditControl and using its
 * ValueProperty as the editor's value property.
 */
using System.Windows;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    [ExportTypeEditor("brush", typeof(BrushBase))]
    internal class BrushEditor : TypeEditor<BrushEditControl>
    {
        public BrushEditor()
        {
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = BrushEditControl.ValueProperty;
        }
    }
}
