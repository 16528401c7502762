/*
 * Holds project file metadata for data contract serialization. The API version is kept as a
 * Version object but written and read as a string under the name APIVersion, next to the profile
 * and project token strings.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Implementation
{
    [DataContract(Name = "ProjectFileMetaData")]
    public class ProjectFileMetaData
    {
        public Version APIVersion { get; set; }

        [DataMember(Name = nameof(APIVersion))]
        public string TargetApiStr
        {
            get
            {
                return APIVersion?.ToString();
            }
            set
            {
                // Text that does not parse as a version, including null or empty, clears
                // APIVersion instead of throwing, so the string then reads back as null.
                if (System.Version.TryParse(value, out var version))
                {
                    this.APIVersion = version;
                }
                else
                {
                    this.APIVersion = null;
                }
            }
        }

        [DataMember]
        public string Profile { get; set; }

        [DataMember]
        public string ProjectToken { get; set; }
    }
}
