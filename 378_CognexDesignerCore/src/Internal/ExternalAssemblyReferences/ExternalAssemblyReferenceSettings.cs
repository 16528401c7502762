using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.Internal.ExternalAssemblyReferences
{
    [DataContract(Name = "ExternalAssemblyReferenceSettings")]
    public class ExternalAssemblyReferenceSettings : IProjectSetting
    {
        private List<string> externalReferences;

        public string Name => nameof(ExternalAssemblyReferenceSettings);
        [DataMember]
        public List<string> ExternalReferences { get => this.externalReferences ?? (this.externalReferences = new List<string>()); set => this.externalReferences = value; }
    }
}
