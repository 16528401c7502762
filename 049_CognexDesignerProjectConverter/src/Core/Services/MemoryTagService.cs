/*
 * Holds memory tag states read from the proto file, plus an extension map that other services fill
 * in, and saves the service as the memory tag settings file. The map is created in the
 * constructor, so it is never null and can take entries before or after Load; AuditTrailService
 * adds its entry during its own Load. ToSerializableObject is implemented explicitly, so it is
 * reachable only through ICustomSerializable.
 */
using System.Collections.Generic;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Tags.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class MemoryTagService : IApplicationService, ICustomSerializable
    {
        private MemoryTagState[] _memoryTags;
        private IDictionary<string, DataStateDictionary> _extensions;

        public MemoryTagService()
        {
            this._extensions = (IDictionary<string, DataStateDictionary>)new Dictionary<string, DataStateDictionary>();
        }

        public void Load(ProtoProjectFile file)
        {
            this._memoryTags = file.LoadObject<MemoryTagState[]>(Constants.Files.MemoryTagSettings);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.MemoryTagSettings);
        }

        [SubContent]
        public MemoryTagState[] MemoryTags
        {
            get
            {
                return this._memoryTags;
            }
        }

        /// <summary>
        /// Returns the dictionary instance itself, so callers add entries directly to this
        /// service's state.
        /// </summary>
        public IDictionary<string, DataStateDictionary> Extensions
        {
            get
            {
                return this._extensions;
            }
        }

        object ICustomSerializable.ToSerializableObject()
        {
            return (object) new ProjectContent(Constants.Files.MemoryTagSettings, Constants.ProjectContentTypes.MemoryTagSettings, (object)this);
        }
    }
}
