/*
 * Lets a type hand over another object to be serialized.
 */
namespace Cognex.Designer.ProjectConverter.Core
{
    public interface ICustomSerializable
    {
        object ToSerializableObject();
    }
}
