/*
 * Data-contract record locating one named, typed reference inside script text by line and
 * character range, with a segment kind and a read-only flag; members serialize in their Order
 * values.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal {
    [DataContract]
    public class ScriptObjectReference
    {
        [DataMember(Order = 1)]
        public string OriginalName { get; set; }

        [DataMember(Order = 2)]
        public string OriginalDataTypeId { get; set; }

        [DataMember(Order = 3)]
        public int LineNumber { get; set; }

        [DataMember(Order = 4)]
        public int StartIndex { get; set; }

        [DataMember(Order = 5)]
        public int EndIndex { get; set; }

        [DataMember(Order = 6)]
        public SyntaxSegmentType Type { get; set; }

        [DataMember(Order = 7)]
        public bool IsReadOnly { get; set; }
    }
}
