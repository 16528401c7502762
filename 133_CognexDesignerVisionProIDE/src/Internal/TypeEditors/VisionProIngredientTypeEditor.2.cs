using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Recipes;
using Cognex.VisionPro.Implementation;


namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    /// <summary>
    /// Type editor for VisionPro values, to make them nicer for the end users.
    /// </summary>
    [ExportTypeEditor("", typeof(CogObjectBase))]
    class VisionProIngredientTypeEditor : TypeEditor<ComplexRecipeIngredientValueControl>
    {

        /// <summary>
        /// Only the value property needs mapping; all other editor behaviour comes from the base
        /// TypeEditor.
        /// </summary>
        protected override void SetValueDependencyProperty() { ValueProperty = ComplexRecipeIngredientValueControl.ValueProperty; }
    }
}
