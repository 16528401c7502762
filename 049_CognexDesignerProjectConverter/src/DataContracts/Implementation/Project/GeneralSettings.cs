#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.Implementation.Project
{
    using Cognex.Designer.ProjectConverter.DataContracts.Core.Internal;
    using System;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// The general settings of a project.
    /// </summary>
    [DataContract]
    public class GeneralSettings
    {
        /// <summary>The project password.</summary>
        private string projectPassword;

        /// <summary>The project name.</summary>
        private string projectName;

        /// <summary>The scale option.</summary>
        private RuntimeScreenScale scaleOption;

        /// <summary>The version string.</summary>
        private string versionString;

        /// <summary>The deployment folder.</summary>
        private string deploymentFolder;

        /// <summary>
        /// Gets or sets the project password.
        /// </summary>
        [DataMember(Order = 1)]
        public string ProjectPassword
        {
            get => this.projectPassword;
            set => this.projectPassword = value;
        }

        /// <summary>
        /// Gets or sets the project name.
        /// </summary>
        [DataMember(Order = 2)]
        public string ProjectName
        {
            get => this.projectName;
            set => this.projectName = value;
        }

        /// <summary>
        /// Gets or sets the scale option.
        /// </summary>
        /// <value>The scale option.</value>
        [DataMember(Order = 3)]
        [JsonIgnore]
        public RuntimeScreenScale ScaleOption
        {
            get => this.scaleOption;
            set => this.scaleOption = value;
        }

        /// <summary>
        /// Gets or sets the version of the project.
        /// </summary>
        [JsonProperty]
        public Version Version
        {
            get
            {
                if (!Version.TryParse(this.VersionString, out var v))
                {
                    return new Version(1, 0, 0, 0);
                }

                if (v.Build < 0)
                {
                    v = new Version(v.Major, v.Minor, 0, 0);
                }

                if (v.Revision < 0)
                {
                    v = new Version(v.Major, v.Minor, v.Build, 0);
                }

                return v;
            }

            // The setter stores only the string, so the value round-trips through VersionString
            // and comes back normalized by the getter; a null value throws.
            set => this.VersionString = value.ToString();
        }

        /// <summary>
        /// Gets or sets the version string of the project.
        /// </summary>
        [DataMember(Order = 4)]
        [JsonIgnore]
        public string VersionString
        {
            get => this.versionString;
            set => this.versionString = value;
        }

        /// <summary>
        /// Gets or sets the deployment folder.
        /// </summary>
        [DataMember(Order = 5)]
        [JsonIgnore]
        public string DeploymentFolder
        {
            get => this.deploymentFolder;
            set => this.deploymentFolder = value;
        }
    }
}
