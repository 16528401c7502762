using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;

namespace Cognex.Designer.ProjectConverter.DataContracts.Authentication.Internal
{
    /// <summary>
    /// Container class that holds user configuration data.
    /// </summary>
    [DataContract()]
    public class UserConfiguration
    {
        /// <summary>
        /// Initializes a new instance with an empty set of fields.
        /// </summary>
        public UserConfiguration()
        {
            // Fields starts as an empty array rather than null, so a new instance always has a
            // usable array.
            Fields = new UserField[0];
        }

        /// <summary>
        /// Private field that stores the authentication type name.
        /// </summary>
        private string authenticationType;

        /// <summary>
        /// Gets or sets the name of the authentication type that was configured.
        /// </summary>
        [DataMember(Order = 1)]
        public string AuthenticationType
        {
            get { return authenticationType; }
            set { authenticationType = value; }
        }

        /// <summary>
        /// Private field that stores the user fields.
        /// </summary>
        private UserField[] fields;

        /// <summary>
        /// Gets or sets the fields that were defined for this user.
        /// </summary>
        [DataMember(Order = 2)]
        public UserField[] Fields
        {
            // The setter accepts null, so the empty-array default only holds until a caller
            // replaces it.
            get { return fields; }
            set { fields = value; }
        }

        /// <summary>
        /// Private field that stores the settings dictionary.
        /// </summary>
        private DataStateDictionary settingsState;

        /// <summary>
        /// Gets or sets the settings state dictionary.
        /// </summary>
        [DataMember(Order = 3)]
        [Newtonsoft.Json.JsonProperty("Settings")]
        public DataStateDictionary SettingsState
        {
            // Written to JSON under the name Settings instead of SettingsState.
            get { return settingsState; }
            set { settingsState = value; }
        }

    }

    /// <summary>
    /// User field data structure that stores the field name.
    /// </summary>
    [DataContract]
    public class UserField
    {
        /// <summary>
        /// Private field that stores the user field name.
        /// </summary>
        private string name;

        /// <summary>
        /// Gets or sets the name of the user field.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Private field that stores the user field type name.
        /// </summary>
        private string typeName;

        /// <summary>
        /// Gets or sets the name of the type of the user field value.
        /// </summary>
        [DataMember(Order = 2)]
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        /// <summary>
        /// Private field that stores the user field state.
        /// </summary>
        private DataState state;

        /// <summary>
        /// Gets or sets the DataState of the user field value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DefaultValue")]
        [DataMember(Order = 3)]
        public DataState State
        {
            // Written to JSON under the name DefaultValue.
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Private field that stores the database column name.
        /// </summary>
        private string databaseColumnName;

        /// <summary>
        /// Gets or sets the name of the column that this user field
        /// is stored in in the backing database.
        /// </summary>
        [DataMember(Order = 4)]
        public string DatabaseColumnName
        {
            // The column that holds this field's value in the backing database.
            get { return databaseColumnName; }
            set { databaseColumnName = value; }
        }
    }
}
