/*
 * A remote view with a title and URL, serialized as a data contract; its type converter maps it to
 * and from a Ref.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

using Cognex.Designer.Remote;
using System;

namespace Cognex.Designer.WebHMI
{  
    [TypeConverter(typeof(ViewTypeConverter))]
    [ExportRemoteImageProvider("View")]
    [DataContract(Name = "View")]
    public class View : IRemoteImage, IRemoteImageRefConverter
    {
        [DataMember(Name = "title")]
        public string Title { get; set; }
        [DataMember(Name = "url")]
        public string Url { get; set; }

        public string ContentType => BaseWebhmiRefs.ViewContentType;

        /// <summary>
        /// Copies only the ref's URL; Title stays null and the ref's content type is not checked.
        /// </summary>
        public IRemoteImage Convert(Ref @ref)
        {
            return new View() { Url = @ref.Url };
        }
    }
}
