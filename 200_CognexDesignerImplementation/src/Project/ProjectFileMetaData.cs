namespace Cognex.Designer.Implementation.Project {

    using Cognex.Designer.Core;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;


    /// <summary>
    /// Serializable object containing version info about a project file.
    /// </summary>
    [DataContract(Name = "ProjectFileMetaData")]
    public class ProjectFileMetaData {
		/// <summary>
		/// The API version number of the application that saved this file.
		/// </summary>
        public Version APIVersion { get; set; }

        
        /// <summary>
        /// APIVersion itself is not a data member; it is serialized through this string under the
        /// name "APIVersion".
        /// </summary>
        [DataMember(Name = "APIVersion")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needs to be a settable property.")]
        public string TargetApiStr {
            // A null version serializes as null; otherwise, for example, version 2.1.0 becomes
            // "2.1.0".
            get { return APIVersion == null ? null : APIVersion.ToString(); }
            // Never throws on bad input: "2.1.0" parses to 2.1.0, while null or "abc" set
            // APIVersion to null.
            set {
                Version version;
                if (Version.TryParse(value, out version))
                    APIVersion = version;
                else
                    APIVersion = null;
            }
        }

		/// <summary>
		/// The profile of the application that saved this file.
		/// </summary>
		[DataMember]
        public string Profile { get; set; }

		/// <summary>
		/// Unique token assigned to the project
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
        public string ProjectToken { get; set; }

        /// <summary>
        /// CreateDefault does not set these version strings, so they stay null unless assigned
        /// afterwards.
        /// </summary>
        [DataMember]
        public string VisionProVersion { get; set; }

        [DataMember]
        public string VisionProSupplementVersion { get; set; }

        [DataMember]
        public string VPDLVersion { get; set; }

        /// <summary>
        /// Convenience method to create a default <see cref="ProjectFileMetaData"/> based on the given system information.
        /// </summary>
        /// <param name="systemInformation">The system information to use.</param>
        /// <param name="projectToken">The token to store for project identification.</param>
        /// <returns>A <see cref="ProjectFileMetaData"/> object.</returns>
        public static ProjectFileMetaData CreateDefault(ISystemInformation systemInformation, string projectToken) {
            return new ProjectFileMetaData {
                APIVersion = systemInformation.ApiVersion,
                Profile = systemInformation.Name,
                ProjectToken = projectToken
            };
        }
    }
}
