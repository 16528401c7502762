/*
 * Wraps another type specification to describe an array of it. The element's descriptor is
 * enclosed in square brackets, so nesting specifications nests brackets.
 */
namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public class ArrayTypeSpecification : ITypeSpecification 
    {
        private readonly ITypeSpecification _typeSpecification;

        public ArrayTypeSpecification(ITypeSpecification typeSpecification)
        {
            _typeSpecification = typeSpecification;
        }

        public string ToDescriptorFormat() 
        { 
            // Example: an element descriptor "X" gives "[X]", and an array of that array gives
            // "[[X]]".
            return "[" + _typeSpecification.ToDescriptorFormat() + "]";
        }
    }
}
