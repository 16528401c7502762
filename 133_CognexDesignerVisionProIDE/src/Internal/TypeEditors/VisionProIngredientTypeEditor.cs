/*
 * Edits CogObjectBase values by hosting the complex recipe ingredient control and pointing the
 * base type editor at that control's Value property.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.VisionPro.Implementation;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [ExportTypeEditor("", typeof(CogObjectBase))]
    class VisionProIngredientTypeEditor : TypeEditor<ComplexRecipeIngredientValueControl>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = ComplexRecipeIngredientValueControl.ValueProperty;
        }        
    }
}
