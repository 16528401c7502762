/*
 * Pairs a property name with the expression bound to it, serialized as a data contract in
 * name-then-expression order.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Bindings
{
    using System.Runtime.Serialization;
    using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;

    [DataContract]
    public class BindingDescriptor
    {
        [DataMember(Order = 1)]
        public string BoundPropertyName { get; set; }

        [DataMember(Order = 2)]
        public ExpressionData Expression { get; set; }
    }
}
