using System.Windows;
using Cognex.Designer.HMI.IDE.Editors.TypeEditors;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.HMI.AdvBrushes;


namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    /// <summary>
    /// TypeEditor for the brush editor
    /// </summary>
    [ExportTypeEditor("brush", typeof(BrushBase))]
    internal class BrushEditor : TypeEditor<BrushEditControl>
    {
        /// <summary>
        /// Constructor for the BrushEditor class
        /// </summary>
        public BrushEditor()
        {
        }

        /// <summary>
        /// Tells the base editor which property on BrushEditControl holds the edited value, so the
        /// property grid binds the brush to BrushEditControl.ValueProperty.
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = BrushEditControl.ValueProperty;
        }
    }
}
