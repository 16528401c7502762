// (a using of Cognex.Designer.ProjectConverter.Core.Internal dropped: no part holds it, nothing here uses it)
using Cognex.Designer.ProjectConverter.DataContracts.Components.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.Resources;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    /// <summary>
    /// Moves the component configurations from the protobuf project to the JSON project. The same
    /// id is used to read the data, to save it and to label the ProjectContent wrapper.
    /// </summary>
    public class ComponentService : IApplicationService
    {
        #region Fields

        private ComponentConfiguration[] _components;

        #endregion

        #region Public interface

        /// <summary>
        /// Null until Load runs; returns the loaded array itself.
        /// </summary>
        [SubContent]
        public ComponentConfiguration[] Components => _components;

        #endregion

        #region Implementation of IApplicationService

        public void Load(ProtoProjectFile file)
        {
            // A missing id or entry makes LoadObject throw KeyNotFoundException or
            // FileNotFoundException, which leaves the field unchanged.
            _components = file.LoadObject<ComponentConfiguration[]>(ConverterMessages.ComponentConfigurationsId);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject(this, ConverterMessages.ComponentConfigurationsId);
        }

        #endregion

        #region Implementation of ICustomSerializable

        public object ToSerializableObject()
        {
            return new ProjectContent(ConverterMessages.ComponentConfigurationsId,
                                      ConverterMessages.ComponentConfigurationsTypeName, this);
        }

        #endregion
    }
}
