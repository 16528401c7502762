/*
 * A data contract holding one serialized value, the last open project, plus a Key constant.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [DataContract(Name = "UserSettings")]
    public class UserSettings
    {
        public const string Key = "User";

        [DataMember]
        public string LastOpenProject { get; set; }
    }
}
