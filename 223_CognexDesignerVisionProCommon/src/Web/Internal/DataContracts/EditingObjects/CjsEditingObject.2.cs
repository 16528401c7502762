/*
 * Abstract base holding the help, style, title and url strings that each editing object
 * serializes; every setter except Url's is internal.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract]
    public abstract class CjsEditingObject
    {
        /// <summary>
        /// Protected, so only subclasses construct it.
        /// </summary>
        protected CjsEditingObject() {}

        [DataMember(Name = "help")]
        public string Help { get; internal set; }

        [DataMember(Name = "style")]
        public string Style { get; internal set; }

        [DataMember(Name = "title")]
        public string Title { get; internal set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }
    }
}
