/*
 * Data contract holding a project's user configuration: an authentication type, an array of user
 * fields and a data-state dictionary of settings. Data contract order serializes these members as
 * one, two and three. Json.NET writes the dictionary under the name Settings instead of
 * SettingsState.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Authentication.Internal
{
    [DataContract]
    public class UserConfiguration
    {
        private string authenticationType;
        /// <summary>
        /// Never initialized here, so the array stays null until a setter or serializer assigns it.
        /// </summary>
        private UserField[] fields;
        private DataStateDictionary settingsState;

        [DataMember(Order = 1)]
        public string AuthenticationType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.authenticationType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.authenticationType = value;
            }
        }

        [DataMember(Order = 2)]
        public UserField[] Fields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fields;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fields = value;
            }
        }

        /// <summary>
        /// The rename applies only to Json.NET output; the data contract member carries no Name, so
        /// it keeps the property name SettingsState.
        /// </summary>
        [JsonProperty(PropertyName = "Settings")]
        [DataMember(Order = 3)]
        public DataStateDictionary SettingsState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.settingsState;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.settingsState = value;
            }
        }
    }
}
