/*
 * Data contract holding a single LastOpenProject string, serialized under the name "UserSettings";
 * the value stays null until assigned.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [DataContract(Name = "UserSettings")]
    public class UserSettings
    {
        public const string Key = "User";

        public UserSettings()
        { }

        string lastOpenProject = null;
        [DataMember]
        public string LastOpenProject
        {
            get { return lastOpenProject; }
            set { lastOpenProject = value; }
        }
    }
}
