/*
 * Holds an update notice's description, link, version and display version as a data contract, so a
 * DataContract serializer reads and writes them under the lowercase names given in each DataMember
 * attribute.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    [DataContract]
    public class DesignerUpdateNotificationModel
    {
        private string description;
        private string link;
        private string version;
        private string displayVersion;

        /// <summary>
        /// The Name values, not the property names, must match the keys in the serialized data, so
        /// renaming a property is harmless but changing a Name stops existing payloads from
        /// binding.
        /// </summary>
        [DataMember(Name = "description")]
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
            }
        }

        [DataMember(Name = "link")]
        public string Link
        {
            get { return link; }
            set
            {
                link = value;
            }
        }

        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set
            {
                version = value;
            }
        }

        [DataMember(Name = "displayVersion")]
        public string DisplayVersion
        {
            get { return displayVersion; }
            set
            {
                displayVersion = value;
            }
        }
    }
}
