/*
 * Wraps an element type specification so its descriptor is the element's descriptor in square
 * brackets, adding one pair per array level.
 */
namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public class ArrayTypeSpecification : ITypeSpecification
    {
        private readonly ITypeSpecification _typeSpecification;

        #region Constructors and Destructor

        public ArrayTypeSpecification(ITypeSpecification typeSpecification)
        {
            this._typeSpecification = typeSpecification;
        }

        #endregion

        /// <summary>
        /// For example, an element descriptor of Point yields [Point].
        /// </summary>
        public string ToDescriptorFormat() => "[" + this._typeSpecification.ToDescriptorFormat() + "]";
    }
}
