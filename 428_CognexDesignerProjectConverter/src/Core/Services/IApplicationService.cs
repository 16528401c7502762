/*
 * Service contract: load from a proto file, save to a JSON file.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public interface IApplicationService : ICustomSerializable
    {
        void Load(ProtoProjectFile file);

        void Save(JsonProjectFile file);
    }
}
