/*
 * Serializable template settings listing extra library locations, empty for new instances.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Templates.IDE.Internal
{
    [DataContract]
    public class TemplateSettings
    {
        public TemplateSettings()
        {
            // DataContractSerializer skips constructors, so a deserialized instance can still hold
            // null here.
            AdditionalLibraryLocations = new string[0];
        }

        [DataMember(Order = 1)]
        public string[] AdditionalLibraryLocations { get; set; }
    }
}
