using Cognex.Designer.ProjectConverter.DataContracts.Core;

using Cognex.Designer.ProjectConverter.DataContracts.Authentication.Internal;
using Cognex.Designer.ProjectConverter.Json;

namespace Cognex.Designer.ProjectConverter.Core.Services;

/// <summary>
/// Service to manage users
/// </summary>
public class UserManagementService : IApplicationService, ICustomSerializable
{
    private UserConfiguration _userConfiguration;
    
    /// <summary>
    /// Load the user configuration from a project
    /// </summary>
    public void Load(ProtoProjectFile file)
    {
        // The entry name must match the one the binary project stores the user configuration
        // under; Load must run before Save or the Configuration content is null.
        _userConfiguration = file.LoadObject<UserConfiguration>("cxuser.configuration");
    }

    /// <summary>
    /// Save the user management service to a project
    /// </summary>
    public void Save(JsonProjectFile file)
    {
        file.SaveObject(this, "Services\\UserManagement.Json");
    }

    /// <summary>
    /// Get the user configuration
    /// </summary>
    [Content("Configuration")]
    public UserConfiguration UserConfiguration => _userConfiguration;

    public object ToSerializableObject()
    {
        // Uses the same path as Save, so the content written for this service and the file it is
        // saved to agree.
        return new ProjectContent("Services\\UserManagement.Json", "", this);
    }
}
