/*
 * Holds one update notice read through a data contract serializer, with each property bound to a
 * lowercase member name, and keeps the display version apart from the version string.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    [DataContract]
    public class DesignerUpdateNotificationModel
    {
        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "link")]
        public string Link { get; set; }

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "displayVersion")]
        public string DisplayVersion { get; set; }
    }
}
