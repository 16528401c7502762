/*
 * Holds a project's password, name, screen scale option, version and deployment folder. The data
 * contract stores the version as the raw VersionString. JSON skips that string, the scale option
 * and the deployment folder, and instead writes the parsed Version property.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Implementation.Project
{
    [DataContract]
    public class GeneralSettings
    {
        [DataMember(Order = 1)]
        public string ProjectPassword { get; set; }

        [DataMember(Order = 2)]
        public string ProjectName { get; set; }

        [JsonIgnore]
        [DataMember(Order = 3)]
        public RuntimeScreenScale ScaleOption { get; set; }

        /// <summary>
        /// Parses VersionString on each read. Missing parts become zero, so "2.3" gives 2.3.0.0.
        /// Null or unparseable text gives 1.0.0.0.
        /// </summary>
        [JsonProperty]
        public Version Version
        {
            get
            {
                Version result;
                if (Version.TryParse(this.VersionString, out result))
                {
                    // Version.TryParse leaves Build and Revision at -1 when they are absent, and
                    // Math.Max lifts only those missing parts to 0.
                    if (result.Build < 0 || result.Revision < 0)
                    {
                        result = new Version(result.Major, result.Minor, Math.Max(result.Build, 0), Math.Max(result.Revision, 0));
                    }
                    return result;
                }

                return new Version(1, 0, 0, 0);
            }
            set
            {
                VersionString = value.ToString();
            }
        }

        [DataMember(Order = 4)]
        [JsonIgnore]
        public string VersionString { get; set; }

        [JsonIgnore]
        [DataMember(Order = 5)]
        public string DeploymentFolder { get; set; }
    }
}
