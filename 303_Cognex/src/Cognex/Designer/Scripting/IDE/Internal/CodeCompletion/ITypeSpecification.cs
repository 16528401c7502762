
/*
 * Declares a type specification that renders itself as a descriptor-format string.
 */
namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public interface ITypeSpecification
    {
        string ToDescriptorFormat();
    }
}
