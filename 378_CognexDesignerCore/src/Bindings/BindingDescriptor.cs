using System.Runtime.Serialization;
using Cognex.Designer.Core.Expressions;
namespace Cognex.Designer.Core.Bindings
{
    // Model class containing target property name and expression containing the source
    // property path
    [DataContract(Name = "BindingDescriptor")]
    public class BindingDescriptor
    {
        // Binding object itself got attached to target feature element
        public IBinding Binding { get; set; }
        // Name of the boung property
        [DataMember(Order = 1)]
        public string BoundPropertyName { get; set; }
        // Binding expression, i.e. source-property path
        [DataMember(Order = 2)]
        public ExpressionData Expression { get; set; }
    }
}
