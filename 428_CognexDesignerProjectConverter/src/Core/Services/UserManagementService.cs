/*
 * Carries a project's user configuration from a proto project file to a JSON project file. Load
 * reads the configuration under the user-configuration entry and stores it in the field.
 * UserConfiguration returns that field, so Load must run first. Save passes the service itself to
 * the JSON file under the configuration key.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.ProjectConverter.DataContracts.Authentication.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Surrogates;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class UserManagementService : IApplicationService, ICustomSerializable
    {
        private UserConfiguration configuration;

        public void Load(ProtoProjectFile file)
        {
            configuration = file.LoadObject<UserConfiguration>(ContentDefinition.UserConfiguration);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject(this, ContentDefinition.Configuration);
        }

        /// <summary>
        /// The name given here matches the literal text of the Configuration entry, so it can
        /// differ from the property name.
        /// </summary>
        [Content("Configuration")]
        public UserConfiguration UserConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return configuration;
            }
        }

        public object ToSerializableObject()
        {
            // Here the second argument is ContentDefinition.Value, where the sequence service
            // passes its service type name.
            return new ProjectContent(ContentDefinition.Configuration, ContentDefinition.Value, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserManagementService()
        {
        }
    }

}
