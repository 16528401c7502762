using System.Runtime.Serialization;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote
{
    [DataContract(Name = "Ref")]
    public class Ref
    {
        /// <summary>
        /// The content type of an image reference: the name the image classes export their
        /// converter under (value not in the sources: 040's Image exports itself as "Image").
        /// </summary>
        public const string CONTENTTYPE_IMAGE = "Image";

        /// <summary>
        /// Setters are internal, so outside this assembly a Ref cannot change after construction;
        /// wire keys come from DataMember names.
        /// </summary>
        public Ref(string contentType, bool refAutoAdded, string url)
        {
            this.ContentType = contentType;
            this.RefAutoAdded = refAutoAdded;
            this.Url = url;
        }

        [DataMember(Name = "contentType")]
        public string ContentType { get; internal set; }

        [DataMember(Name = "refAutoAdded")]
        public bool RefAutoAdded { get; internal set; }

        [DataMember(Name = "url")]
        public string Url { get; internal set; }
    }
}
