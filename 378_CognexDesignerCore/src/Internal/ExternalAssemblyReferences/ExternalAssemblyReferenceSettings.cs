/*
 * Holds the project's list of external assembly reference strings as a data-contract project
 * setting, named after its own type and requiring no feature.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.Internal.ExternalAssemblyReferences
{
    [DataContract(Name = "ExternalAssemblyReferenceSettings")]
    public class ExternalAssemblyReferenceSettings : IProjectSetting
    {
        private List<string> externalReferences;

        public string Name => nameof(ExternalAssemblyReferenceSettings);
        /// <summary>No feature is needed for this page.</summary>
        public string RequiredFeature => null;
        /// <summary>
        /// The getter creates an empty list when the field is null, so callers never see null, even
        /// after deserialization or after setting the property to null.
        /// </summary>
        [DataMember]
        public List<string> ExternalReferences { get => this.externalReferences ?? (this.externalReferences = new List<string>()); set => this.externalReferences = value; }
    }
}
