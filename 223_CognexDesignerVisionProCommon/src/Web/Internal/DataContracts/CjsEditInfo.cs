/*
 * Data contract holding four strings that describe an edit: editing type, location, name and URL.
 * They are serialized under lower-camel member names, and nothing here sets or checks them.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "EditInfo")]
    public class CjsEditInfo
    {
        [DataMember(Name = "editingType")]
        public string EditingType { get; set; }

        [DataMember(Name = "location")]
        public string Location { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }
    }
}
