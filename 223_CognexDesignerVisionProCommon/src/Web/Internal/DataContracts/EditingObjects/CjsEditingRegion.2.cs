/*
 * Wraps a region shape for editing with bend, move, resize and rotate flags, which only code in
 * the same assembly can set.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects
{
    [DataContract(Name = "EditingRegion")]
    public class CjsEditingRegion : CjsEditingShape
    {
        [DataMember(Name = "bend")]
        public bool Bend { get; internal set; }

        [DataMember(Name = "move")]
        public bool Move { get; internal set; }

        /// <summary>
        /// Not serialized; null unless Shape is a CjsRegionData.
        /// </summary>
        public CjsRegionData Data { get { return Shape as CjsRegionData; } }

        [DataMember(Name = "resize")]
        public bool Resize { get; internal set; }

        [DataMember(Name = "rotate")]
        public bool Rotate { get; internal set; }
    }
}
