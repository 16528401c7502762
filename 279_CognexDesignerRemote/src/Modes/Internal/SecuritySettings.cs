using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Remote.Modes.Internal
{
    /// <summary>
    /// The project's security settings page model: the project password that the security settings view models
    /// edit and write back on Apply.
    /// </summary>
    [DataContract(Name = "SecuritySettings")]
    public class SecuritySettings : IProjectSetting
    {
        string IProjectSetting.Name => Cognex.Designer.Remote.Properties.Resources.SecuritySettings_Name;

        string IProjectSetting.RequiredFeature => null;

        [DataMember]
        public string ProjectPassword { get; set; }
    }
}
