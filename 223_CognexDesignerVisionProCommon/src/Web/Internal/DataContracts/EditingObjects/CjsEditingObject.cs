using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    /// <summary>
    /// Gets or sets the object allowed transforms.
    /// </summary>
    [DataContract]
    public abstract class CjsEditingObject
    {
        /// <summary>
        /// All four are null until assigned. They are serialized under their lower-case member
        /// names, which form the wire format.
        /// </summary>
        private string help;
        private string style;
        private string title;
        private string url;

        /// <summary>
        /// Gets the help value for the allowed transforms.
        /// </summary>
        [DataMember(Name="help")]
        public string Help
        {
            get
            {
                return help;
            }

            // Only this assembly can assign Help, Style and Title, but the serializer still sets
            // them when deserializing.
            internal set
            {
                help = value;
            }
        }

        /// <summary>
        /// Gets the name style value 
        /// </summary>
        [DataMember(Name="style")]
        public string Style
        {
            get
            {
                return style;
            }

            internal set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets the title value for the allowed transforms
        /// </summary>
        [DataMember(Name="title")]
        public string Title
        {
            get
            {
                return title;
            }

            internal set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets the URL gives additional information about the edit ops.
        /// </summary>
        [DataMember(Name="url")]
        public string Url
        {
            get
            {
                return url;
            }

            // Url alone has a public setter, so callers outside this assembly may set it.
            set
            {
                url = value;
            }
        }
    }
}
