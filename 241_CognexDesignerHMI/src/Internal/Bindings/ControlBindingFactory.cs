// Makes the bindings of the HMI's bindable objects that are not screen elements (the table columns and the selection
// box items of part 350 hold one); no part holds it. Each binding connects the expression to the named property of
// the target, as the elements' own bindings do.
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.HMI.Internal.Bindings
{
    internal class ControlBindingFactory
    {
        public IBinding CreateControlBinding(object target, string propertyName, ExpressionData expression)
        {
            return new ControlBinding(target, propertyName, expression);
        }
    }
}
