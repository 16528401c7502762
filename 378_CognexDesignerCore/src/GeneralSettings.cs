namespace Cognex.Designer.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This setting specifies the global settings for the designer studio.
    /// </summary>
    [DataContract(Name = "GeneralSettings")]
    public class GeneralSettings
    {
        /// <summary>
        /// Gets or sets the project password.
        /// </summary>
        [DataMember]
        public string ProjectPassword { get; set; }

        /// <summary>
        /// Gets or sets a name of the project.
        /// </summary>
        [DataMember]
        public string ProjectName { get; set; }

        /// <summary>
        /// Gets or sets a hint path.
        /// </summary>
        [DataMember]
        public string HintPath { get; set; }

        /// <summary>
        /// Gets or sets a version of the project.
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Gets or sets the version as string for serialization purpose.
        /// </summary>
        [DataMember(Name = "Version")]
        public object VersionStr
        {
            // Version is not a DataMember itself and is persisted only through this string, e.g.
            // "2.1.0". A null Version is written as null.
            get { return this.Version?.ToString(); }
            set { this.Version = ParseVersion(value); }
        }

        /// <summary>
        /// Gets or sets a layout mode flag.
        /// </summary>
        [DataMember(Name = "LayoutMode")]
        public string LayoutMode { get; set; }

        private Version ParseVersion(object v)
        {
            // A parsable string such as "2.1" becomes 2.1.
            if (v is string s && Version.TryParse(s, out var value))
            {
                return value;
            }

            // A Version object is kept as it is. Null, an unparsable string such as "abc", or any
            // other type becomes 1.0.0, so a null Version does not come back as null.
            return v as Version ?? new Version(1, 0, 0);
        }
    }
}
