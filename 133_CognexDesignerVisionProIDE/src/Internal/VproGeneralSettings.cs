using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// The project's general settings as the vision IDE keeps them: the designer's general settings with the project's
    /// id and the test mode's password (kept encrypted). No part held it: written from its callers (the settings view
    /// model, the test mode, the telemetry and the test-mode password upgrader).
    /// </summary>
    [DataContract(Name = "GeneralSettings")]
    public class VproGeneralSettings : GeneralSettings
    {
        [DataMember]
        public Guid ProjectId { get; set; }

        [DataMember]
        public string TestModePassword { get; set; }

        /// <summary>
        /// The project's version as text, e.g. "2.1.0" (null while no version is set; text that is no version sets none).
        /// </summary>
        public string VersionStr
        {
            get { return this.Version?.ToString(); }
            set { this.Version = Version.TryParse(value, out var version) ? version : null; }
        }
    }
}
