/*
 * Holds a serializable set of user settings: the authentication mode name, the user fields and a
 * free-form settings map.
 */
namespace Cognex.Designer.Authentication.Internal;

using System.Collections.Generic;
using System.Runtime.Serialization;

[DataContract(Name = "UserConfiguration")]
public class UserConfiguration {
    /// <summary>
    /// The fields start null and nothing here fills them, so readers must handle a null mode, field
    /// array or settings map.
    /// </summary>
    private string _authenticationType;
    private UserField[] _fields;
    private Dictionary<string, object> _settings;

    [DataMember]
    public string AuthenticationType {
        get => _authenticationType;
        set => _authenticationType = value;
    }

    /// <summary>
    /// Fields of user authentication
    /// </summary>
    [DataMember]
    public UserField[] Fields {
        get => _fields;
        set => _fields = value;
    }

    [DataMember]
    public Dictionary<string, object> Settings {
        get => _settings;
        set => _settings = value;
    }
}
