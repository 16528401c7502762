/*
 * Loads component configurations from the proto components file and writes the service to a fixed
 * JSON path. ToSerializableObject wraps the service in ProjectContent using that same literal as
 * both path and content type. Components returns null until Load has run.
 */
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Common;
using Cognex.Designer.ProjectConverter.DataContracts.Components.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Implementation;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class ComponentService : IApplicationService, ICustomSerializable
    {
        private ComponentConfiguration[] _components;

        public void Load(ProtoProjectFile file)
        {
            _components = file.LoadObject<ComponentConfiguration[]>(Constants.Files.Components);
        }

        public void Save(JsonProjectFile file)
        {
            // This literal must stay identical to the path used in ToSerializableObject, or the
            // two outputs diverge.
            file.SaveObject(this, "Components/Specific.json");
        }

        [SubContent]
        public ComponentConfiguration[] Components
        {
            get
            {
                return _components;
            }
        }

        public object ToSerializableObject()
        {
            return (object) new ProjectContent("Components/Specific.json", "Components/Specific.json", (object) this);
        }
    }
}
